/// <summary>
/// Difficulty levels; WorldShatterController uses their values 0 to 3 to scale shattering delays.
/// </summary>
public enum Difficulty {
	NONE,
	EASY,
	NORMAL,
	HARD
}
