/// <summary>
/// Stage 8 of the B world; it restarts as every Stage does.
/// </summary>
public class B_Stage_8 : Stage {
}
