using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps at most three snapshots, oldest dropped first. CreateManager must be called before any
/// other method.
/// </summary>
public class UndoManager {
	
	// Data.
	private List<UndoData> undoData;
	private bool isAlphaUndoButtonEnable;

	// Create "UndoManager".
	public void CreateManager () {
		undoData = new List<UndoData> ();
	}

	// Query element in "undoData" and return true if any elements exists.
	public bool IsEnableUndo () {
		return undoData.Count > 0;
	}

	// Query "undoData" and return if the undo data is empty.
	public bool IsUndoDataEmpty () {
		return undoData.Count == 0;
	}

	// Set "isAlphaUndoButtonEnable" to enable/disable alpha undo button.
	public void SetAlphaUndoButtonEnable (bool isAlphaUndoButtonEnable) {
		this.isAlphaUndoButtonEnable = isAlphaUndoButtonEnable;
	}

	// Add save state to "undoData".
	public void AddUndoData (Vector3 heroPosition, Direction heroDirection, Vector3 plantsportationTargetPosition, Vector3 plantsportationSourcePosition) {
		// At three entries the oldest is removed, so only the last three moves can be undone.
		if (undoData.Count >= 3) {
			undoData.RemoveAt (0);
		}
		undoData.Add (new UndoData (heroPosition, heroDirection, plantsportationTargetPosition, plantsportationSourcePosition));
	}

	// Getter last "UndoData".
	public UndoData GetLastUndoData () {
		// Throws on empty history; check IsEnableUndo first.
		return undoData [undoData.Count - 1];
	}

	// Remove last undo datas from "undoData".
	public void RemoveLastUndoData () {
		// Same precondition as GetLastUndoData: the list must not be empty.
		undoData.RemoveAt (undoData.Count - 1);
	}
}
