using Steamworks;

/// <summary>
/// Sends the single player total score to the Steam leaderboard: the board is found (or made) first,
/// then the score is uploaded, Steam keeping the best one.
/// </summary>
public class LeaderboardReportManager {

	private const string TOTAL_SCORE = "TotalScore";

	private static LeaderboardReportManager instance;

	private SteamLeaderboard_t leaderboard;
	private bool isLeaderboardFound;
	private int pendingScore = -1;

	// Each CallResult must stay referenced in a field, or its handler never fires.
	private CallResult<LeaderboardFindResult_t> leaderboardFindResult;
	private CallResult<LeaderboardScoreUploaded_t> leaderboardScoreUploaded;

	public static LeaderboardReportManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LeaderboardReportManager();
			}
			return instance;
		}
	}

	public void InitializeSteamCallback() {
		if (leaderboardFindResult != null) {
			return;
		}
		leaderboardFindResult = CallResult<LeaderboardFindResult_t>.Create(OnLeaderboardFindResult);
		leaderboardScoreUploaded = CallResult<LeaderboardScoreUploaded_t>.Create();
		leaderboardFindResult.Set(SteamUserStats.FindOrCreateLeaderboard(TOTAL_SCORE, ELeaderboardSortMethod.k_ELeaderboardSortMethodDescending, ELeaderboardDisplayType.k_ELeaderboardDisplayTypeNumeric));
	}

	/// <summary>
	/// Nothing is sent without Steam; a score reported before the board is found waits for it.
	/// </summary>
	public void ReportScore(int score) {
		if (leaderboardFindResult == null) {
			return;
		}
		if (!isLeaderboardFound) {
			pendingScore = score;
			return;
		}
		leaderboardScoreUploaded.Set(SteamUserStats.UploadLeaderboardScore(leaderboard, ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest, score, null, 0));
	}

	private void OnLeaderboardFindResult(LeaderboardFindResult_t result, bool isIOFailure) {
		if (isIOFailure || result.m_bLeaderboardFound == 0) {
			return;
		}
		leaderboard = result.m_hSteamLeaderboard;
		isLeaderboardFound = true;
		if (pendingScore >= 0) {
			ReportScore(pendingScore);
			pendingScore = -1;
		}
	}
}
