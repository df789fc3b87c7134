/// <summary>
/// Keys of the texts that callers look up by index.
/// </summary>
public class LocalizationKey {

	public static readonly string[] STAGE_NAME = new string[] {"StageName1", "StageName2", "StageName3", "StageName4", "StageName5", "StageName6", "StageName7", "StageName8", "StageName9", "StageName10", "StageName11", "StageName12", "StageName13", "StageName14", "StageName15", "StageName16", "StageName17", "StageName18", "StageName19", "StageName20"};

	/// <summary>Indexed by the Difficulty value, so entry 0 is NONE.</summary>
	public static readonly string[] DIFFICULTY = new string[] {"DifficultyNone", "DifficultyEasy", "DifficultyNormal", "DifficultyHard"};

	/// <summary>One key per line of Config/Story1SubtitleConfig (at most this many lines).</summary>
	public static readonly string[] STORY_1_SUBTITLE = new string[] {"Story1Subtitle1", "Story1Subtitle2", "Story1Subtitle3", "Story1Subtitle4", "Story1Subtitle5", "Story1Subtitle6", "Story1Subtitle7", "Story1Subtitle8", "Story1Subtitle9", "Story1Subtitle10"};

	/// <summary>One key per line of Config/Story2SubtitleConfig (at most this many lines).</summary>
	public static readonly string[] STORY_2_SUBTITLE = new string[] {"Story2Subtitle1", "Story2Subtitle2", "Story2Subtitle3", "Story2Subtitle4", "Story2Subtitle5"};

	/// <summary>Indexed by ChallengeType; each text is a format pattern, {0} the current value.</summary>
	public static readonly string[] CHALLENGE_INFO = new string[] {"ChallengeInfoTime", "ChallengeInfoSunsphere", "ChallengeInfoPlantsportation", "ChallengeInfoInjury"};

	/// <summary>Indexed by ChallengeType; each text is a format pattern, {0} the target value.</summary>
	public static readonly string[] CHALLENGE_DESCRIPTION = new string[] {"ChallengeDescriptionTime", "ChallengeDescriptionSunsphere", "ChallengeDescriptionPlantsportation", "ChallengeDescriptionInjury"};

	/// <summary>Per stage index, one key per help part (AssetLibrary.HELP); stages without help are empty.</summary>
	public static readonly string[][] HELP_TITLE = new string[][] {
		new string[] {"HelpTitle1-1"},
		new string[] {"HelpTitle2-1", "HelpTitle2-2", "HelpTitle2-3"},
		new string[] {"HelpTitle3-1"},
		new string[] {"HelpTitle4-1", "HelpTitle4-2", "HelpTitle4-3"},
		new string[] {},
		new string[] {"HelpTitle6-1"},
		new string[] {},
		new string[] {},
		new string[] {"HelpTitle9-1"},
		new string[] {"HelpTitle10-1", "HelpTitle10-2"},
		new string[] {},
		new string[] {},
		new string[] {},
		new string[] {"HelpTitle14-1"},
		new string[] {"HelpTitle15-1"},
		new string[] {},
		new string[] {},
		new string[] {"HelpTitle18-1"},
		new string[] {"HelpTitle19-1"},
		new string[] {}
	};

	public static readonly string[][] HELP_INFO = new string[][] {
		new string[] {"HelpInfo1-1"},
		new string[] {"HelpInfo2-1", "HelpInfo2-2", "HelpInfo2-3"},
		new string[] {"HelpInfo3-1"},
		new string[] {"HelpInfo4-1", "HelpInfo4-2", "HelpInfo4-3"},
		new string[] {},
		new string[] {"HelpInfo6-1"},
		new string[] {},
		new string[] {},
		new string[] {"HelpInfo9-1"},
		new string[] {"HelpInfo10-1", "HelpInfo10-2"},
		new string[] {},
		new string[] {},
		new string[] {},
		new string[] {"HelpInfo14-1"},
		new string[] {"HelpInfo15-1"},
		new string[] {},
		new string[] {},
		new string[] {"HelpInfo18-1"},
		new string[] {"HelpInfo19-1"},
		new string[] {}
	};
}
