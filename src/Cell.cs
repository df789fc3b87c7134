/*
 * Stores the state of one grid position: its block type, the scene Transform it came from, and a
 * set of boolean flags that other code sets and reads through paired setter and getter methods.
 * The constructor sets only the block type, so every flag starts false and the Transform stays
 * null until SetTransform is called. IsSameCell compares two cells by their rounded local
 * positions, so it needs both Transforms set first.
 */
using UnityEngine;

public class Cell {
	/// <summary>
	/// Null for any cell never passed to SetTransform; IsSameCell dereferences it on both sides and
	/// throws in that case.
	/// </summary>
	private Transform transform;
	private BlockType blockType;
	private bool isHeroAutoStartHere;
	private bool isSteppable;
	private bool isHeroAbove;
	private bool isHelpHere;
	private bool isShake;
	private bool isFall;
	private bool isPlantsportationTargetHere;
	private bool isPlantsportationSourceHere;
	private bool isSunsphereAbove;
	private bool isFlamapleInactive;
	private bool isAlmightreeSeedlingNext;
	private bool isGateniaHere;
	private bool isDandelishockActive;
	private bool isVampirethornDownward;
	private bool isCoconabulletAbove;

	/// <summary>
	/// The block type is fixed here and has no setter, so changing a position's type means putting
	/// a new Cell into the grid.
	/// </summary>
	public Cell (BlockType blockType) {
		this.blockType = blockType;
	}

	public void SetTransform (Transform transform) {
		this.transform = transform;
	}

	public Transform GetTransform () {
		return transform;
	}

	public BlockType GetBlockType () {
		return blockType;
	}

	public void SetHeroAutoStartHere (bool isHeroAutoStartHere) {
		this.isHeroAutoStartHere = isHeroAutoStartHere;
	}

	public bool IsHeroAutoStartHere () {
		return isHeroAutoStartHere;
	}

	public void SetSteppable (bool isSteppable) {
		this.isSteppable = isSteppable;
	}

	public bool IsSteppable () {
		return isSteppable;
	}

	public void SetHeroAbove (bool isHeroAbove) {
		this.isHeroAbove = isHeroAbove;
	}
	
	public bool IsHeroAbove () {
		return isHeroAbove;
	}

	/// <summary>
	/// One-way flag: there is no way to clear it, so once a cell is marked it stays marked for the
	/// cell's lifetime.
	/// </summary>
	public void SetHelpHere () {
		this.isHelpHere = true;
	}
	
	public bool IsHelpHere () {
		return isHelpHere;
	}

	public void SetShake (bool isShake) {
		this.isShake = isShake;
	}
	
	public bool IsShake () {
		return isShake;
	}

	public void SetFall (bool isFall) {
		this.isFall = isFall;
	}
	
	public bool IsFall () {
		return isFall;
	}
	
	public void SetPlantsportationTargetHere (bool isPlantsportationTargetHere) {
		this.isPlantsportationTargetHere = isPlantsportationTargetHere;
	}

	public bool IsPlantsportationTargetHere () {
		return isPlantsportationTargetHere;
	}
	
	public void SetPlantsportationSourceHere (bool isPlantsportationSourceHere) {
		this.isPlantsportationSourceHere = isPlantsportationSourceHere;
	}

	public bool IsPlantsportationSourceHere () {
		return isPlantsportationSourceHere;
	}
	
	public void SetSunsphereAbove (bool isSunsphereAbove) {
		this.isSunsphereAbove = isSunsphereAbove;
	}

	public bool IsSunsphereAbove () {
		return isSunsphereAbove;
	}

	public void SetAlmightreeSeedlingNext (bool isAlmightreeSeedlingNext) {
		this.isAlmightreeSeedlingNext = isAlmightreeSeedlingNext;
	}

	public bool IsAlmightreeSeedlingNext () {
		return isAlmightreeSeedlingNext;
	}
	
	public void SetGateniaHere (bool isGateniaHere) {
		this.isGateniaHere = isGateniaHere;
	}

	public bool IsGateniaHere () {
		return isGateniaHere;
	}

	public void SetDandelishockActive (bool isDandelishockActive) {
		this.isDandelishockActive = isDandelishockActive;
	}

	public bool IsDandelishockActive () {
		return isDandelishockActive;
	}
	
	public void SetVampirethornDownward (bool isVampirethornDownward) {
		this.isVampirethornDownward = isVampirethornDownward;
	}

	public bool IsVampirethornDownward () {
		return isVampirethornDownward;
	}
	
	public void SetCoconabulletAbove (bool isCoconabulletAbove) {
		this.isCoconabulletAbove = isCoconabulletAbove;
	}
	
	public bool IsCoconabulletAbove () {
		return isCoconabulletAbove;
	}

	/// <summary>
	/// Rounds each axis of both local positions to the nearest integer and needs all three to
	/// match, so small float drift is ignored: (2.4, 1.0, 3.0) and (1.6, 1.0, 3.0) both become (2,
	/// 1, 3) and count as the same cell. Mathf.RoundToInt sends exact halves to the even integer,
	/// so 2.5 becomes 2. A null argument, or a missing Transform on either cell, throws.
	/// </summary>
	public bool IsSameCell (Cell cell) {
		return Mathf.RoundToInt(transform.localPosition.x) == Mathf.RoundToInt(cell.GetTransform().localPosition.x) && Mathf.RoundToInt(transform.localPosition.y) == Mathf.RoundToInt(cell.GetTransform().localPosition.y) && Mathf.RoundToInt(transform.localPosition.z) == Mathf.RoundToInt(cell.GetTransform().localPosition.z);
	}
}
