/// <summary>
/// Numbers shared by the gameplay interface.
/// </summary>
public class TagLibrary {
	// The mini-map shows two columns of 20 blocks.
	public const int BLOCK_COUNT_Y_MINIMAP = 20;

	// Unity's built-in UI layer, the one the interface camera draws.
	public const int LAYER_INTERFACE = 5;
}
