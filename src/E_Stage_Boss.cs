/// <summary>
/// The E world's boss stage; it restarts and talks as every BossStage does.
/// </summary>
public class E_Stage_Boss : BossStage {
}
