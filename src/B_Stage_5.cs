/// <summary>
/// Stage 5 of the B world; it restarts as every Stage does.
/// </summary>
public class B_Stage_5 : Stage {
}
