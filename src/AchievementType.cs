/// <summary>
/// Names each achievement as one enum value, numbered from zero in the order declared here.
/// </summary>
public enum AchievementType {
    PLANTSPORTATION_FOR_DUMMIES,
	OOH_SHINY,
	FREE_FALL,
    CLOSE_ENOUGH,
    ILL_BE_BACK,
    PLANT_OF_STEEL,
    FIRST_WORLD_SAVIOR,
    SECOND_WORLD_SAVIOR,
    TRYIN_TO_BE_HARDCORE,
    KINDA_HARDCORE,
    AGILE_DREAMER,
    RUNNING_SAGE,
    BLUE_AND_RED,
    SCREEN_SPLITTER,
    FINISH_LINE,
    RACESURRECTION,
    RISING_STAR,
    CHAMPION
}
