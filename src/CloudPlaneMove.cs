using UnityEngine;

/// <summary>
/// Drifts a cloud plane sideways under its root, right or left, and brings it back in on the other
/// side once it has crossed.
/// </summary>
public class CloudPlaneMove : MonoBehaviour {

	private const float SPEED = 0.01f;
	private const float BOUND = 0.65f;

	private bool isRight;

	public void SetRightDirection(bool isRight) {
		this.isRight = isRight;
	}

	public void Update() {
		Vector3 position = transform.localPosition;
		position.x += (isRight ? SPEED : -SPEED) * Time.deltaTime;
		if (position.x > BOUND) {
			position.x = -BOUND;
		} else if (position.x < -BOUND) {
			position.x = BOUND;
		}
		transform.localPosition = position;
	}
}
