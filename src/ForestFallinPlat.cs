/*
 * A platform that falls under physics. When it hits a collider on layer 8, it plays particles,
 * hides its sprite and collider, turns kinematic, shakes the camera and changes camera follow
 * settings. OnEnable restores the start position captured in Awake and turns physics back on.
 */
using UnityEngine;

public class ForestFallinPlat : MonoBehaviour {

	public ParticleSystem particles;
	public SpriteRenderer sprite;
	public BoxCollider2D boxcol;
	public Vector2 startpos;
	public Camera2DFollow cam;
	public Rigidbody2D rb;

	void Awake () {
		startpos = transform.position;
	}

	void OnEnable()
	{
		transform.position = startpos;
		sprite.enabled = true;
		boxcol.enabled = true;
		rb.isKinematic = false;
	}


	void OnCollisionEnter2D (Collision2D col)
	{
		if (col.gameObject.layer == 8) 
		{
			particles.Play ();
			sprite.enabled = false;
			boxcol.enabled = false;
			// Clears the camera's cat flag and sets its vertical offset to 3.
			cam.cat = false;
			cam.yshift = 3;

			Aud.EndPlatformFalling ();

			rb.isKinematic = true;

			CameraShake.Shake (0.25f, 1f, CameraShake.ShakeMode.XY);
		}


	}

}
