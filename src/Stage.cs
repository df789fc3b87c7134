/*
 * Holds the current stage as a 3D grid of Cell objects indexed [x, y, z], where null means empty
 * space. It is sized from the stage bounds of the current stage index and filled from tagged scene
 * objects by CreateStage, which must run before any query. The query methods then take the hero's
 * position and a facing direction and check the neighbouring cells at the same level, one level up
 * or two levels down. NORTH and SOUTH step along +z and -z, EAST and WEST along +x and -x. Every
 * method writes the shared x, y, z fields, so a later call overwrites values left by an earlier
 * one.
 */
using UnityEngine;
using System.Collections;

public class Stage {
	/// <summary>
	/// A null entry is empty space. Only GetCellBelow and the direction checks test bounds; the
	/// other accessors index directly and throw for a position outside the grid.
	/// </summary>
	private Cell[,,] cell;
	private GameObject[] decoration;
	/// <summary>
	/// Scratch coordinates shared by every method and overwritten on each call; they carry no state
	/// between calls.
	/// </summary>
	private int x;
	private int y;
	private int z;
	private Cell plantsportedCell;

	public Stage () {
		// The grid size comes from the bounds of the stage selected when the Stage is constructed.
		// A later change of stage index is not reflected in the grid size. Bounds of (5, 3, 4)
		// give valid indices x 0 to 4, y 0 to 2 and z 0 to 4... more exactly z 0 to 3.
		this.cell = new Cell[Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x), Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].y), Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z)];
	}

	public void CreateStage () {
		// Each tagged object is placed at its rounded world position, so an object at (2.0, 0.9,
		// 3.1) lands in cell[2, 1, 3]. An object outside the bounds throws. The tags are processed
		// wood, metal, garlic, Vampirethorn, then Coconacannon, so a later tag overwrites an
		// earlier one at the same index.
		GameObject[] block = GameObject.FindGameObjectsWithTag("WoodBlock");
		foreach (GameObject temp in block) {
			x = Mathf.RoundToInt(temp.transform.position.x);
			y = Mathf.RoundToInt(temp.transform.position.y);
			z = Mathf.RoundToInt(temp.transform.position.z);
			cell[x, y, z] = new Cell(BlockType.WOOD);
			cell[x, y, z].SetTransform(temp.transform);
			cell[x, y, z].SetSteppable(true);
		}
		
		block = GameObject.FindGameObjectsWithTag("MetalBlock");
		foreach (GameObject temp in block) {
			x = Mathf.RoundToInt(temp.transform.position.x);
			y = Mathf.RoundToInt(temp.transform.position.y);
			z = Mathf.RoundToInt(temp.transform.position.z);
			cell[x, y, z] = new Cell(BlockType.METAL);
			cell[x, y, z].SetTransform(temp.transform);
			cell[x, y, z].SetSteppable(true);
		}
		
		block = GameObject.FindGameObjectsWithTag("GarlicBlock");
		foreach (GameObject temp in block) {
			x = Mathf.RoundToInt(temp.transform.position.x);
			y = Mathf.RoundToInt(temp.transform.position.y);
			z = Mathf.RoundToInt(temp.transform.position.z);
			cell[x, y, z] = new Cell(BlockType.GARLIC);
			cell[x, y, z].SetTransform(temp.transform);
			cell[x, y, z].SetSteppable(true);
		}
		
		// Both plant tags create PLANT cells that are not steppable, so the move checks treat them
		// as obstacles rather than ground.
		block = GameObject.FindGameObjectsWithTag("Vampirethorn");
		foreach (GameObject temp in block) {
			x = Mathf.RoundToInt(temp.transform.position.x);
			y = Mathf.RoundToInt(temp.transform.position.y);
			z = Mathf.RoundToInt(temp.transform.position.z);
			cell[x, y, z] = new Cell(BlockType.PLANT);
			cell[x, y, z].SetTransform(temp.transform);
			cell[x, y, z].SetSteppable(false);
		}
		
		block = GameObject.FindGameObjectsWithTag("Coconacannon");
		foreach (GameObject temp in block) {
			x = Mathf.RoundToInt(temp.transform.position.x);
			y = Mathf.RoundToInt(temp.transform.position.y);
			z = Mathf.RoundToInt(temp.transform.position.z);
			cell[x, y, z] = new Cell(BlockType.PLANT);
			cell[x, y, z].SetTransform(temp.transform);
			cell[x, y, z].SetSteppable(false);
		}
		
		// The decorations are ordered along the current stage's shattering axis by
		// StageDecorationComparer, and GetDecoration hands them back in that order.
		decoration = GameObject.FindGameObjectsWithTag("StageDecoration");
		System.Array.Sort(decoration, new StageDecorationComparer());

		// The help marker goes on the cell at the help show position. That position must hold a
		// block after the steps above, or the call throws on a null cell.
		if (StageSetting.Instance.helpData[PlayerState.Instance.indexStage] != null) {
			x = Mathf.RoundToInt(StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetShowPosition().x);
			y = Mathf.RoundToInt(StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetShowPosition().y);
			z = Mathf.RoundToInt(StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetShowPosition().z);
			cell[x, y, z].SetHelpHere();
		}
	}

	/// <summary>
	/// Returns null for empty space. The position is rounded and not bounds-checked.
	/// </summary>
	public Cell GetCell (Vector3 position) {
		x = Mathf.RoundToInt(position.x);
		y = Mathf.RoundToInt(position.y);
		z = Mathf.RoundToInt(position.z);
		return cell[x, y, z];
	}
	
	/// <summary>
	/// Returns null both when the position is on the bottom layer and when the space below is
	/// empty, so callers cannot tell these two cases apart.
	/// </summary>
	public Cell GetCellBelow (Vector3 position) {
		x = Mathf.RoundToInt(position.x);
		y = Mathf.RoundToInt(position.y);
		z = Mathf.RoundToInt(position.z);
		if (y - 1 < 0) {
			return null;
		}
		else {
			return cell[x, y - 1, z];
		}
	}

	public void SetCellNull (Vector3 position) {
		x = Mathf.RoundToInt(position.x);
		y = Mathf.RoundToInt(position.y);
		z = Mathf.RoundToInt(position.z);
		cell[x, y, z] = null;
	}
	
	/// <summary>
	/// The new PLANT cell has no Transform, so calling IsSameCell with it throws until SetTransform
	/// is called on it.
	/// </summary>
	public void SetCellNewPlantsportationTarget (Vector3 position) {
		x = Mathf.RoundToInt(position.x);
		y = Mathf.RoundToInt(position.y);
		z = Mathf.RoundToInt(position.z);
		cell[x, y, z] = new Cell(BlockType.PLANT);
		cell[x, y, z].SetSteppable(false);
	}

	/// <summary>
	/// Copies the reference at position2 into position1. The destination is the first argument.
	/// Position2 still holds the same Cell afterwards, so a move also needs SetCellNull on
	/// position2, or one Cell ends up at two indices.
	/// </summary>
	public void MoveCell (Vector3 position1, Vector3 position2) {
		cell[Mathf.RoundToInt(position1.x), Mathf.RoundToInt(position1.y), Mathf.RoundToInt(position1.z)] = cell[Mathf.RoundToInt(position2.x), Mathf.RoundToInt(position2.y), Mathf.RoundToInt(position2.z)];
	}
	
	public GameObject[] GetDecoration () {
		return decoration;
	}
		
	/// <summary>
	/// A run stays on the same level. It is valid when the neighbouring space is empty and the
	/// block below it exists, is not falling and is steppable. It is also valid when the
	/// neighbouring space holds a cell flagged IsVampirethornDownward. For example, a hero at (1,
	/// 1, 1) facing NORTH needs cell[1, 1, 2] empty and cell[1, 0, 2] standable.
	/// </summary>
	public bool IsValidRun (Vector3 heroPosition, Direction direction) {
		x = Mathf.RoundToInt(heroPosition.x);
		y = Mathf.RoundToInt(heroPosition.y);
		z = Mathf.RoundToInt(heroPosition.z);

		// Walk To Edge
		if (y - 1 < 0) {
			return false;
		}

		if (direction == Direction.NORTH) { // North Direction
			if (z + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z)) {
				return false;
			}
			if ((cell[x, y, z + 1] == null && cell[x, y - 1, z + 1] != null && !cell[x, y - 1, z + 1].IsFall() && cell[x, y - 1, z + 1].IsSteppable()) || (cell[x, y, z + 1] != null && cell[x, y, z + 1].IsVampirethornDownward())) {
				return true;
			}
		}
		else if (direction == Direction.EAST) { // East Direction
			if (x + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x)) {
				return false;
			}
			if ((cell[x + 1, y, z] == null && cell[x + 1, y - 1, z] != null && !cell[x + 1, y - 1, z].IsFall() && cell[x + 1, y - 1, z].IsSteppable()) || (cell[x + 1, y, z] != null && cell[x + 1, y, z].IsVampirethornDownward())) {
				return true;
			}
		}
		else if (direction == Direction.SOUTH) { // South Direction
			if (z - 1 < 0) {
				return false;
			}
			if ((cell[x, y, z - 1] == null && cell[x, y - 1, z - 1] != null && !cell[x, y - 1, z - 1].IsFall() && cell[x, y - 1, z - 1].IsSteppable()) || (cell[x, y, z - 1] != null && cell[x, y, z - 1].IsVampirethornDownward())) {
				return true;
			}
		}
		else if (direction == Direction.WEST) { // West Direction
			if (x - 1 < 0) {
				return false;
			}
			if ((cell[x - 1, y, z] == null && cell[x - 1, y - 1, z] != null && !cell[x - 1, y - 1, z].IsFall() && cell[x - 1, y - 1, z].IsSteppable()) || (cell[x - 1, y, z] != null && cell[x - 1, y, z].IsVampirethornDownward())) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Needs the checked space to be empty, with a steppable, non-falling block below and any block
	/// directly above. The hero's own column is checked first and returns true whatever the
	/// direction. A neighbouring column is checked only when the own column fails.
	/// </summary>
	public bool IsValidBow (Vector3 heroPosition, Direction direction) {
		x = Mathf.RoundToInt(heroPosition.x);
		y = Mathf.RoundToInt(heroPosition.y);
		z = Mathf.RoundToInt(heroPosition.z);

		// Walk To Edge
		if (y - 1 < 0 || y + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].y)) {
			return false;
		}

		if (cell[x, y, z] == null && cell[x, y - 1, z] != null && cell[x, y + 1, z] != null && !cell[x, y - 1, z].IsFall() && cell[x, y - 1, z].IsSteppable()) { // Center Position
			return true;
		}
		else if (direction == Direction.NORTH) { // North Direction
			if (z + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z)) {
				return false;
			}
			if (cell[x, y, z + 1] == null && cell[x, y - 1, z + 1] != null && cell[x, y + 1, z + 1] != null && !cell[x, y - 1, z + 1].IsFall() && cell[x, y - 1, z + 1].IsSteppable()) {
				return true;
			}
		}
		else if (direction == Direction.EAST) { // East Direction
			if (x + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x)) {
				return false;
			}
			if (cell[x + 1, y, z] == null && cell[x + 1, y - 1, z] != null && cell[x + 1, y + 1, z] != null && !cell[x + 1, y - 1, z].IsFall() && cell[x + 1, y - 1, z].IsSteppable()) {
				return true;
			}
		}
		else if (direction == Direction.SOUTH) { // South Direction
			if (z - 1 < 0) {
				return false;
			}
			if (cell[x, y, z - 1] == null && cell[x, y - 1, z - 1] != null && cell[x, y + 1, z - 1] != null && !cell[x, y - 1, z - 1].IsFall() && cell[x, y - 1, z - 1].IsSteppable()) {
				return true;
			}
		}
		else if (direction == Direction.WEST) { // West Direction
			if (x - 1 < 0) {
				return false;
			}
			if (cell[x - 1, y, z] == null && cell[x - 1, y - 1, z] != null && cell[x - 1, y + 1, z] != null && !cell[x - 1, y - 1, z].IsFall() && cell[x - 1, y - 1, z].IsSteppable()) {
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// A climb goes one level up. The space above the hero must be in bounds and empty. Then the
	/// neighbouring space one level up must be empty, with a steppable, non-falling block at the
	/// hero's level under it. The alternative is that the neighbouring space one level up holds a
	/// cell flagged IsVampirethornDownward.
	/// </summary>
	public bool IsValidClimb (Vector3 heroPosition, Direction direction) {
		x = Mathf.RoundToInt(heroPosition.x);
		y = Mathf.RoundToInt(heroPosition.y);
		z = Mathf.RoundToInt(heroPosition.z);

		// Walk To Edge
		if (y + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].y) || cell[x, y + 1, z] != null) {
			return false;
		}
	
		if (direction == Direction.NORTH) { // North Direction
			if (z + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z)) {
				return false;
			}
			if ((cell[x, y + 1, z + 1] == null && cell[x, y, z + 1] != null && !cell[x, y, z + 1].IsFall() && cell[x, y, z + 1].IsSteppable()) || (cell[x, y + 1, z + 1] != null && cell[x, y + 1, z + 1].IsVampirethornDownward())) {
				return true;
			}
		}
		else if (direction == Direction.EAST) { // East Direction
			if (x + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x)) {
				return false;
			}
			if ((cell[x + 1, y + 1, z] == null && cell[x + 1, y, z] != null && !cell[x + 1, y, z].IsFall() && cell[x + 1, y, z].IsSteppable()) || (cell[x + 1, y + 1, z] != null && cell[x + 1, y + 1, z].IsVampirethornDownward())) {
				return true;
			}
		}
		else if (direction == Direction.SOUTH) { // South Direction
			if (z - 1 < 0) {
				return false;
			}
			if ((cell[x, y + 1, z - 1] == null && cell[x, y, z - 1] != null && !cell[x, y, z - 1].IsFall() && cell[x, y, z - 1].IsSteppable()) || (cell[x, y + 1, z - 1] != null && cell[x, y + 1, z - 1].IsVampirethornDownward())) {
				return true;
			}
		}
		else if (direction == Direction.WEST) { // West Direction
			if (x - 1 < 0) {
				return false;
			}
			if ((cell[x - 1, y + 1, z] == null && cell[x - 1, y, z] != null && !cell[x - 1, y, z].IsFall() && cell[x - 1, y, z].IsSteppable()) || (cell[x - 1, y + 1, z] != null && cell[x - 1, y + 1, z].IsVampirethornDownward())) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// A drop goes two levels down. The neighbouring spaces at the hero's level and one below must
	/// both be empty, and the block two below must be steppable and not falling. The alternative is
	/// that the neighbouring space one level below holds a cell flagged IsVampirethornDownward. For
	/// example, a hero at (1, 2, 1) facing EAST needs cell[2, 2, 1] and cell[2, 1, 1] empty and
	/// cell[2, 0, 1] standable.
	/// </summary>
	public bool IsValidDrop (Vector3 heroPosition, Direction direction) {
		x = Mathf.RoundToInt(heroPosition.x);
		y = Mathf.RoundToInt(heroPosition.y);
		z = Mathf.RoundToInt(heroPosition.z);

		// Walk To Edge
		if (y - 2 < 0) {
			return false;
		}

		if (direction == Direction.NORTH) { // North Direction
			if (z + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z)) {
				return false;
			}
			if ((cell[x, y, z + 1] == null && cell[x, y - 1, z + 1] == null && cell[x, y - 2, z + 1] != null && !cell[x, y - 2, z + 1].IsFall() && cell[x, y - 2, z + 1].IsSteppable()) || (cell[x, y - 1, z + 1] != null && cell[x, y - 1, z + 1].IsVampirethornDownward())) {
				return true;
			}
		}
		else if (direction == Direction.EAST) { // East Direction
			if (x + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x)) {
				return false;
			}
			if ((cell[x + 1, y, z] == null && cell[x + 1, y - 1, z] == null && cell[x + 1, y - 2, z] != null && !cell[x + 1, y - 2, z].IsFall() && cell[x + 1, y - 2, z].IsSteppable()) || (cell[x + 1, y - 1, z] != null && cell[x + 1, y - 1, z].IsVampirethornDownward())) {
				return true;
			}
		}
		else if (direction == Direction.SOUTH) { // South Direction
			if (z - 1 < 0) {
				return false;
			}
			if ((cell[x, y, z - 1] == null && cell[x, y - 1, z - 1] == null && cell[x, y - 2, z - 1] != null && !cell[x, y - 2, z - 1].IsFall() && cell[x, y - 2, z - 1].IsSteppable()) || (cell[x, y - 1, z - 1] != null && cell[x, y - 1, z - 1].IsVampirethornDownward())) {
				return true;
			}
		}
		else if (direction == Direction.WEST) { // West Direction
			if (x - 1 < 0) {
				return false;
			}
			if ((cell[x - 1, y, z] == null && cell[x - 1, y - 1, z] == null && cell[x - 1, y - 2, z] != null && !cell[x - 1, y - 2, z].IsFall() && cell[x - 1, y - 2, z].IsSteppable()) || (cell[x - 1, y - 1, z] != null && cell[x - 1, y - 1, z].IsVampirethornDownward())) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Tries run, then climb, then drop, and stops at the first that succeeds. Each check rewrites
	/// the shared x, y, z fields.
	/// </summary>
	public bool IsValidMove (Vector3 heroPosition, Direction direction) {
		if (IsValidRun(heroPosition, direction) || IsValidClimb(heroPosition, direction) || IsValidDrop(heroPosition, direction)) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The target must be the empty neighbouring space at the hero's level. The check fails if the
	/// cell under the hero or the cell under that space is flagged IsGateniaHere. Nothing here
	/// requires a block under the target.
	/// </summary>
	public bool IsValidPlantsportationTarget (Vector3 heroPosition, Direction direction) {
		x = Mathf.RoundToInt(heroPosition.x);
		y = Mathf.RoundToInt(heroPosition.y);
		z = Mathf.RoundToInt(heroPosition.z);
		
		// Walk To Edge and Gatenia Block
		if (y - 1 < 0 || (cell[x, y - 1, z] != null && cell[x, y - 1, z].IsGateniaHere())) {
			return false;
		}
		
		if (direction == Direction.NORTH) { // North Direction
			if (z + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z) || (cell[x, y - 1, z + 1] != null && cell[x, y - 1, z + 1].IsGateniaHere())) {
				return false;
			}
			if (cell[x, y, z + 1] == null) {
				return true;
			}
		}
		else if (direction == Direction.EAST) { // East Direction
			if (x + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x) || (cell[x + 1, y - 1, z] != null && cell[x + 1, y - 1, z].IsGateniaHere())) {
				return false;
			}
			if (cell[x + 1, y, z] == null) {
				return true;
			}
		}
		else if (direction == Direction.SOUTH) { // South Direction
			if (z - 1 < 0 || (cell[x, y - 1, z - 1] != null && cell[x, y - 1, z - 1].IsGateniaHere())) {
				return false;
			}
			if (cell[x, y, z - 1] == null) {
				return true;
			}
		}
		else if (direction == Direction.WEST) { // West Direction
			if (x - 1 < 0 || (cell[x - 1, y - 1, z] != null && cell[x - 1, y - 1, z].IsGateniaHere())) {
				return false;
			}
			if (cell[x - 1, y, z] == null) {
				return true;
			}
		}

		return false;
	}
	
	/// <summary>
	/// True only when the neighbouring cell at the hero's level exists, is not falling, and is WOOD
	/// or GARLIC. Returns false for empty, falling, METAL or PLANT cells, and for directions
	/// outside the grid.
	/// </summary>
	public bool IsValidPlantsportationSource (Vector3 heroPosition, Direction direction) {
		x = Mathf.RoundToInt(heroPosition.x);
		y = Mathf.RoundToInt(heroPosition.y);
		z = Mathf.RoundToInt(heroPosition.z);
		
		if (direction == Direction.NORTH) { // North Direction
			if (z + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z)) {
				return false;
			}
			if (cell[x, y, z + 1] != null && !cell[x, y, z + 1].IsFall()) {
				return IsWoodBlock(x, y, z + 1) || IsGarlicBlock(x, y, z + 1);
			}
		}
		else if (direction == Direction.EAST) { // East Direction
			if (x + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x)) {
				return false;
			}
			if (cell[x + 1, y, z] != null && !cell[x + 1, y, z].IsFall()) {
				return IsWoodBlock(x + 1, y, z) || IsGarlicBlock(x + 1, y, z);
			}
		}
		else if (direction == Direction.SOUTH) { // South Direction
			if (z - 1 < 0) {
				return false;
			}
			if (cell[x, y, z - 1] != null && !cell[x, y, z - 1].IsFall()) {
				return IsWoodBlock(x, y, z - 1) || IsGarlicBlock(x, y, z - 1);
			}
		}
		else if (direction == Direction.WEST) { // West Direction
			if (x - 1 < 0) {
				return false;
			}
			if (cell[x - 1, y, z] != null && !cell[x - 1, y, z].IsFall()) {
				return IsWoodBlock(x - 1, y, z) || IsGarlicBlock(x - 1, y, z);
			}
		}

		return false;
	}
	
	/// <summary>
	/// Mirrors IsValidPlantsportationSource but returns true only for a non-falling METAL
	/// neighbour. Both checks return false for an empty neighbour, so a caller can tell "no block",
	/// "movable block" and "metal block" apart.
	/// </summary>
	public bool IsInvalidPlantsportationSource (Vector3 heroPosition, Direction direction) {
		x = Mathf.RoundToInt(heroPosition.x);
		y = Mathf.RoundToInt(heroPosition.y);
		z = Mathf.RoundToInt(heroPosition.z);
		
		if (direction == Direction.NORTH) { // North Direction
			if (z + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z)) {
				return false;
			}
			if (cell[x, y, z + 1] != null && !cell[x, y, z + 1].IsFall()) {
				return IsMetalBlock(x, y, z + 1);
			}
		}
		else if (direction == Direction.EAST) { // East Direction
			if (x + 1 >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x)) {
				return false;
			}
			if (cell[x + 1, y, z] != null && !cell[x + 1, y, z].IsFall()) {
				return IsMetalBlock(x + 1, y, z);
			}
		}
		else if (direction == Direction.SOUTH) { // South Direction
			if (z - 1 < 0) {
				return false;
			}
			if (cell[x, y, z - 1] != null && !cell[x, y, z - 1].IsFall()) {
				return IsMetalBlock(x, y, z - 1);
			}
		}
		else if (direction == Direction.WEST) { // West Direction
			if (x - 1 < 0) {
				return false;
			}
			if (cell[x - 1, y, z] != null && !cell[x - 1, y, z].IsFall()) {
				return IsMetalBlock(x - 1, y, z);
			}
		}

		return false;
	}
	
	/// <summary>
	/// These helpers dereference the cell without a null check, so callers must first confirm the
	/// cell exists, as both source checks do.
	/// </summary>
	private bool IsWoodBlock (int x, int y, int z) {
		return cell[x, y, z].GetBlockType() == BlockType.WOOD;
	}

	private bool IsMetalBlock (int x, int y, int z) {
		return cell[x, y, z].GetBlockType() == BlockType.METAL;
	}

	private bool IsGarlicBlock (int x, int y, int z) {
		return cell[x, y, z].GetBlockType() == BlockType.GARLIC;
	}
	
	/// <summary>
	/// Orders decorations ascending by local position on the current stage's shattering axis. Any
	/// axis value other than X_AXIS or Y_AXIS sorts by z. Elements are cast to GameObject, so the
	/// array must hold only GameObjects.
	/// </summary>
	class StageDecorationComparer : IComparer {
		public StageDecorationComparer () {
		}
		
		public int Compare (System.Object a, System.Object b) {
			if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.X_AXIS) {
				return ((GameObject)a).transform.localPosition.x.CompareTo(((GameObject)b).transform.localPosition.x);
			}
			else if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.Y_AXIS) {
				return ((GameObject)a).transform.localPosition.y.CompareTo(((GameObject)b).transform.localPosition.y);
			}
			else {
				return ((GameObject)a).transform.localPosition.z.CompareTo(((GameObject)b).transform.localPosition.z);
			}
		}
	}
}
