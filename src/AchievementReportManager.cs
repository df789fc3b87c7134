/*
 * Records player achievements in the saved player state and, when Steam is running, in Steam's
 * user stats. Each Check method is given its own trigger data by gameplay code and tests one flag
 * in PlayerState.Instance.isAchievementCompleted against a threshold. On the first success it sets
 * the flag, saves it through SaveAchievementData, then sets and stores the matching Steam
 * achievement. ValidateAllAchievements re-sends every flag that is already set, so unlocks earned
 * while Steam was unavailable can reach Steam later.
 */
using UnityEngine;
using Steamworks;

public class AchievementReportManager {

	/// <summary>
	/// Steam achievement API names. Each constant's position in this list matches its index in
	/// isAchievementCompleted, from 0 for PLANTSPORTATION_FOR_DUMMIES to 17 for CHAMPION. The Check
	/// methods and ValidateAllAchievements rely on that pairing, so adding or reordering one means
	/// changing the index in both places.
	/// </summary>
	const string PLANTSPORTATION_FOR_DUMMIES = "plantsportation_for_dummies";
	const string OOH_SHINY = "ooh_shiny";
	const string FREE_FALL = "free_fall";
	const string CLOSE_ENOUGH = "close_enough";
	const string ILL_BE_BACK = "ill_be_back";
	const string PLANT_OF_STEEL = "plant_of_steel";
	const string FIRST_WORLD_SAVIOR = "first_world_savior";
	const string SECOND_WORLD_SAVIOR = "second_world_savior";
	const string TRYIN_TO_BE_HARDCORE = "tryin_to_be_hardcore";
	const string KINDA_HARDCORE = "kinda_hardcore";
	const string AGILE_DREAMER = "agile_dreamer";
	const string RUNNING_SAGE = "running_sage";
	const string BLUE_AND_RED = "blue_and_red";
	const string SCREEN_SPLITTER = "screen_splitter";
	const string FINISH_LINE = "finish_line";
	const string RACESURRECTION = "racesurrection";
	const string RISING_STAR = "rising_star";
	const string CHAMPION = "champion";

	private static AchievementReportManager instance;
	/// <summary>
	/// Counts consecutive restarts for CheckIllBeBack. It lives only in memory on the singleton, so
	/// it starts at 0 each run and is not saved with the player state.
	/// </summary>
	private int restartCount;
	private CGameID m_GameID;

	/// <summary>
	/// Kept in a field so the callback registration lasts as long as the manager.
	/// </summary>
	protected Callback<UserStatsStored_t> m_UserStatsStored;

	public AchievementReportManager () { }

	public static AchievementReportManager Instance {

		get{
			
			// Lazy creation with no locking. The first read alone decides whether the Steam
			// callback is registered: if Steam is not initialized at that moment, this branch
			// never runs again to register it.
			if (instance == null) {

				instance = new AchievementReportManager ();
				
				if (SteamManager.Initialized) {
					instance.InitializeSteamCallback ();
				}
			}

			return instance;
		}
	}

	/// <summary>
	/// Reads the app ID from Steam and registers OnUserStatsStored. It calls Steam APIs, so it is
	/// only invoked after SteamManager.Initialized has been checked.
	/// </summary>
	void InitializeSteamCallback () {
		m_GameID = new CGameID (SteamUtils.GetAppID ());
		m_UserStatsStored = Callback<UserStatsStored_t>.Create (OnUserStatsStored);
	}

	private void OnUserStatsStored (UserStatsStored_t callback) {
		// Runs after a StoreStats request completes and asks Steam to refresh its copy of the
		// current user's stats.
		SteamUserStats.RequestCurrentStats ();
	}

	/// <summary>
	/// Walks all 18 flags in order and, for each one already true, sets its Steam achievement and
	/// stores stats right away. It does not test SteamManager.Initialized itself, so callers choose
	/// when Steam is ready. Local flags are only read here, never changed.
	/// </summary>
	public void ValidateAllAchievements () {

		if (PlayerState.Instance.isAchievementCompleted [0]) {
			SteamUserStats.SetAchievement (PLANTSPORTATION_FOR_DUMMIES);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [1]) {
			SteamUserStats.SetAchievement (OOH_SHINY);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [2]) {
			SteamUserStats.SetAchievement (FREE_FALL);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [3]) {
			SteamUserStats.SetAchievement (CLOSE_ENOUGH);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [4]) {
			SteamUserStats.SetAchievement (ILL_BE_BACK);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [5]) {
			SteamUserStats.SetAchievement (PLANT_OF_STEEL);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [6]) {
			SteamUserStats.SetAchievement (FIRST_WORLD_SAVIOR);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [7]) {
			SteamUserStats.SetAchievement (SECOND_WORLD_SAVIOR);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [8]) {
			SteamUserStats.SetAchievement (TRYIN_TO_BE_HARDCORE);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [9]) {
			SteamUserStats.SetAchievement (KINDA_HARDCORE);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [10]) {
			SteamUserStats.SetAchievement (AGILE_DREAMER);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [11]) {
			SteamUserStats.SetAchievement (RUNNING_SAGE);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [12]) {
			SteamUserStats.SetAchievement (BLUE_AND_RED);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [13]) {
			SteamUserStats.SetAchievement (SCREEN_SPLITTER);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [14]) {
			SteamUserStats.SetAchievement (FINISH_LINE);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [15]) {
			SteamUserStats.SetAchievement (RACESURRECTION);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [16]) {
			SteamUserStats.SetAchievement (RISING_STAR);
			SteamUserStats.StoreStats ();
		}
		if (PlayerState.Instance.isAchievementCompleted [17]) {
			SteamUserStats.SetAchievement (CHAMPION);
			SteamUserStats.StoreStats ();
		}
	}

