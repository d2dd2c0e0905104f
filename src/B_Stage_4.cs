/// <summary>
/// Stage 4 of the B world; it restarts as every Stage does.
/// </summary>
public class B_Stage_4 : Stage {
}
