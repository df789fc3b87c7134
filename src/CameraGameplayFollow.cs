/*
 * Moves a gameplay camera each LateUpdate toward one hero's local position plus heroDistance, and
 * toward a target Euler rotation, using per-axis smooth damping. Other scripts change the target:
 * SubtleRotate tilts it 5 degrees away from the default captured in Start, and SetToVictoryCamera
 * swaps in the stage's victory angle with slower smoothing. The shake coroutines jitter the
 * transform on top of that follow. DownFallCamera drops the camera and then stops the follow for
 * good. Nothing moves until about 0.75 seconds of frame time have passed.
 */
using UnityEngine;
using System.Collections;

// This script implement the gameplay camera main behaviour.
public class CameraGameplayFollow : MonoBehaviour {
	
    /// <summary>
    /// Smooth times are roughly the seconds SmoothDamp takes to reach its target. Each victory
    /// value is four times its gameplay value, so the final framing moves more slowly.
    /// </summary>
    private const float GAMEPLAY_SMOOTH_TIME_POSITION               = 0.3f;
    private const float GAMEPLAY_SMOOTH_TIME_ROTATION               = 0.8f;
    private const float VICTORY_SMOOTH_TIME_POSITION                = 1.2f;
    private const float VICTORY_SMOOTH_TIME_ROTATION                = 3.2f;

    /// <summary>
    /// Shake values are the half-width of the random range on each axis, in local units for
    /// position and degrees for rotation. The finish shake is smaller and lasts twice as long.
    /// </summary>
    private const float SHATTER_SHAKE_START_CAMERA_DELTA_POSITION   = 0.04f;
    private const float SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION   = 0.6f;
    private const float SHATTER_SHAKE_START_CAMERA_DURATION         = 1.0f;
    private const float SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION  = 0.015f;
    private const float SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION  = 0.25f;
    private const float SHATTER_SHAKE_FINISH_CAMERA_DURATION        = 2.0f;

    private const float AUTO_START_HOLD_DURATION                    = 0.75f;
    
    private const float SUBTLE_ROTATE_ANGLE                         = 5.0f;
    
    private const float DOWN_CAMERA_HOLD_DURATION                   = 0.2f;
    private const float DOWN_CAMERA_DURATION                        = 0.5f;

    [HideInInspector]
    public Vector3 heroDistance;                    // Use as positional offset of the camera to the hero.
    private Transform cameraTransform;

    /// <summary>
    /// Index into GameplayState.Instance.heroTransform for the hero this camera follows; it stays 0
    /// when neither mode branch in Awake matches.
    /// </summary>
    private int playerIndex;
    /// <summary>
    /// Set once DownFallCamera completes. From then on LateUpdate leaves the transform alone, and
    /// nothing in this class clears it.
    /// </summary>
    private bool isCameraDownFall;

    /// <summary>
    /// The velocity fields carry SmoothDamp state between frames, one per axis for position and one
    /// per axis for rotation. The camera*Position and camera*Rotation fields only hold each frame's
    /// result.
    /// </summary>
    private float xCameraPosition;
    private float yCameraPosition;
    private float zCameraPosition;
    private float xVelocityPosition;
    private float yVelocityPosition;
    private float zVelocityPosition;
    private float xCameraRotation;
    private float yCameraRotation;
    private float zCameraRotation;
    private float xVelocityRotation;
    private float yVelocityRotation;
    private float zVelocityRotation;
    /// <summary>
    /// cameraDefaultRotation is the pose SubtleRotate offsets from; cameraTargetRotation is what
    /// LateUpdate eases toward.
    /// </summary>
    private Vector3 cameraDefaultRotation;
    private Vector3 cameraTargetRotation;
    private float smoothTimePosition;
    private float smoothTimeRotation;
    /// <summary>
    /// Accumulated frame time for the start-up hold in LateUpdate.
    /// </summary>
    private float currentTime;
	
