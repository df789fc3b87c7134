using UnityEngine;

public class MathHelper {

	/// <summary>
	/// Whether two grid positions name the same cell; small float errors in either are ignored.
	/// </summary>
	public static bool IsVectorEquals(Vector3 a, Vector3 b) {
		return Mathf.RoundToInt(a.x) == Mathf.RoundToInt(b.x) && Mathf.RoundToInt(a.y) == Mathf.RoundToInt(b.y) && Mathf.RoundToInt(a.z) == Mathf.RoundToInt(b.z);
	}
}
