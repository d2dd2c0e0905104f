/// <summary>
/// Stage 6 of the B world; it restarts as every Stage does.
/// </summary>
public class B_Stage_6 : Stage {
}
