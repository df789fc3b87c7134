/*
 * Holds one undo snapshot: the hero's position and facing plus the plantsportation target and
 * source positions. The constructor sets all four values, and the getters only read them.
 * UndoManager keeps at most three snapshots and hands back the newest.
 */
using UnityEngine;

public class UndoData {

	// Variables.
	private Vector3 heroPosition;
	private Direction heroDirection;
	private Vector3 plantsportationTargetPosition;
	private Vector3 plantsportationSourcePosition;

	// Constructor.
	public UndoData (Vector3 heroPosition, Direction heroDirection, Vector3 plantsportationTargetPosition, Vector3 plantsportationSourcePosition) {
		this.heroPosition = heroPosition;
		this.heroDirection = heroDirection;
		this.plantsportationTargetPosition = plantsportationTargetPosition;
		this.plantsportationSourcePosition = plantsportationSourcePosition;
	}

	// Getter.
	public Vector3 GetHeroPosition () {
		return heroPosition;
	}

	// Getter.
	public Direction GetHeroDirection () {
		return heroDirection;
	}

	// Getter.
	public Vector3 GetPlantsportationTargetPosition () {
		return plantsportationTargetPosition;
	}

	// Getter.
	public Vector3 GetPlantsportationSourcePosition () {
		return plantsportationSourcePosition;
	}
}
