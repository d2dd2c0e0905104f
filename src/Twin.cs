using UnityEngine;

/// <summary>
/// The captured twin; AhPuch frees it when it dies.
/// </summary>
public class Twin : MonoBehaviour {

	public Animator anim;

	public void SetFree()
	{
		anim.SetBool("free", true);
	}
}
