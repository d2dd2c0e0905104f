/// <summary>
/// The C world's boss stage; it restarts and talks as every BossStage does.
/// </summary>
public class C_Stage_Boss : BossStage {
}
