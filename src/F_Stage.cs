/// <summary>
/// A stage of the F world; it restarts as every Stage does.
/// </summary>
public class F_Stage : Stage {
}
