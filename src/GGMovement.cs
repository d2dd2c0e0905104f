using UnityEngine;

/// <summary>
/// The hero, as the stage scripts drive it: Flag.NextStage sends it walking (notfree, movin,
/// goright) and the stop triggers halt it.
/// </summary>
public class GGMovement : MonoBehaviour {

	public bool dead;
	public bool notfree;
	public bool movin;
	public int goright;
	public float speed;
	public Rigidbody2D rb;

	void FixedUpdate()
	{
		rb.velocity = new Vector2(goright * speed, rb.velocity.y);
	}

	/// <summary>
	/// Mirrors the hero by negating the x scale, as AhPuch.Flip does.
	/// </summary>
	public void Flip()
	{
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
