/*
 * Shot spawns a dart at droticPoint, plays its sound and gives it the point's right direction.
 * When papa has a negative x scale, Shot also replaces the dart's rotation. StopShoot clears the
 * animator's "shoot" flag.
 */
using UnityEngine;

public class DroticInstance : MonoBehaviour {


	public GameObject drotic;
	public Transform droticPoint;
	public Animator anim;
	public GameObject papa;

	public void Shot()
	{
		GameObject droticShot = Instantiate (drotic, droticPoint.position, Quaternion.identity);
		Aud.Drotik ();
		if (papa.transform.localScale.x > 0) 
		{
			droticShot.transform.right = droticPoint.right;
		} 
		else 
		{
			droticShot.transform.right = droticPoint.right;
			droticShot.transform.rotation = new Quaternion (0, 0, 0.5f, 0);
		}
	}

	public void StopShoot()
	{
		anim.SetBool ("shoot", false);
	}

}
