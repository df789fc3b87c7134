/// <summary>
/// Kinds of stage block, with PLANT as the zero value.
/// </summary>
public enum BlockType {
	PLANT,
	WOOD,
	METAL,
    GARLIC
}
