using UnityEngine;

public class Destroyer : MonoBehaviour {

	public float timer;
		// Use this for initialization
	void Start () {
		// Destroys the object timer seconds after Start; zero removes it at the end of the frame.
		Destroy (gameObject, timer);
	}

}
