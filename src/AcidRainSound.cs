/*
 * Plays one of six acid clips through one AudioSource at random intervals. Update counts timer
 * down by frame time. Once timer reaches zero or below, Sound plays a random clip and rearms timer
 * with a new random delay between min and max seconds.
 */
using UnityEngine;

public class AcidRainSound : MonoBehaviour {

    public AudioClip acid1;
    public AudioClip acid2;
    public AudioClip acid3;
    public AudioClip acid4;
    public AudioClip acid5;
    public AudioClip acid6;

    public AudioSource source;

    private int clipNumber;
    public float min;
    public float max;

    /// <summary>
    /// Starts at 0, so the first clip plays on the first frame.
    /// </summary>
    private float timer;

	void Update () {
		if(timer <= 0)
        {
            Sound();
        }
        else
        {
            timer -= Time.deltaTime;
        }
    }

    void Sound()
    {
        // The integer overload excludes the upper bound, so this gives 1 to 6, one value per case
        // below.
        clipNumber = Random.Range(1, 7);
        switch(clipNumber)
        {
            case 1:
                source.PlayOneShot(acid1);
                break;

            case 2:
                source.PlayOneShot(acid2);
                break;

            case 3:
                source.PlayOneShot(acid3);
                break;

            case 4:
                source.PlayOneShot(acid4);
                break;

            case 5:
                source.PlayOneShot(acid5);
                break;

            case 6:
                source.PlayOneShot(acid6);
                break;
        }
        // The float overload includes both bounds; for example, min 2 and max 5 waits 2 to 5
        // seconds before the next clip.
        timer = Random.Range(min, max);
    }
}
