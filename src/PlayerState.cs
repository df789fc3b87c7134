using System;
using UnityEngine;

/// <summary>
/// The player's settings and progress. Every value is kept in PlayerPrefs as one int under its own
/// key (array elements as the key plus the index, e.g. "stageScore3"), and each save also copies it
/// into the cloud save JSON under the same key.
/// </summary>
public class PlayerState {

	// Stage index 19 is the last stage (it leads to Story2), so there are 20.
	private const int STAGE_COUNT = 20;

	// The victory screen lists a stage's challenges from 0.6 of the screen height down in steps of
	// 0.1075 of it, so six rows are all the screen can show; no stage can have more.
	private const int CHALLENGE_COUNT_MAX = 6;

	private static PlayerState instance;

	public Language language;
	public Difficulty difficulty;
	public int indexStage;
	public GameMode gameMode;

	public int stageCompleted;
	public int[] stageScore = new int[STAGE_COUNT];
	public Difficulty[] stageDifficultyCompleted = new Difficulty[STAGE_COUNT];
	public int[] challengeCompleted = new int[STAGE_COUNT];
	public bool[][] isChallengeCompleted = new bool[STAGE_COUNT][];
	public int helpCompleted;
	public int galleryCompleted;

	public bool isMusicOn = true;
	public bool isSoundOn = true;

	public bool[] isAchievementCompleted = new bool[Enum.GetValues(typeof(AchievementType)).Length];

	public int localSpeedraceRound;
	public int onlineSpeedraceRound;
	public int onlineSpeedraceWin;

	public PlayerState() {
		for (int i = 0; i < STAGE_COUNT; i++) {
			isChallengeCompleted[i] = new bool[CHALLENGE_COUNT_MAX];
		}
	}

	public static PlayerState Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PlayerState();
				// A key not stored yet leaves the field at its default.
				instance.AllValues(PlayerPrefs.GetInt);
			}
			return instance;
		}
	}

	public void LoadLanguageData() {
		LanguageValues(PlayerPrefs.GetInt);
	}

	public void SaveLanguageData() {
		LanguageValues(Write);
	}

	public void SaveDifficultyData() {
		DifficultyValues(Write);
	}

	public void SaveMenuData() {
		MenuValues(Write);
	}

	public void SaveGalleryData() {
		GalleryValues(Write);
	}

	public void SaveSinglePlayerGameplayData() {
		SinglePlayerGameplayValues(Write);
	}

	public void SaveLocalSpeedraceGameplayData() {
		LocalSpeedraceValues(Write);
	}

	public void SaveOnlineSpeedraceGameplayData() {
		OnlineSpeedraceValues(Write);
	}

	public void SaveAchievementData(AchievementType achievementType) {
		AchievementValues(achievementType, Write);
	}

	public void LoadJSONCloudSave(JSONObject json) {
		AllValues(delegate(string key, int value) { return ReadJSON(json, key, value); });
	}

	public void LoadJSONCloudSaveLanguageData(JSONObject json) {
		LanguageValues(delegate(string key, int value) { return ReadJSON(json, key, value); });
	}

	private static int Write(string key, int value) {
		PlayerPrefs.SetInt(key, value);
		CloudSaveManager.Instance.jsonObject.SetField(key, value);
		return value;
	}

	// A key the JSON holds is taken and copied to PlayerPrefs; a missing one keeps the value.
	private static int ReadJSON(JSONObject json, string key, int value) {
		if (json.HasField(key)) {
			value = (int)json.GetField(key).n;
			PlayerPrefs.SetInt(key, value);
		}
		return value;
	}

	// The groups below are the one list of keys. Each hands every value it holds to store under its
	// key and keeps what store returns: Write stores it and returns it unchanged, a reader returns
	// the stored value or, for a missing key, the value it was given.

	private void LanguageValues(Func<string, int, int> store) {
		language = (Language)store("language", (int)language);
	}

	private void DifficultyValues(Func<string, int, int> store) {
		difficulty = (Difficulty)store("difficulty", (int)difficulty);
	}

	private void MenuValues(Func<string, int, int> store) {
		isMusicOn = store("isMusicOn", isMusicOn ? 1 : 0) == 1;
		isSoundOn = store("isSoundOn", isSoundOn ? 1 : 0) == 1;
		DifficultyValues(store);
		LanguageValues(store);
	}

	private void GalleryValues(Func<string, int, int> store) {
		galleryCompleted = store("galleryCompleted", galleryCompleted);
	}

	private void SinglePlayerGameplayValues(Func<string, int, int> store) {
		stageCompleted = store("stageCompleted", stageCompleted);
		helpCompleted = store("helpCompleted", helpCompleted);
		for (int i = 0; i < STAGE_COUNT; i++) {
			stageScore[i] = store("stageScore" + i, stageScore[i]);
			stageDifficultyCompleted[i] = (Difficulty)store("stageDifficultyCompleted" + i, (int)stageDifficultyCompleted[i]);
			challengeCompleted[i] = store("challengeCompleted" + i, challengeCompleted[i]);
			for (int j = 0; j < CHALLENGE_COUNT_MAX; j++) {
				isChallengeCompleted[i][j] = store("isChallengeCompleted" + i + "_" + j, isChallengeCompleted[i][j] ? 1 : 0) == 1;
			}
		}
	}

	private void LocalSpeedraceValues(Func<string, int, int> store) {
		localSpeedraceRound = store("localSpeedraceRound", localSpeedraceRound);
	}

	private void OnlineSpeedraceValues(Func<string, int, int> store) {
		onlineSpeedraceRound = store("onlineSpeedraceRound", onlineSpeedraceRound);
		onlineSpeedraceWin = store("onlineSpeedraceWin", onlineSpeedraceWin);
	}

	private void AchievementValues(AchievementType achievementType, Func<string, int, int> store) {
		int index = (int)achievementType;
		isAchievementCompleted[index] = store("isAchievementCompleted" + index, isAchievementCompleted[index] ? 1 : 0) == 1;
	}

	private void AllValues(Func<string, int, int> store) {
		MenuValues(store);
		GalleryValues(store);
		SinglePlayerGameplayValues(store);
		LocalSpeedraceValues(store);
		OnlineSpeedraceValues(store);
		foreach (AchievementType achievementType in Enum.GetValues(typeof(AchievementType))) {
			AchievementValues(achievementType, store);
		}
	}
}