    public void Awake() {
        cameraTransform = transform;
        // Starts with gameplay smoothing; SetToVictoryCamera later swaps these values.
        smoothTimePosition = GAMEPLAY_SMOOTH_TIME_POSITION;
        smoothTimeRotation = GAMEPLAY_SMOOTH_TIME_ROTATION;

        // Lock camera to correct player index.
        if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
            playerIndex = 0;
        }
        else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
            // In local split-screen, the parent's name from its seventh character onward must
            // parse as a 1-based player number. For example, a suffix of 2 gives playerIndex 1. A
            // suffix that is not numeric makes int.Parse throw.
            playerIndex = int.Parse(cameraTransform.parent.name.Substring(6))-1;
        }
    }

    public void Start() {
        // Captured in Start, after every Awake has run, so the rotation set in the scene becomes
        // the neutral pose.
        cameraDefaultRotation = cameraTransform.localRotation.eulerAngles;
        cameraTargetRotation = cameraDefaultRotation;
    }

    public void SetToVictoryCamera() {
        // Picks the victory rotation for the current stage; LateUpdate then eases toward it with
        // the slower victory times.
        cameraTargetRotation = StageSetting.Instance.cameraVictoryRotation[PlayerState.Instance.indexStage];
        smoothTimePosition = VICTORY_SMOOTH_TIME_POSITION;
        smoothTimeRotation = VICTORY_SMOOTH_TIME_ROTATION;
    }

    /// <summary>
    /// Each direction tilts 5 degrees from the default rather than from the current target, so
    /// repeated calls don't add up. North gives -5 on x, south +5 on x, east +5 on y and west -5 on
    /// y. Any other value keeps the previous target.
    /// </summary>
    public void SubtleRotate(Direction direction) {
        if (direction == Direction.NORTH) {
            cameraTargetRotation = cameraDefaultRotation + new Vector3(-SUBTLE_ROTATE_ANGLE , 0.0f, 0.0f);
        }
        else if (direction == Direction.EAST) {
            cameraTargetRotation = cameraDefaultRotation + new Vector3(0.0f , SUBTLE_ROTATE_ANGLE, 0.0f);
        }
        else if (direction == Direction.SOUTH) {
            cameraTargetRotation = cameraDefaultRotation + new Vector3(SUBTLE_ROTATE_ANGLE , 0.0f, 0.0f);
        }
        else if (direction == Direction.WEST) {
            cameraTargetRotation = cameraDefaultRotation + new Vector3(0.0f , -SUBTLE_ROTATE_ANGLE, 0.0f);
        }
    }

    public IEnumerator ShatterShakeStartCamera() {
        // Rotation jitter is centred on the rotation at the start of the shake. Position jitter is
        // centred on the current position, so offsets can build from step to step while
        // LateUpdate's damping pulls them back toward the hero.
        Vector3 currentRotation = cameraTransform.localRotation.eulerAngles;
        // i grows by frame time divided by the duration, so it reaches 1 after about one second of
        // frames. At 0.02 s per frame that is about 50 steps.
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / SHATTER_SHAKE_START_CAMERA_DURATION)) {
            // While the game is paused the coroutine only waits, so the shake neither advances nor
            // moves the camera.
            while (GameplayState.Instance.isGamePause) {
                yield return new WaitForSeconds(0.01f);
            }
            // Victory ends the shake early, leaving the transform to LateUpdate's victory easing.
            if (GameplayState.Instance.isGameVictory) {
                break;
            }
            cameraTransform.localPosition = new Vector3(Random.Range(cameraTransform.localPosition.x-SHATTER_SHAKE_START_CAMERA_DELTA_POSITION, cameraTransform.localPosition.x+SHATTER_SHAKE_START_CAMERA_DELTA_POSITION),
                                                        Random.Range(cameraTransform.localPosition.y-SHATTER_SHAKE_START_CAMERA_DELTA_POSITION, cameraTransform.localPosition.y+SHATTER_SHAKE_START_CAMERA_DELTA_POSITION),
                                                        Random.Range(cameraTransform.localPosition.z-SHATTER_SHAKE_START_CAMERA_DELTA_POSITION, cameraTransform.localPosition.z+SHATTER_SHAKE_START_CAMERA_DELTA_POSITION));
            cameraTransform.localRotation = Quaternion.Euler(Random.Range(currentRotation.x-SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION, currentRotation.x+SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION),
                                                             Random.Range(currentRotation.y-SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION, currentRotation.y+SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION),
                                                             Random.Range(currentRotation.z-SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION, currentRotation.z+SHATTER_SHAKE_START_CAMERA_DELTA_ROTATION));
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// Same steps as ShatterShakeStartCamera with smaller offsets and a two-second duration, about
    /// 100 steps at 0.02 s per frame.
    /// </summary>
    public IEnumerator ShatterShakeFinishCamera() {
        Vector3 currentRotation = cameraTransform.localRotation.eulerAngles;
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / SHATTER_SHAKE_FINISH_CAMERA_DURATION)) {
            while (GameplayState.Instance.isGamePause) {
                yield return new WaitForSeconds(0.01f);
            }
            if (GameplayState.Instance.isGameVictory) {
                break;
            }
            cameraTransform.localPosition = new Vector3(Random.Range(cameraTransform.localPosition.x-SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION, cameraTransform.localPosition.x+SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION),
                                                        Random.Range(cameraTransform.localPosition.y-SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION, cameraTransform.localPosition.y+SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION),
                                                        Random.Range(cameraTransform.localPosition.z-SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION, cameraTransform.localPosition.z+SHATTER_SHAKE_FINISH_CAMERA_DELTA_POSITION));
            cameraTransform.localRotation = Quaternion.Euler(Random.Range(currentRotation.x-SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION, currentRotation.x+SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION),
                                                             Random.Range(currentRotation.y-SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION, currentRotation.y+SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION),
                                                             Random.Range(currentRotation.z-SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION, currentRotation.z+SHATTER_SHAKE_FINISH_CAMERA_DELTA_ROTATION));
            yield return new WaitForSeconds(0.01f);
        }
    }

    public IEnumerator DownFallCamera() {
        // The drop target is 3 units below the height at the moment the coroutine starts, and the
        // drop itself begins after a 0.2 s hold.
        float sourceHeight = cameraTransform.localPosition.y;
        float targetHeight = sourceHeight - 3.0f;
        yield return new WaitForSeconds(DOWN_CAMERA_HOLD_DURATION);
        // Over about 0.5 s the height follows an ease-in quadratic curve from source to target,
        // while x and z are left as they are. LateUpdate still runs during the drop because the
        // flag is not yet set.
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / DOWN_CAMERA_DURATION)) {
            cameraTransform.localPosition = new Vector3(cameraTransform.localPosition.x,
                                                        Mathfx.EaseInQuad(sourceHeight, targetHeight, i),
                                                        cameraTransform.localPosition.z);
            yield return new WaitForSeconds(0.01f);
        }
        // The loop exits once i reaches 1, before any step lands exactly on the target, so the
        // final height is written here.
        cameraTransform.localPosition = new Vector3(cameraTransform.localPosition.x, targetHeight, cameraTransform.localPosition.z);
        // Setting the flag only after the drop freezes the camera where it landed.
        isCameraDownFall = true;
    }
	
	public void LateUpdate() {
        if (isCameraDownFall == true) {
            return;
        }

        // With <= the follow stays off until currentTime exceeds 0.75. At 0.02 s frames,
        // currentTime is 0.74 on the 38th call and becomes 0.76, so the first move happens on
        // about the 39th call.
        if (currentTime <= AUTO_START_HOLD_DURATION) {
            currentTime += Time.deltaTime;
            return;
        }    
        
        // Each axis is damped separately, with its own velocity, toward the hero's local position
        // plus heroDistance.
        xCameraPosition = Mathf.SmoothDamp(cameraTransform.localPosition.x, GameplayState.Instance.heroTransform[playerIndex].localPosition.x + heroDistance.x, ref xVelocityPosition, smoothTimePosition);
        yCameraPosition = Mathf.SmoothDamp(cameraTransform.localPosition.y, GameplayState.Instance.heroTransform[playerIndex].localPosition.y + heroDistance.y, ref yVelocityPosition, smoothTimePosition);
        zCameraPosition = Mathf.SmoothDamp(cameraTransform.localPosition.z, GameplayState.Instance.heroTransform[playerIndex].localPosition.z + heroDistance.z, ref zVelocityPosition, smoothTimePosition);

        // SmoothDampAngle takes the shorter way around, so going from 359 to 1 degree turns 2
        // degrees rather than 358.
        xCameraRotation = Mathf.SmoothDampAngle(cameraTransform.localRotation.eulerAngles.x, cameraTargetRotation.x, ref xVelocityRotation, smoothTimeRotation);
        yCameraRotation = Mathf.SmoothDampAngle(cameraTransform.localRotation.eulerAngles.y, cameraTargetRotation.y, ref yVelocityRotation, smoothTimeRotation);
        zCameraRotation = Mathf.SmoothDampAngle(cameraTransform.localRotation.eulerAngles.z, cameraTargetRotation.z, ref zVelocityRotation, smoothTimeRotation);

        // Both values start from the transform's current pose, so any shake offset written earlier
        // in this frame becomes the starting point of the next damping step.
        cameraTransform.localPosition = new Vector3(xCameraPosition, yCameraPosition, zCameraPosition);
        cameraTransform.localRotation = Quaternion.Euler(xCameraRotation, yCameraRotation, zCameraRotation);
    }
}
