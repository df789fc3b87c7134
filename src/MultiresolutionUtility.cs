using UnityEngine;

/// <summary>
/// Places and sizes objects parented to a camera from fractions of the screen, so the layout is the
/// same at any resolution. The interface cameras are orthographic with a size of half the screen
/// height, so one unit is one pixel and a fraction of the screen is that fraction of Screen.width or
/// Screen.height; no design resolution enters. Planes are 1 unit square and turned a quarter on z
/// (Euler(180, 0, 90) and the like), so their localScale.x runs along the screen's height and
/// localScale.y along its width.
/// </summary>
public class MultiresolutionUtility {

	public enum ScreenReference {
		WIDTH,
		HEIGHT
	}

	// Up to 4:3 the field of view is the maximum; wider screens narrow it so they see as much
	// across as a 4:3 screen does, and no more.
	private const float REFERENCE_ASPECT = 4f / 3f;

	/// <summary>
	/// The local position, under camera, of the viewport point (0..1 from the bottom left) at depth.
	/// </summary>
	public static Vector3 CalculatePosition(float depth, Vector2 viewportPosition, Camera camera) {
		Vector2 halfView = CalculateHalfView(depth, camera);
		return new Vector3((viewportPosition.x * 2f - 1f) * halfView.x, (viewportPosition.y * 2f - 1f) * halfView.y, depth);
	}

	/// <summary>
	/// The scale that makes a plane at depth fill the camera's view.
	/// </summary>
	public static Vector3 CalculateScaleFullStretch(float depth, Camera camera) {
		Vector2 halfView = CalculateHalfView(depth, camera);
		return new Vector3(halfView.y * 2f, halfView.x * 2f, 1f);
	}

	/// <summary>
	/// x and y are fractions of the same screen side; z is kept as given (1, or 0 to flatten).
	/// </summary>
	public static Vector3 CalculateScaleOneScreenReference(ScreenReference screenReference, float x, float y, float z = 1f) {
		float size = GetScreenSize(screenReference);
		return new Vector3(x * size, y * size, z);
	}

	/// <summary>
	/// As CalculateScaleOneScreenReference, but z scales too, so a 3D model keeps its proportions.
	/// </summary>
	public static Vector3 CalculateScaleOneScreenReferenceDepthIncluded(ScreenReference screenReference, float x, float y, float z) {
		return new Vector3(x, y, z) * GetScreenSize(screenReference);
	}

	/// <summary>
	/// x is a fraction of the screen height and y of its width, for a plane turned a quarter on z;
	/// (1.01, 0.51) is a full-height, half-width layer.
	/// </summary>
	public static Vector3 CalculateScaleBothScreenReference(float x, float y, float z = 1f) {
		return new Vector3(x * Screen.height, y * Screen.width, z);
	}

	/// <summary>
	/// The vertical field of view that keeps the horizontal view of maxFieldOfView on a 4:3
	/// screen; never above maxFieldOfView.
	/// </summary>
	public static float CalculateFieldOfView(float maxFieldOfView, Camera camera) {
		float fieldOfView = 2f * Mathf.Atan2(Mathf.Tan(maxFieldOfView * 0.5f * Mathf.Deg2Rad) * REFERENCE_ASPECT, camera.aspect) * Mathf.Rad2Deg;
		return Mathf.Min(fieldOfView, maxFieldOfView);
	}

	// Half the width and half the height of what the camera sees at depth, in its local units.
	private static Vector2 CalculateHalfView(float depth, Camera camera) {
		float halfHeight = camera.orthographic ? camera.orthographicSize : depth * Mathf.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad);
		return new Vector2(halfHeight * camera.aspect, halfHeight);
	}

	private static float GetScreenSize(ScreenReference screenReference) {
		return screenReference == ScreenReference.WIDTH ? Screen.width : Screen.height;
	}
}
