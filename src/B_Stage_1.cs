/// <summary>
/// Stage 1 of the B world; it restarts as every Stage does.
/// </summary>
public class B_Stage_1 : Stage {
}
