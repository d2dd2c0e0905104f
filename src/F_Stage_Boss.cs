using UnityEngine;

/// <summary>
/// The lava world's boss stage; its restart also starts Ah Puch's fight.
/// </summary>
public class F_Stage_Boss : BossStage {

	public AhPuch boss;

	public override void Restart()
	{
		base.Restart();
		boss.state = 1;
	}
}
