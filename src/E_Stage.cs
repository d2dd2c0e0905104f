/// <summary>
/// A stage of the E world; it restarts as every Stage does.
/// </summary>
public class E_Stage : Stage {
}
