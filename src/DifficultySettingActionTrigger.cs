/*
 * Runs the difficulty selection scene. Awake builds a DifficultySettingInterface, and TriggerEvent
 * fades its parts in, highlights the normal circle and enables input. HandleInput then reacts to
 * mouse hover and clicks found by raycast, and to gamepad confirm, left and right.
 * currentDifficultyInstanceID is shared by mouse and gamepad, so each continues from the other's
 * highlight. Choosing a circle disables input, plays a tap sound and awaits the circle's twitch.
 * It then stores the difficulty, saves it unless debug state is on, and loads Menu.
 */
using UnityEngine;
using System.Collections;

public class DifficultySettingActionTrigger : MonoBehaviour {

    // member constant

    private const float START_WAIT_DURATION = 2f;

    /// <summary>
    /// Pause between each fade-in step.
    /// </summary>
    private const float WAIT_DURATION = 1f;

    // member variable

    private DifficultySettingInterface difficultySettingInterface;

    // other variable

    private int currentDifficultyInstanceID;

    private Ray touchRay;

    private RaycastHit touchHit;

    private bool isEnableInput;

	// member function
    //- MonoBehaviour

    public void Awake() {
        SceneSetup();

        Cursor.visible = true;

        // orthographicSize is half the view height in world units, so the view is Screen.height
        // units tall.
        Camera.main.orthographicSize = Screen.height * 0.5f;

        difficultySettingInterface = new DifficultySettingInterface();
        difficultySettingInterface.CreateInterface();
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
        // Stays false until the fade-ins finish, and again once a difficulty is chosen.
        if(isEnableInput) {
            HandleInput();
        }
    }

    private void HandleInput() {
        // The depth is 0, so the ray starts at the camera plane under the cursor.
        touchRay = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));

        // Only colliders within 10 units of the ray start are found.
        if(Physics.Raycast(touchRay, out touchHit, 10f)) {
            if(Input.GetMouseButtonDown(0)) {
                // The hit collider's instance ID is compared with the IDs the interface reports
                // for each circle.
                if(touchHit.collider.GetInstanceID() == difficultySettingInterface.GetEasyCircleInstanceID()) {

                    StartCoroutine(TouchEasy());

                } else if(touchHit.collider.GetInstanceID() == difficultySettingInterface.GetNormalCircleInstanceID()) {

                    StartCoroutine(TouchNormal());

                } else if(touchHit.collider.GetInstanceID() == difficultySettingInterface.GetHardCircleInstanceID()) {

                    StartCoroutine(TouchHard());
                }

            } else if(MouseHelper.Instance.IsMouseMove()) {
                if(touchHit.collider.GetInstanceID() == difficultySettingInterface.GetEasyCircleInstanceID() && currentDifficultyInstanceID != difficultySettingInterface.GetEasyCircleInstanceID()) {

                    difficultySettingInterface.HoverEasyCircle();
                    currentDifficultyInstanceID = difficultySettingInterface.GetEasyCircleInstanceID();

                } else if(touchHit.collider.GetInstanceID() == difficultySettingInterface.GetNormalCircleInstanceID() && currentDifficultyInstanceID != difficultySettingInterface.GetNormalCircleInstanceID()) {

                    difficultySettingInterface.HoverNormalCircle();
                    currentDifficultyInstanceID = difficultySettingInterface.GetNormalCircleInstanceID();

                } else if(touchHit.collider.GetInstanceID() == difficultySettingInterface.GetHardCircleInstanceID() && currentDifficultyInstanceID != difficultySettingInterface.GetHardCircleInstanceID()) {

                    difficultySettingInterface.HoverHardCircle();
                    currentDifficultyInstanceID = difficultySettingInterface.GetHardCircleInstanceID();
                }
            }
        }

        // gamepad

         if(ControlsManager.Instance.GetConfirmButtonDown(0)) {
             if(currentDifficultyInstanceID == difficultySettingInterface.GetEasyCircleInstanceID()) {

                 StartCoroutine(TouchEasy());

             } else if(currentDifficultyInstanceID == difficultySettingInterface.GetNormalCircleInstanceID()) {

                 StartCoroutine(TouchNormal());

             } else if(currentDifficultyInstanceID == difficultySettingInterface.GetHardCircleInstanceID()) {

                 StartCoroutine(TouchHard());
             }

         } else if(ControlsManager.Instance.GetRightButtonDown(0)) {
             if(currentDifficultyInstanceID == difficultySettingInterface.GetEasyCircleInstanceID()) {

                 difficultySettingInterface.HoverNormalCircle();
                 currentDifficultyInstanceID = difficultySettingInterface.GetNormalCircleInstanceID();

             } else if(currentDifficultyInstanceID == difficultySettingInterface.GetNormalCircleInstanceID()) {

                 difficultySettingInterface.HoverHardCircle();
                 currentDifficultyInstanceID = difficultySettingInterface.GetHardCircleInstanceID();

             }
         } else if(ControlsManager.Instance.GetLeftButtonDown(0)) {
             if(currentDifficultyInstanceID == difficultySettingInterface.GetNormalCircleInstanceID()) {

                 difficultySettingInterface.HoverEasyCircle();
                 currentDifficultyInstanceID = difficultySettingInterface.GetEasyCircleInstanceID();

             } else if(currentDifficultyInstanceID == difficultySettingInterface.GetHardCircleInstanceID()) {

                 difficultySettingInterface.HoverNormalCircle();
                 currentDifficultyInstanceID = difficultySettingInterface.GetNormalCircleInstanceID();

             }
         }
    }

    //- custom

    private IEnumerator TriggerEvent() {
        yield return new WaitForSeconds(START_WAIT_DURATION);

        yield return StartCoroutine(difficultySettingInterface.FadeInDifficultyInfo());

        yield return new WaitForSeconds(WAIT_DURATION);

        yield return StartCoroutine(difficultySettingInterface.FadeInDifficultyButton());

        yield return new WaitForSeconds(WAIT_DURATION);

        yield return StartCoroutine(difficultySettingInterface.FadeInNoteInfo());

        // Normal is the default highlight, so a gamepad confirm has a target right away.
        difficultySettingInterface.HoverNormalCircle();
        currentDifficultyInstanceID = difficultySettingInterface.GetNormalCircleInstanceID();

        isEnableInput = true;
    }

    private IEnumerator TouchEasy() {
        // Input is turned off first, so clicks during the twitch cannot start a second choice.
        isEnableInput = false;

        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

        yield return StartCoroutine(difficultySettingInterface.TwitchEasyCircle());

        // The difficulty is set only after the twitch animation finishes.
        PlayerState.Instance.difficulty = Difficulty.EASY;
        NextScene();
    }

    private IEnumerator TouchNormal() {
        isEnableInput = false;

        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

        yield return StartCoroutine(difficultySettingInterface.TwitchNormalButton());

        PlayerState.Instance.difficulty = Difficulty.NORMAL;
        NextScene();
    }

    private IEnumerator TouchHard() {
        isEnableInput = false;

        SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

        yield return StartCoroutine(difficultySettingInterface.TwitchHardButton());

        PlayerState.Instance.difficulty = Difficulty.HARD;
        NextScene();
    }

    private void NextScene() {
        // In debug player state, the choice applies only in memory and is not saved.
        if(!GameState.Instance.isDebugPlayerState) {
            PlayerState.Instance.SaveDifficultyData();
        }
        Transition.Instance.FadeLoad("Menu", 0.75f, 0.75f, 0f);
    }
}
