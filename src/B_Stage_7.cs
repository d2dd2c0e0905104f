/// <summary>
/// Stage 7 of the B world; it restarts as every Stage does.
/// </summary>
public class B_Stage_7 : Stage {
}
