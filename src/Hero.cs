/// <summary>
/// Which hero a call is about: the one this player controls, or the other one in a race.
/// </summary>
public enum Hero {
	CURRENT,
	OTHER
}