	/// <summary>
	/// Unconditional unlock in the shape every Check method shares. The first call sets flag 0,
	/// saves it and reports it. Later calls do nothing because the flag is already true.
	/// </summary>
	public void CheckPlantsportationForDummies() {

		if (!PlayerState.Instance.isAchievementCompleted [0]) {

			PlayerState.Instance.isAchievementCompleted [0] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.PLANTSPORTATION_FOR_DUMMIES);

			// When Steam did not start, the flag still stays set and saved, so this method will
			// not report it again. Only ValidateAllAchievements can then send it to Steam.
			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (PLANTSPORTATION_FOR_DUMMIES);
				SteamUserStats.StoreStats ();
			}
		}
	}

	public void CheckOohShiny() {

		if (!PlayerState.Instance.isAchievementCompleted [1]) {

			PlayerState.Instance.isAchievementCompleted [1] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.OOH_SHINY);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (OOH_SHINY);
				SteamUserStats.StoreStats ();
			}
		}
	}

	public void CheckFreeFall() {

		if (!PlayerState.Instance.isAchievementCompleted [2]) {

			PlayerState.Instance.isAchievementCompleted [2] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.FREE_FALL);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (FREE_FALL);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// Unlocks only when exactly one mini block is passed in. A count of 0 or 2 leaves the
	/// achievement locked, and the method can be called again later.
	/// </summary>
	public void CheckCloseEnough(int miniBlockCount) {

		if (!PlayerState.Instance.isAchievementCompleted [3] && miniBlockCount == 1) {

			PlayerState.Instance.isAchievementCompleted [3] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.CLOSE_ENOUGH);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (CLOSE_ENOUGH);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// True adds one restart and false resets the count to zero. With calls true, true, true the
	/// count reaches 3 and flag 4 unlocks; with true, true, false, true it is only 1.
	/// </summary>
	public void CheckIllBeBack(bool isIncreaseRestart) {

		if (isIncreaseRestart) {
			restartCount++;
		} else {
			restartCount = 0;
		}

		if (!PlayerState.Instance.isAchievementCompleted [4] && restartCount >= 3) {

			PlayerState.Instance.isAchievementCompleted [4] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.ILL_BE_BACK);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (ILL_BE_BACK);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// Needs injuryTime of 9 or more: 9 unlocks the achievement, 8 does not.
	/// </summary>
	public void CheckPlantOfSteel(int injuryTime) {

		if (!PlayerState.Instance.isAchievementCompleted [5] && injuryTime >= 9) {

			PlayerState.Instance.isAchievementCompleted [5] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.PLANT_OF_STEEL);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (PLANT_OF_STEEL);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// Unlocks flag 6 once the saved stageCompleted count reaches 10. CheckSecondWorldSavior uses
	/// 20 on flag 7. Neither method sets the other's flag, so a player at 20 gets flag 6 only if
	/// this method is also called.
	/// </summary>
	public void CheckFirstWorldSavior() {

		if (!PlayerState.Instance.isAchievementCompleted [6] && PlayerState.Instance.stageCompleted >= 10) {

			PlayerState.Instance.isAchievementCompleted [6] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.FIRST_WORLD_SAVIOR);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (FIRST_WORLD_SAVIOR);
				SteamUserStats.StoreStats ();
			}
		}
	}

	public void CheckSecondWorldSavior() {

		if (!PlayerState.Instance.isAchievementCompleted [7] && PlayerState.Instance.stageCompleted >= 20) {

			PlayerState.Instance.isAchievementCompleted [7] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.SECOND_WORLD_SAVIOR);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (SECOND_WORLD_SAVIOR);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// Sums challengeCompleted over the first stageCount entries, so that array must hold at least
	/// stageCount values. A total of 20 or more unlocks flag 8; for example, 20 stages with one
	/// challenge each gives exactly 20. The sum is recomputed on every call, even after the flag is
	/// set.
	/// </summary>
	public void CheckTryinToBeHardcore() {

		int totalChallengeCompleted = 0;
		for (int i = 0; i < StageSetting.Instance.stageCount; i++) {
			totalChallengeCompleted += PlayerState.Instance.challengeCompleted [i];
		}

		if (!PlayerState.Instance.isAchievementCompleted [8] && totalChallengeCompleted >= 20) {

			PlayerState.Instance.isAchievementCompleted [8] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.TRYIN_TO_BE_HARDCORE);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (TRYIN_TO_BE_HARDCORE);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// Uses the same sum as CheckTryinToBeHardcore, with a threshold of 40 on flag 9.
	/// </summary>
	public void CheckKindaHardcore() {

		int totalChallengeCompleted = 0;
		for (int i = 0; i < StageSetting.Instance.stageCount; i++) {
			totalChallengeCompleted += PlayerState.Instance.challengeCompleted [i];
		}

		if (!PlayerState.Instance.isAchievementCompleted [9] && totalChallengeCompleted >= 40) {

			PlayerState.Instance.isAchievementCompleted [9] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.KINDA_HARDCORE);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (KINDA_HARDCORE);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// Sums stageScore over stageCount entries, and 40000 or more unlocks flag 10. For example, 20
	/// stages averaging 2000 points reach exactly 40000.
	/// </summary>
	public void CheckAgileDreamer() {

		int totalStageScore = 0;
		for (int i = 0; i < StageSetting.Instance.stageCount; i++) {
			totalStageScore += PlayerState.Instance.stageScore [i];
		}

		if (!PlayerState.Instance.isAchievementCompleted [10] && totalStageScore >= 40000) {

			PlayerState.Instance.isAchievementCompleted [10] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.AGILE_DREAMER);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (AGILE_DREAMER);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// Uses the same score sum with a 120000 threshold on flag 11, which is an average of 6000
	/// points over 20 stages.
	/// </summary>
	public void CheckRunningSage() {

		int totalStageScore = 0;
		for (int i = 0; i < StageSetting.Instance.stageCount; i++) {
			totalStageScore += PlayerState.Instance.stageScore [i];
		}

		if (!PlayerState.Instance.isAchievementCompleted [11] && totalStageScore >= 120000) {

			PlayerState.Instance.isAchievementCompleted [11] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.RUNNING_SAGE);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (RUNNING_SAGE);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// A saved local speedrace round count of 1 unlocks flag 12. CheckScreenSplitter needs 10 for
	/// flag 13.
	/// </summary>
	public void CheckBlueAndRed() {

		if (!PlayerState.Instance.isAchievementCompleted [12] && PlayerState.Instance.localSpeedraceRound >= 1) {

			PlayerState.Instance.isAchievementCompleted [12] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.BLUE_AND_RED);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (BLUE_AND_RED);
				SteamUserStats.StoreStats ();
			}
		}
	}

	public void CheckScreenSplitter() {

		if (!PlayerState.Instance.isAchievementCompleted [13] && PlayerState.Instance.localSpeedraceRound >= 10) {

			PlayerState.Instance.isAchievementCompleted [13] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.SCREEN_SPLITTER);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (SCREEN_SPLITTER);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// Online counterpart: an onlineSpeedraceRound of 1 unlocks flag 14, and CheckRacesurrection
	/// needs 10 for flag 15.
	/// </summary>
	public void CheckFinishLine() {

		if (!PlayerState.Instance.isAchievementCompleted [14] && PlayerState.Instance.onlineSpeedraceRound >= 1) {

			PlayerState.Instance.isAchievementCompleted [14] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.FINISH_LINE);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (FINISH_LINE);
				SteamUserStats.StoreStats ();
			}
		}
	}

	public void CheckRacesurrection() {

		if (!PlayerState.Instance.isAchievementCompleted [15] && PlayerState.Instance.onlineSpeedraceRound >= 10) {

			PlayerState.Instance.isAchievementCompleted [15] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.RACESURRECTION);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (RACESURRECTION);
				SteamUserStats.StoreStats ();
			}
		}
	}

	/// <summary>
	/// Counts online wins rather than rounds: 5 wins unlock flag 16, and CheckChampion needs 15 for
	/// flag 17.
	/// </summary>
	public void CheckRisingStar() {

		if (!PlayerState.Instance.isAchievementCompleted [16] && PlayerState.Instance.onlineSpeedraceWin >= 5) {

			PlayerState.Instance.isAchievementCompleted [16] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.RISING_STAR);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (RISING_STAR);
				SteamUserStats.StoreStats ();
			}
		}
	}

	public void CheckChampion() {

		if (!PlayerState.Instance.isAchievementCompleted [17] && PlayerState.Instance.onlineSpeedraceWin >= 15) {

			PlayerState.Instance.isAchievementCompleted [17] = true;
			PlayerState.Instance.SaveAchievementData (AchievementType.CHAMPION);

			if (SteamManager.Initialized) {
				SteamUserStats.SetAchievement (CHAMPION);
				SteamUserStats.StoreStats ();
			}
		}
	}
}
