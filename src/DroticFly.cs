/*
 * Pushes the projectile once along its local negative x when it spawns and destroys it two seconds
 * later.
 */
using UnityEngine;

public class DroticFly : MonoBehaviour {

	public Rigidbody2D rb;
	public float speedFly;

	// Use this for initialization
	void Start () {
		rb.AddRelativeForce (new Vector2 (-speedFly, 0));
		Destroy (gameObject, 2);
	}
}
