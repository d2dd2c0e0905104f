/*
 * Zooms the camera in. On stage 1 of the flowers world, Start sets it wide (size 14, scale 2.6) at
 * startposcam. After that, every frame moves the size toward 7 and the scale toward 1.
 */
using UnityEngine;

public class CamSozeDecrease : MonoBehaviour {


	public Camera cam;
	public A_Flowers_Tutor a_Flower;
	public Vector3 startposcam;
	public GameObject worldFlowers;

	public void Start()
	{
		if (a_Flower.stage == 1 && worldFlowers.activeInHierarchy) 
		{
			cam.orthographicSize = 14;
			cam.transform.localScale = new Vector3 (2.6f, 2.6f, 1);
			transform.position = startposcam;
		}
	}


	void Update () 
	{
		if (cam.orthographicSize > 7) 
		{
			// The size falls by 2 per second, so going from 14 to 7 takes about 3.5 s. The scale
			// falls by 0.65 per second, so going from 2.6 to 1 takes about 2.5 s.
			cam.orthographicSize = Mathf.MoveTowards (cam.orthographicSize, 7, Time.deltaTime * 2);
			cam.transform.localScale = Vector3.MoveTowards (cam.transform.localScale, new Vector3 (1, 1, 1), Time.deltaTime * 0.65f);
			// Once the size is within 0.005 of 7, both size and scale snap to their final values.
			if (cam.orthographicSize <= 7.005f) 
			{
				cam.orthographicSize = 7;
				cam.transform.localScale = new Vector3 (1, 1, 1);

			}
		}

	}
}
