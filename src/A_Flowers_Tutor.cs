using UnityEngine;

/// <summary>
/// The flower world's tutorial; CamSozeDecrease reads which stage it is on.
/// </summary>
public class A_Flowers_Tutor : MonoBehaviour {

	public int stage;
}
