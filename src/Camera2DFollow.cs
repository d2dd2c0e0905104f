using UnityEngine;

/// <summary>
/// Camera rig that eases toward its target plus the shifts while cat is on; Flag turns it on to
/// follow the hero to the next stage, and the landed end platform turns it off.
/// </summary>
public class Camera2DFollow : MonoBehaviour {

	public Transform target;
	public float damping;
	public float xshift;
	public float yshift;
	public bool cat;

	void LateUpdate()
	{
		if (cat)
		{
			// Keeps its own z; each frame covers deltaTime / damping of the way.
			Vector3 aim = new Vector3(target.position.x + xshift, target.position.y + yshift, transform.position.z);
			transform.position = Vector3.Lerp(transform.position, aim, Time.deltaTime / damping);
		}
	}
}
