/*
 * Each time this object is enabled, it switches on every entry in all_objects and skips null
 * slots, so enabling one object brings back the whole group.
 */
using UnityEngine;

public class Box : MonoBehaviour {

	public GameObject[] all_objects = new GameObject[1];

	void OnEnable()
	{
		foreach (GameObject obj in all_objects)
		{
			if( obj != null )
				obj.SetActive(true);
		}
	}
}
