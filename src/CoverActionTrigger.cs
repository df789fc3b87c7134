using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the cover's prompt, then on any key, click or button moves on: to the opening story for a
/// player who has not seen it yet, else to the menu.
/// </summary>
public class CoverActionTrigger : MonoBehaviour {

    private CoverInterface coverInterface;

    private bool isEnableInput;

    public void Awake() {
        Cursor.visible = false;

        Camera.main.orthographicSize = Screen.height * 0.5f;

        coverInterface = new CoverInterface();
        coverInterface.CreateInterface();
    }

    public void Start() {
        StartCoroutine(TriggerEvent());

        // DeveloperLogo applied only the cloud's language; the rest of the save comes in here, before a
        // key chooses the next scene, and achievements saved while Steam was away are pushed to it.
        if(SteamManager.Initialized) {
            CloudSaveManager.Instance.LoadFromCloud();
            AchievementReportManager.Instance.ValidateAllAchievements();
        }
    }

    public void Update() {
        if(isEnableInput && (Input.GetMouseButtonDown(0) || Input.anyKeyDown || ControlsManager.Instance.GetAnyButtonDown(0))) {
            isEnableInput = false;
            SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);

            // Story1 ends by unlocking the first gallery picture, so a count of 0 means it was never seen.
            Transition.Instance.FadeLoad(PlayerState.Instance.galleryCompleted == 0 ? "Story1" : "Menu", 0.75f, 0.75f, 0f);
        }
    }

    private IEnumerator TriggerEvent() {
        yield return StartCoroutine(coverInterface.ShowToContinue());

        isEnableInput = true;
    }
}
