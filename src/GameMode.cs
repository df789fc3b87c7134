/// <summary>
/// Game modes; WorldShatterController uses them to pick the player index for fall sounds.
/// </summary>
public enum GameMode {
	SINGLE_PLAYER,
	LOCAL_SPEEDRACE,
    ONLINE_SPEEDRACE
}
