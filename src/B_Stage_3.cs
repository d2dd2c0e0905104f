/// <summary>
/// Stage 3 of the B world; it restarts as every Stage does.
/// </summary>
public class B_Stage_3 : Stage {
}
