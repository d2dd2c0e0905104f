/// <summary>
/// Stage 2 of the B world; it restarts as every Stage does.
/// </summary>
public class B_Stage_2 : Stage {
}
