using UnityEngine;

/// <summary>
/// Shakes the camera it sits on; Shake is static so any script can call it.
/// </summary>
public class CameraShake : MonoBehaviour {

	public enum ShakeMode { XY }

	static CameraShake shaker;
	float time;
	float strength;
	Vector3 rest;

	void Awake()
	{
		shaker = this;
	}

	/// <summary>
	/// A shake called during another keeps the first one's rest position.
	/// </summary>
	public static void Shake(float time, float strength, ShakeMode mode)
	{
		if (shaker.time <= 0)
		{
			shaker.rest = shaker.transform.localPosition;
		}
		shaker.time = time;
		shaker.strength = strength;
	}

	void Update()
	{
		if (time > 0)
		{
			time -= Time.deltaTime;
			if (time > 0)
			{
				transform.localPosition = rest + new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), 0);
			}
			else
			{
				transform.localPosition = rest;
			}
		}
	}
}
