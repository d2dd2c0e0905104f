/*
 * The stage goal. It counts down the coins and enemies left (BigIndian calls MinusEnemy, for
 * example) and becomes ready once both counts reach zero. When the player touches it while ready
 * and not dead, it plays the clear effects and calls NextStage. NextStage enables the next stage
 * and sets the player's walk flags, which a stop trigger later clears. OnEnable and Restart both
 * reset the counters and labels; Restart also hides the coin and enemy particles.
 */
using UnityEngine;
using UnityEngine.UI;



public class Flag : MonoBehaviour {

	public GameObject particles;
	public GameObject coinParticles;
	public GameObject enemyParticles;
	public Animator anim;
	public bool ready;
	public  GameObject nextStage;
	public GameObject uiFlag;
	public GGMovement ggscr;
	public int ggGo;
	public int coins;
	public int enemies;
	public int curcoins;
	public int curenemies;
	public int points;
	public Text coinsLabel;
	public Text enemiesLabel;
	public Camera2DFollow camscr;

	void Start () {

	}

	void OnEnable () 
	{
		particles.SetActive (false);
		anim.SetBool ("clear", false);
		ready = false;
		curcoins = coins;
		curenemies = enemies;
		coinsLabel.text = curcoins.ToString ();
		enemiesLabel.text = curenemies.ToString ();
		uiFlag.SetActive (false);
	}

	void OnTriggerEnter2D ( Collider2D col  )
	{
		if( col.gameObject.tag == "Player" && ready && !ggscr.dead)
		{
			Aud.FlagEnter ();
			camscr.damping = 0.15f;
			anim.SetBool ("clear", true);
			particles.SetActive (true);
			enemyParticles.SetActive(false);
			coinParticles.SetActive(false);
			uiFlag.SetActive(false);
			NextStage ();
		}
	}

	public void NextStage()
	{
		
		// nextStage may be null; the camera and player flags are still set.
		if (nextStage != null)
			nextStage.SetActive (true);
		camscr.cat = true;
		ggscr.notfree = true;
		ggscr.movin = true;
		// ggGo is copied into goright as the direction of the automatic walk.
		ggscr.goright = ggGo;
	}

	public void MinusEnemy ()
	{
		curenemies -= 1;
		enemiesLabel.text = curenemies.ToString ();
		// Only the exact hit of zero shows the all-enemies particles.
		if (curenemies == 0) 
		{
			enemyParticles.SetActive(true);
		}
		Check ();

	}

	public void MinusCoin ()
	{

		curcoins -= 1; 
		coinsLabel.text = curcoins.ToString ();
		if (curcoins == 0) 
		{
			coinParticles.SetActive(true);
		}
		Check ();

	}

	public void Check()
	{
		// Ready is the sum of both counts equalling zero. For example, with 3 coins and 2 enemies,
		// the fifth decrement makes it ready.
		points = curenemies + curcoins;
		if (points == 0) 
		{
			ready = true;
			uiFlag.SetActive (true);
			Aud.FlagReady ();
		}
	}

	public void Restart()
	{
		particles.SetActive (false);
		anim.SetBool ("clear", false);
		ready = false;
		curcoins = coins;
		curenemies = enemies;
		coinsLabel.text = curcoins.ToString ();
		enemiesLabel.text = curenemies.ToString ();
		uiFlag.SetActive (false);
		coinParticles.SetActive(false);
		enemyParticles.SetActive(false);
	}
}
