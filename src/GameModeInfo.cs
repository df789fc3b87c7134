/// <summary>
/// The game-mode info lines the title shows under its entries; 0 is no line.
/// </summary>
public class GameModeInfo {
	public const int SINGLE_PLAYER = 1;
	public const int LOCAL_SPEEDRACE = 2;
	public const int ONLINE_SPEEDRACE = 3;
}
