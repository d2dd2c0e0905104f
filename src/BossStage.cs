using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A world's last stage: its restart starts the boss music, and its dialog shows one speech line
/// at a time.
/// </summary>
public class BossStage : Stage {

	public Text speech;
	public string[] speeches;
	public int numofSpeech;     // the line shown next

	public override void Restart()
	{
		base.Restart();
		Aud.ToBossMucic();
	}

	public void NewDialog()
	{
		speech.text = speeches[numofSpeech];
		Aud.s_gg.PlayOneShot(Aud._blabla);
		numofSpeech += 1;
	}
}
