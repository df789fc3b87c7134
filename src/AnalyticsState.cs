/// <summary>
/// What the analytics reports about the current stage: the difficulty first chosen, the attempts
/// and the shattering phase the hero fell in.
/// </summary>
public class AnalyticsState {

	private static AnalyticsState instance;

	public Difficulty firstSelectedDifficulty;
	public int attemptCount;
	public int deathShatteringPhase;

	public static AnalyticsState Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AnalyticsState();
			}
			return instance;
		}
	}
}
