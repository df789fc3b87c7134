using UnityEngine;

/// <summary>
/// Easing from start to end: t runs from 0, which gives start, to 1, which gives end.
/// </summary>
public class Mathfx {

	// How far EaseOutBack overshoots the end (about 10 %) before it settles.
	private const float BACK_OVERSHOOT = 1.70158f;

	public static float Linear(float start, float end, float t) {
		return start + (end - start) * t;
	}

	public static float EaseInQuad(float start, float end, float t) {
		return start + (end - start) * t * t;
	}

	public static float EaseInCubic(float start, float end, float t) {
		return start + (end - start) * t * t * t;
	}

	public static float EaseOutCubic(float start, float end, float t) {
		t -= 1f;
		return start + (end - start) * (t * t * t + 1f);
	}

	public static float EaseInOutQuad(float start, float end, float t) {
		if (t < 0.5f) {
			return start + (end - start) * 2f * t * t;
		}
		t -= 1f;
		return start + (end - start) * (1f - 2f * t * t);
	}

	public static float EaseInOutCubic(float start, float end, float t) {
		if (t < 0.5f) {
			return start + (end - start) * 4f * t * t * t;
		}
		t -= 1f;
		return start + (end - start) * (4f * t * t * t + 1f);
	}

	public static float EaseOutBack(float start, float end, float t) {
		t -= 1f;
		return start + (end - start) * (t * t * ((BACK_OVERSHOOT + 1f) * t + BACK_OVERSHOOT) + 1f);
	}

	public static float EaseOutSine(float start, float end, float t) {
		return start + (end - start) * Mathf.Sin(t * Mathf.PI * 0.5f);
	}
}
