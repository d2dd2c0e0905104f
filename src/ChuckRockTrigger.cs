/*
 * Each "hit2" contact places a rock at this trigger and shows it, alternating between the two
 * rocks so that showing one hides the other. OnEnable hides both.
 */
using UnityEngine;

public class ChuckRockTrigger : MonoBehaviour {


	public GameObject rock1;
	public GameObject rock2;

	void OnEnable () 
	{
		rock1.SetActive (false);
		rock2.SetActive (false);
	}

	void OnTriggerEnter2D ( Collider2D col  )
	{
		if( col.gameObject.tag == "hit2" )
		{
			if (!rock1.activeInHierarchy) 
			{
				rock1.transform.position = transform.position;
				rock1.SetActive (true);
				rock2.SetActive (false);
			} 
			else if (!rock2.activeInHierarchy) 
			{
				rock2.transform.position = transform.position;
				rock2.SetActive (true);
				rock1.SetActive (false);
			}
		}
	}
}
