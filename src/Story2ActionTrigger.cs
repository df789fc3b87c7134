/*
 * Drives a timed cutscene. Awake reads event times from a text resource, builds the hero's
 * expression, the on-screen interface and the music, and collects the wood blocks and decorations
 * inside fixed ranges. Each Update compares the time since the first frame with the current
 * subtitle time and the next event time, firing at most one event per frame through TriggerEvent.
 * Events change the hero's face, queue the hero and camera animations, shake and drop the
 * collected objects, show a coming-soon message and finally load the menu. Once the skip control
 * has appeared, clicking it or pressing escape or cancel jumps straight to the menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

// As the name suggest, this script implement functionality of trigger system
// based on timed event. Implement cutscene.
public class Story2ActionTrigger : MonoBehaviour {

    /// <summary>
    /// Decorations move further but rotate less than blocks. Each object shakes for 8 to 9 seconds,
    /// then falls over 0.4 to 0.6 seconds.
    /// </summary>
    private const float BLOCK_SHAKE_DELTA_POSITION               = 0.03f;
    private const float DECORATION_SHAKE_DELTA_POSITION          = 0.04f;
    private const float BLOCK_SHAKE_DELTA_ROTATION               = 2.5f;
    private const float DECORATION_SHAKE_DELTA_ROTATION          = 1.5f;

    private const float MIN_SHAKE_DURATION                       = 8.0f;
    private const float MAX_SHAKE_DURATION                       = 9.0f;

    private const float MIN_FALL_DURATION                        = 0.4f;
    private const float MAX_FALL_DURATION                        = 0.6f;

    /// <summary>
    /// Passed to MultiresolutionUtility to get the main camera's field of view for the current
    /// screen.
    /// </summary>
    private const float CAMERA_MAX_FIELD_OF_VIEW                 = 36.0f;

    /// <summary>
    /// Blocks and decorations that event 7 shakes and drops.
    /// </summary>
    private List<Transform> shatteringObjectTransform;

    private Ray touchRay;
    private RaycastHit touchHit;

    private Camera cameraInterface;

    private HeroExpression heroExpression;
    private Story2Interface storyInterface;
    private Story2Music storyMusic;

    private Animation heroAnimation;
    private Animation cameraAnimation;

    /// <summary>
    /// eventTime[k] is the number of seconds after beginningTime at which event k fires;
    /// currentEventCounter is the next event to check.
    /// </summary>
    private float[] eventTime;
    private float beginningTime;
    private int maxEventCounter;
    private int currentEventCounter;

    /// <summary>
    /// isEnableInput stays off until the skip control has appeared, and goes off again once a skip
    /// starts.
    /// </summary>
    private bool isBeginningTimeAssigned;
    private bool isEnableInput;
    private bool isSubtitleDone;
    private bool isEventDone;

    public void Awake() {

        // Scene setup.
        SceneSetup();

        /* Read event time from standard text file. */
        ReadEventTime();

        /* Hide mouse cursor. */
        Cursor.visible = false;

        /* Get camera interface reference. */
        cameraAnimation = Camera.main.GetComponent<Animation>();
        // The interface camera is loaded from Resources; here it is used only for the skip
        // raycast.
        cameraInterface = ((GameObject) Instantiate(Resources.Load("Camera/CameraInterface"))).GetComponent<Camera>();
        cameraInterface.name = "CameraInterface";
        // Orthographic size is half the view height, so one world unit equals one screen pixel
        // vertically. On a 1080-pixel screen the size is 540.
        cameraInterface.orthographicSize = Screen.height * 0.5f;

        /* Get hero reference. */
        GameObject heroObject = GameObject.FindGameObjectWithTag("Hero");
        heroAnimation = heroObject.GetComponent<Animation>();

        /* Create expression. */
        heroExpression = new HeroExpression();
        heroExpression.CreateExpression(heroObject.transform);

        /* Create interface. */
        storyInterface = new Story2Interface();
        storyInterface.CreateInterface();

        /* Create music. */
        storyMusic = new Story2Music();
        storyMusic.CreateMusic();

        // Only objects strictly inside the ranges are taken. Blocks need local x between 174 and
        // 195 and z between 158 and 175; decorations need x between 181 and 195 and z between 154
        // and 173.
        shatteringObjectTransform = new List<Transform>();
        // Find block.
        GameObject[] objects = GameObject.FindGameObjectsWithTag("WoodBlock");
        foreach (GameObject item in objects) {
            if (item.transform.localPosition.x > 174) {
                if (item.transform.localPosition.x < 195) {
                    if (item.transform.localPosition.z > 158) {
                        if (item.transform.localPosition.z < 175) {
                            shatteringObjectTransform.Add(item.transform);
                        }
                    }
                }
            }
        }
        // Find decoration.
        objects = GameObject.FindGameObjectsWithTag("StageDecoration");
        foreach (GameObject item in objects) {
            if (item.transform.localPosition.x > 181) {
                if (item.transform.localPosition.x < 195) {
                    if (item.transform.localPosition.z > 154) {
                        if (item.transform.localPosition.z < 173) {
                            shatteringObjectTransform.Add(item.transform);
                        }
                    }
                }
            }
        }
    }

    private void SceneSetup() {
        Camera.main.renderingPath = RenderingPath.DeferredShading;
        GraphicsEffectManager.Instance.SetEffect(Camera.main);
        // Shadow distance matches the far clip plane, so shadows reach as far as the camera draws.
        QualitySettings.shadowDistance = Camera.main.farClipPlane;
        Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW, Camera.main);
    }

    private void ReadEventTime() {
        // The first line is the event count N. Each of the next N lines holds a time in seconds as
        // its first tab-separated field, parsed with invariant culture so a dot is the decimal
        // mark on any device locale. Lines after those N are not read.
        TextAsset textAsset = (TextAsset) Resources.Load("Config/Story2EventConfig");

        StringReader eventTimeData = new StringReader(textAsset.text);
        maxEventCounter = int.Parse(eventTimeData.ReadLine());
        eventTime = new float[maxEventCounter];
        for (int i = 0; i < maxEventCounter; i++) {
            eventTime[i] = float.Parse(new StringTokenizer(eventTimeData.ReadLine(), "\t").nextToken(), System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public void Start() {
        // Input stays off until this coroutine has finished showing the skip control.
        StartCoroutine(ShowSkip());
    }

    public void OnApplicationPause(bool isPause) {
    }

    public void Update() {
        // Event time checking.
        TriggerCheckTime();

        // Input related.
        if (isEnableInput == true) {
            HandleInput();
            // Escape and cancel are checked for player 0 only, plus the keyboard Escape key.
            if (ControlsManager.Instance.GetEscapeButtonDown(0) == true ||
                ControlsManager.Instance.GetCancelButtonDown(0) == true || Input.GetKeyDown(KeyCode.Escape) == true) {
                StartCoroutine(SkipAction());
            }
        }
    }

    private void HandleInput() {
        // The ray comes from the interface camera, not the main camera, and reaches 10 units. It
        // is only tested on the frame the button goes down.
        if (Input.GetMouseButton(0) == true) {
            // Raycast from camera position to touch position.
            touchRay = cameraInterface.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
            if (Input.GetMouseButtonDown(0) == true && Physics.Raycast(touchRay, out touchHit, 10.0f) == true) {
                // Skip hit.
                if (touchHit.collider.GetInstanceID() == storyInterface.GetSkipInstanceID()) {
                    StartCoroutine(SkipAction());
                }
            }
        }
    }

    // Event time checking.
    private void TriggerCheckTime() {
        // The clock starts at the first Update rather than at load, so time spent in Awake and
        // Start is not counted.
        if (isBeginningTimeAssigned == false) {
            isBeginningTimeAssigned = true;
            beginningTime = Time.time;
        }

        // Subtitle.
        if (isSubtitleDone == false) {
            // Once NextSubtitle returns false, subtitle checks stop for the rest of the scene.
            if (Time.time - beginningTime > storyInterface.GetCurrentSubtitleTime()) {
                if (storyInterface.NextSubtitle() == false) {
                    isSubtitleDone = true;
                }
            }
        }

        // Trigger event.
        if (isEventDone == false) {
            // At most one event fires per frame. With times 0.5 and 0.5, event 0 fires on the
            // first frame past 0.5 s and event 1 on the frame after.
            if (Time.time - beginningTime > eventTime[currentEventCounter]) {
                TriggerEvent(currentEventCounter);
                // The counter stops at the last index, and isEventDone then ends event checks.
                if (currentEventCounter+1 < maxEventCounter) {
                    currentEventCounter ++;
                }
                else {
                    isEventDone = true;
                }
            }
        }
    }

    // Trigger event.
    private void TriggerEvent(int eventIndex) {
        // An index with no case, such as 11 or higher, does nothing.
        switch (eventIndex) {

            /* Cutscene: New Age. */
            case 0:
                // Action1 through Action17 are queued on both the hero and the camera with
                // CompleteOthers, so each clip starts after the previous one ends. The two stay in
                // step when their matching clips have equal lengths.
                for (int i = 1; i <= 17; i ++) {
                    heroAnimation.PlayQueued("Action"+i, QueueMode.CompleteOthers);
                    cameraAnimation.PlayQueued("Action"+i, QueueMode.CompleteOthers);
                }
                break;

            // Pain.
            case 1:
                heroExpression.ChangeExpression(HeroFace.MEDIUM_PAIN);
                break;

            case 2:
                heroExpression.ChangeExpression(HeroFace.LOOK_BEHIND);
                break;

            // Run.
            case 3:
                heroExpression.ChangeExpression(HeroFace.RUN);
                break;

            // Serious.
            case 4:
                heroExpression.ChangeExpression(HeroFace.SERIOUS);
                break;

            // Confused.
            case 5:
                heroExpression.ChangeExpression(HeroFace.CONFUSED);
                break;

            // Pitiful.
            case 6:
                heroExpression.ChangeExpression(HeroFace.PITIFUL);
                break;

            // Look left.
            case 7:
                heroExpression.ChangeExpression(HeroFace.LOOK_LEFT);
                // Every collected object gets its own Shatter coroutine with its own random
                // durations, so the objects fall at slightly different times.
                foreach (Transform item in shatteringObjectTransform) {
                    StartCoroutine(Shatter(item));
                }
                break;

            // Run.
            case 8:
                heroExpression.ChangeExpression(HeroFace.RUN);
                break;

            // Coming soon.
            case 9:
                StartCoroutine(storyInterface.ShowComingSoon());
                break;

            // Load next scene.
            case 10:
                // Same exit as a skip, but without the tap sound or the music fade.
                NextScene();
                break;

        }
    }

    private IEnumerator Shatter(Transform objectTransform) {
        // Position and rotation jitter are both centred on the pose at the start, so the object
        // shakes in place without drifting.
        Vector3 objectPosition = objectTransform.localPosition;
        float deltaPosition = objectTransform.CompareTag("StageDecoration") ? DECORATION_SHAKE_DELTA_POSITION : BLOCK_SHAKE_DELTA_POSITION;
        Vector3 objectRotation = objectTransform.localRotation.eulerAngles;
        float deltaRotation = objectTransform.CompareTag("StageDecoration") ? DECORATION_SHAKE_DELTA_ROTATION : BLOCK_SHAKE_DELTA_ROTATION;
        // For example, an 8.5 s shake at 0.02 s per frame takes about 425 steps.
        float shakeDuration = Random.Range(MIN_SHAKE_DURATION, MAX_SHAKE_DURATION);

        for (float i = 0; i < 1.0f; i += Time.deltaTime * (1.0f / shakeDuration)) {
            objectTransform.localPosition = new Vector3(Random.Range(objectPosition.x - deltaPosition, objectPosition.x + deltaPosition),
                                                        Random.Range(objectPosition.y - deltaPosition, objectPosition.y + deltaPosition),
                                                        Random.Range(objectPosition.z - deltaPosition, objectPosition.z + deltaPosition));
            objectTransform.localRotation = Quaternion.Euler(Random.Range(objectRotation.x - deltaRotation, objectRotation.x + deltaRotation),
                                                             Random.Range(objectRotation.y - deltaRotation, objectRotation.y + deltaRotation),
                                                             Random.Range(objectRotation.z - deltaRotation, objectRotation.z + deltaRotation));
            yield return new WaitForSeconds(0.01f);
        }

        // The fall starts from the last jittered height and goes 1.5 units down along an ease-in
        // cubic curve. At the same time the scale shrinks linearly from 1 to 0, so it is half size
        // at i = 0.5.
        float sourceHeight = objectTransform.localPosition.y;
        float targetHeight = sourceHeight - 1.5f;
        float fallDuration = Random.Range(MIN_FALL_DURATION, MAX_FALL_DURATION);
        for (float i = 0; i < 1.0f; i += Time.deltaTime * (1.0f / fallDuration)) {
            objectTransform.localPosition = new Vector3(objectTransform.localPosition.x,
                                                        Mathfx.EaseInCubic(sourceHeight, targetHeight, i),
                                                        objectTransform.localPosition.z);
            objectTransform.localRotation = Quaternion.Euler(Random.Range(objectRotation.x - deltaRotation, objectRotation.x + deltaRotation),
                                                             Random.Range(objectRotation.y - deltaRotation, objectRotation.y + deltaRotation),
                                                             Random.Range(objectRotation.z - deltaRotation, objectRotation.z + deltaRotation));
            objectTransform.localScale = Vector3.one * Mathfx.Linear(1.0f, 0.0f, i);
            yield return new WaitForSeconds(0.01f);
        }

        // Deactivating the object at the end hides it even though the last step leaves its scale
        // just above zero.
        objectTransform.gameObject.SetActive(false);
    }

    private IEnumerator ShowSkip() {
        yield return StartCoroutine(storyInterface.ShowSkip());
        isEnableInput = true;
    }

    private IEnumerator SkipAction() {
        // Disable input.
        isEnableInput = false;

        // Play sound.
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);

        // Skip button related.
        yield return StartCoroutine(storyInterface.TwitchSkip());
        // The music fade is started but not waited for, so the scene transition begins while the
        // music is still fading.
        StartCoroutine(storyMusic.FadeOut());

        NextScene();
    }

    private void NextScene() {
        // Set gallery state.
        if (PlayerState.Instance.galleryCompleted == 10) {
            PlayerState.Instance.galleryCompleted ++;
            if (GameState.Instance.isDebugPlayerState == false) {
                PlayerState.Instance.SaveGalleryData();
            }
        }
        // Skip to demo end menu scene.
        Transition.Instance.FadeLoad("Menu", 0.75f, 0.75f, 0.0f);
    }
}
