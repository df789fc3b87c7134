/// <summary>
/// Player slots; in one-screen modes there is only the first.
/// </summary>
public enum Player {
	FIRST
}
