/// <summary>
/// Eight directions: the four cardinal ones first, then the four diagonals.
/// </summary>
public enum Direction {
	NORTH,
	EAST,
	SOUTH,
	WEST,
	NORTH_EAST,
	NORTH_WEST,
	SOUTH_EAST,
	SOUTH_WEST
}
