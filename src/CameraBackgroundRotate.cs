/*
 * Copies the chosen gameplay camera's local rotation onto this background camera every LateUpdate,
 * so the background turns with the view. Awake picks the main camera in single-player and online
 * modes, or the object tagged CameraBackgroundOther in local mode.
 */
using UnityEngine;

public class CameraBackgroundRotate : MonoBehaviour {

	private Transform cameraTransform;
    private Transform cameraGameplayTransform;
	
	public void Awake() {
        cameraTransform = transform;
        if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
            cameraGameplayTransform = Camera.main.transform;
        }
        else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
            cameraGameplayTransform = GameObject.FindGameObjectWithTag("CameraBackgroundOther").transform;
        }
	}
	
	public void LateUpdate() {
        cameraTransform.localRotation = cameraGameplayTransform.localRotation;
	}
}
