/*
 * Drops stones one at a time at random intervals. Update counts down curtimer, and each time it
 * expires it runs Fall and picks the next wait within 0.3 s of timer (for example, 0.7 to 1.3 s
 * when timer is 1). OnEnable hides all stones.
 */
using UnityEngine;
using System.Collections;

public class FallingStonesBox : MonoBehaviour {

	public GameObject[] stones;
	public int size;

	public float curtimer;
	public float timer;

	public int n;

	void Start () 
	{

		size = stones.Length;

	}

	void OnEnable () 
	{


		foreach (GameObject stone in stones) 
		{
			stone.SetActive (false);
		}
	}
		

	public IEnumerator Fall ()
	{
		if (n == size) 
		{
			n = 0;
		}
		// An inactive stone at index n is dropped. An active one only advances n, so that tick
		// drops nothing. The index wraps to 0 once it reaches size.
		if (!stones [n].activeInHierarchy) 
		{
			stones [n].SetActive (true);
			Aud.RockSwish(1);
		}
		else 
		{
			n += 1;


		}
		yield return null;
	}

	void Update () 
	{
		if (curtimer <= 0) 
		{
			StartCoroutine ("Fall");
			curtimer = Random.Range (timer - 0.3f, timer + 0.3f);

		} 
		else 
		{
			curtimer -= Time.deltaTime;
		}

	}
}
