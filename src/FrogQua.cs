using UnityEngine;

public class FrogQua : MonoBehaviour {

	public AudioSource source;
	public AudioClip clip;
	public float vol;

	public float timer;
	public float min;
	public float max;

	// Use this for initialization
	void Start () {
		// Plays the clip at random intervals of min to max seconds, the first after one such
		// delay.
		timer = Random.Range (min, max);
	}
	
	// Update is called once per frame
	void Update () {
		if (timer <= 0) 
		{
			source.PlayOneShot (clip, vol);
			timer = Random.Range (min, max);
		} 
		else 
		{
			timer -= Time.deltaTime;
		}
	}
}
