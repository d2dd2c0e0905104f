/*
 * An enemy that patrols back and forth along local x and dies when a collider tagged "hit3"
 * touches it. A hit sets dead and pushes the body away from the hitter. The next Update runs Death
 * once, and about two seconds later the object deactivates itself. OnEnable resets position,
 * flags, timer, collider and constraints, so the same object can be enabled again.
 */
using UnityEngine;
public class BigIndian : MonoBehaviour {

	public bool dead;
	public bool deadjump;
	public float distX;
	public float targetposX;
	public float startposX;
	public float speed;
	public bool isFacingLeft;
	public Rigidbody2D rb;
	public Animator anim;
	public Vector2 startPOSIT;
	public BoxCollider2D circcol;
	private float timer;
	public Flag flagscr;

	public bool teleport;

	void Awake () 
	{
		if (!teleport) 
		{
			// The spawn point is captured once here unless teleport is set. In that case OnEnable
			// recaptures it each time, so the enemy appears wherever it currently stands.
			startPOSIT = transform.position;
		}
	} 

	void OnEnable()
	{
		Aud.Appear ();
		if (teleport) 
		{
			startPOSIT = transform.position;
		}
		transform.position = startPOSIT;
		dead = false;
		deadjump = false;
		anim.enabled = true;
		transform.rotation = new Quaternion (0, 0, 0, 0);
		rb.constraints = RigidbodyConstraints2D.FreezeRotation;
		// Seconds to wait after death before Update deactivates the object.
		timer = 2;
		circcol.enabled = true;
	}

	void Start () 
	{
		//You need these values to set how far the turtle moves and where the turtle stops
		startposX = gameObject.transform.localPosition.x;
		// The patrol runs between startposX and targetposX. For example, with a start of 5 and
		// distX of -3, the target is 2: the enemy walks left until x <= 2, flips, then walks right
		// until x >= 5 and flips again.
		targetposX = gameObject.transform.localPosition.x + distX;

	}

	void Update()
	{
		if (dead) 
		{
			if (timer <= 0) 
			{
				gameObject.SetActive (false);
			} 
			else 
			{
				timer -= Time.deltaTime;

			}

			if (!deadjump) 
			{
				// The deadjump flag makes the death effects and the MinusEnemy call happen only
				// once per death.
				Death ();
				deadjump = true;
			}
		}
	}

	public void FixedUpdate()
	{
		if (!dead) 
		{
			if (isFacingLeft) 
			{
				rb.velocity = new Vector2 (-speed, rb.velocity.y);
				if (transform.localPosition.x <= targetposX) 
				{
					Flip ();
				}
			} 
			else 
			{
				rb.velocity = new Vector2 (speed, rb.velocity.y);
				if (transform.localPosition.x >= startposX) 
				{
					Flip ();
				}
			}
		}
	}

	private void Death()
	{
		circcol.enabled = false;
		rb.constraints = RigidbodyConstraints2D.None;
		rb.AddTorque(400, ForceMode2D.Force);
		anim.enabled = false;
		flagscr.MinusEnemy();
		Aud.BigDeath ();

	}

	private void Flip()
	{
		//This is how you flip the turtle 180 degrees instantly after the turtle reached the target pos or start pos

		isFacingLeft = !isFacingLeft;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;

	}

	void OnTriggerEnter2D ( Collider2D col  )
	{
		if( col.gameObject.tag == "hit3" )
		{
			Aud.EnemyDamage ();
			dead = true;
			// The push is the position offset from the hitter times 100. For example, being 0.5 to
			// the right of the hitter and 0.2 above it gives a force of (50, 20).
			Vector2 vec = new Vector2 ((gameObject.transform.position.x - col.gameObject.transform.position.x) * 100, (gameObject.transform.position.y - col.gameObject.transform.position.y) * 100);
			rb.AddForce (vec);

		}
	}

}
