/// <summary>
/// A stage of the C world; it restarts as every Stage does.
/// </summary>
public class C_Stage : Stage {
}
