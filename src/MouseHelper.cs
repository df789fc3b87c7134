using UnityEngine;

/// <summary>
/// Tells whether the pointer moved since the previous frame, so hover can follow the mouse only
/// while it is being moved and keys keep the highlight otherwise.
/// </summary>
public class MouseHelper : MonoBehaviour {

	private static MouseHelper instance;

	// Where the pointer was at the end of the previous frame.
	private Vector3 previousMousePosition;

	public static MouseHelper Instance {
		get {
			if (instance == null) {
				instance = new GameObject ("MouseHelper").AddComponent<MouseHelper> ();
			}
			return instance;
		}
	}

	public void Awake () {
		DontDestroyOnLoad (this);
		previousMousePosition = Input.mousePosition;
	}

	public void LateUpdate () {
		previousMousePosition = Input.mousePosition;
	}

	public bool IsMouseMove () {
		return Input.mousePosition != previousMousePosition;
	}
}
