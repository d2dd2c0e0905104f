using UnityEngine;

/// <summary>
/// One stage of a world: its BOX lists the objects the stage brings back, its flag is the goal.
/// </summary>
public class Stage : MonoBehaviour {

	public GameObject box;
	public Flag flag;

	/// <summary>
	/// Turning the box off and on reruns Box.OnEnable, which brings back every listed object.
	/// </summary>
	public virtual void Restart()
	{
		box.SetActive(false);
		box.SetActive(true);
		flag.Restart();
	}
}
