/*
 * Plays the particle system on a repeating timer, with the first burst after 0.5 s. Without
 * lavafluid, it counts down and fires, with a sound, only while gg is within 10 units; with
 * lavafluid it fires silently regardless of distance.
 */
using UnityEngine;

public class FireBallLava : MonoBehaviour {

	public float timer;
	private float _timer;
	public ParticleSystem ps;

	public GameObject gg;
	public bool lavafluid;

	// Use this for initialization
	void Start () 
	{
		_timer = 0.5f;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (!lavafluid) 
		{
			if (Vector2.Distance(transform.position, gg.transform.position) < 10 ) 
			{
				if (_timer <= 0) 
				{
					ps.Play (); 
					Aud.MeteorInst ();
					_timer = timer;

				} 
				else 
				{
					_timer -= Time.deltaTime;
				}
			}
		}
		else 
		{
			if (_timer <= 0)  
			{
				ps.Play (); 
				_timer = timer;

			}
			else 
			{
				_timer -= Time.deltaTime;
			}
		}
		
	}
}
