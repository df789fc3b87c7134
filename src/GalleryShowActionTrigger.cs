/*
 * Shows the gallery image for the current stage. While the player waits, the game records it as
 * unlocked. After 4 seconds, TriggerEvent shows a tap-to-continue prompt and enables input. Any
 * mouse click, key or gamepad button then plays a tap sound and loads the next stage scene.
 */
using UnityEngine;
using System.Collections;

public class GalleryShowActionTrigger : MonoBehaviour {

    // member constant

    private const float WAIT_DURATION = 4f;

    // member variable
    //- environment

    private GameObject galleryShowImage;

    // member variable
    //- interface

    private GalleryShowInterface galleryShowInterface;

    // member variable
    //- other

    private bool isEnableInput;

	// member function

    //- MonoBehaviour

    public void Awake() {
        SceneSetup();

        Cursor.visible = false;

        Camera.main.orthographicSize = Screen.height * 0.5f;

        galleryShowInterface = new GalleryShowInterface();
        galleryShowInterface.CreateInterface();

        galleryShowImage = (GameObject)Instantiate(Resources.Load("Geometry/ModifiedPlane"));
        galleryShowImage.name = "GalleryImage";

        // Integer division maps two stages to each image. indexStage 0 and 1 use image 0, and 2
        // and 3 use image 1.
        galleryShowImage.GetComponent<Renderer>().material = (Material)Resources.Load(AssetLibrary.GALLERY[PlayerState.Instance.indexStage / 2]);
        Transform galleryShowImageTransform = galleryShowImage.transform;
        galleryShowImageTransform.parent = Camera.main.transform;
        galleryShowImageTransform.localPosition = MultiresolutionUtility.CalculatePosition(0.2f, new Vector2(0.5f, 0.5f), Camera.main);
        galleryShowImageTransform.localRotation = Quaternion.Euler(0f, 180f, 270f);
        galleryShowImageTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.575f, 0.575f, 1f);
        galleryShowImage.SetActive(true);

        // Counts up by one only if this image is not yet counted. For indexStage 3 the limit is 2,
        // so a count of 1 becomes 2, and a count of 2 stays as it is.
        if(PlayerState.Instance.galleryCompleted < Mathf.FloorToInt(PlayerState.Instance.indexStage / 2) + 1) {

            PlayerState.Instance.galleryCompleted++;

            if(!GameState.Instance.isDebugPlayerState) {
                PlayerState.Instance.SaveGalleryData();
            }
        }
    }

    private void SceneSetup() {
        Camera.main.renderingPath = RenderingPath.UsePlayerSettings;
    }

    public void Start() {
        StartCoroutine(TriggerEvent());
    }

    public void OnApplicationPause(bool isPause) {
        if(!isPause) {
            // resume
        }
    }

    public void Update() {
        if(isEnableInput) {
            HandleInput();
        }
    }

    private void HandleInput() {
        // Mouse, keyboard and any gamepad button all continue.
        if(Input.GetMouseButtonDown(0) || Input.anyKeyDown || ControlsManager.Instance.GetAnyButtonDown(0)) {
            ContinueAction();
        }
    }

    //- custom

    private IEnumerator TriggerEvent() {
        yield return new WaitForSeconds(WAIT_DURATION);

        yield return StartCoroutine(galleryShowInterface.ShowTapToContinue());

        isEnableInput = true;
    }

    private void ContinueAction() {
        // Input is disabled first, so continuing happens only once.
        isEnableInput = false;
        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

        // Scene names are 1-based. indexStage 3 loads "Stage4".
        Transition.Instance.FadeLoad("Stage" + (PlayerState.Instance.indexStage + 1), 0.75f, 0.75f, 0f);
    }
}
