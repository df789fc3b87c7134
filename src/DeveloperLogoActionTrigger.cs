/*
 * Plays a short intro scene, then leaves for the next scene. Awake builds every object at its
 * starting pose: a backdrop fixed to the camera, an animated chocoretto, two plantsportation
 * effects and a big logo, with the effects, logo and shadows hidden or at zero scale. Start
 * launches TriggerEvent, which awaits ChocorettoFall, ShowPlantsportationTarget,
 * ShowPlantsportationSource, PlantsportationBreak and ShowTalsazoLogo in that order, so each step
 * begins from the scales the step before left. Last, it loads either the language setting or the
 * cover scene. Start also loads cloud saves when Steam is running, and Update offers a two-key
 * wipe of local and cloud data.
 */
using UnityEngine;
using System;
using System.Collections;

public class DeveloperLogoActionTrigger : MonoBehaviour {

    // member constant

    private const float CAMERA_MAX_FIELD_OF_VIEW = 74f;

    /// <summary>
    /// Seconds the intro waits before the first animation starts.
    /// </summary>
    private const float WAIT_DURATION = 1.5f;

    /// <summary>
    /// Seconds for the logo fade-in, and again for the hold after it.
    /// </summary>
    private const float LOGO_FADE_IN_DURATION = 1.5f;

    // member variable
    //- environment

    private GameObject backdropTalsazoLogo;

    //- action

    private GameObject chocoretto;
    /// <summary>
    /// The first child of the chocoretto root. Its positions drive the chocoretto shadow's scale
    /// and its tracking.
    /// </summary>
    private Transform chocorettoTransform;
    private Animation chocorettoAnimation;

    /// <summary>
    /// Parentless shadow plane, so its localPosition is also its world position.
    /// </summary>
    private GameObject chocorettoShadow;
    private Transform chocorettoShadowTransform;

    /// <summary>
    /// The big logo object and its renderer's material. Its alpha starts at 0 and ShowTalsazoLogo
    /// fades it to 1.
    /// </summary>
    private GameObject talsazoLogoBig;

    private Material talsazoLogoBigMaterial;

    private GameObject talsazoLogoBigShadow;
    private Transform talsazoLogoBigShadowTransform;

    /// <summary>
    /// The two plantsportation instances come from the same prefab. Each has a shadow parented to
    /// it.
    /// </summary>
    private GameObject plantsportationTarget;
    private Animation plantsportationTargetAnimation;

    private GameObject plantsportationTargetShadow;
    private Transform plantsportationTargetShadowTransform;

    private GameObject plantsportationSource;
    private Animation plantsportationSourceAnimation;

    private GameObject plantsportationSourceShadow;
    private Transform plantsportationSourceShadowTransform;

    // other variable

    private Color tempColor;

	// member function
    //- MonoBehaviour

    public void Awake() {
        SceneSetup();

        Cursor.visible = false;

        // A template prefab. The backdrop and every shadow are separate instances of it.
        GameObject modifiedPlane = (GameObject)Resources.Load("Geometry/ModifiedPlane");


        //-- backdrop

        backdropTalsazoLogo = Instantiate(modifiedPlane);
        backdropTalsazoLogo.name = "BackdropTalsazoLogo";

        // The backdrop uses the loaded material asset directly. The shadows below each get an
        // Instantiate copy of the material, so they keep separate materials.
        backdropTalsazoLogo.GetComponent<Renderer>().material = (Material)Resources.Load("Opening/BackdropTalsazoLogo");
        Transform backdropTalsazoLogoTransform = backdropTalsazoLogo.transform;
        // Parented to the main camera at depth 7, so it stays fixed in view.
        // MultiresolutionUtility sizes it from that depth and the camera.
        backdropTalsazoLogoTransform.parent = Camera.main.transform;
        backdropTalsazoLogoTransform.localPosition = new Vector3(0f, 0f, 7f);
        backdropTalsazoLogoTransform.localRotation = Quaternion.Euler(0f, 180f, 270f);
        backdropTalsazoLogoTransform.localScale = MultiresolutionUtility.CalculateScaleFullStretch(backdropTalsazoLogoTransform.localPosition.z, Camera.main);


        //-- action

        chocoretto = (GameObject)Instantiate(Resources.Load("Opening/Chocoretto"));
        chocoretto.name = "Chocoretto";
        // The root's transform; only the loop below assigns the field.
        Transform chocorettoRootTransform = chocoretto.transform;
        chocorettoRootTransform.localPosition = new Vector3(1.5f, 0f, 5f);
        chocorettoRootTransform.localRotation = Quaternion.Euler(0f, 180f, 0f);
        chocorettoRootTransform.localScale = Vector3.one * 0.75f;
        // The loop keeps whichever child it visits last. With exactly one child, that child is the
        // one used.
        foreach(Transform child in chocorettoRootTransform) {
            this.chocorettoTransform = child;
        }
        chocorettoAnimation = chocoretto.GetComponent<Animation>();

        chocorettoShadow = Instantiate(modifiedPlane);
        chocorettoShadow.name = "ChocorettoShadow";

        // A fresh copy of the shadow material for this plane only.
        chocorettoShadow.GetComponent<Renderer>().material = (Material)Instantiate(Resources.Load("Effect/Shadow"));
        chocorettoShadowTransform = chocorettoShadow.transform;
        chocorettoShadowTransform.localPosition = new Vector3(1.5f, -0.4f, 5f);
        chocorettoShadowTransform.localRotation = Quaternion.Euler(270f, 0f, 0f);
        // All shadows start at zero scale and are grown later by the coroutines.
        chocorettoShadowTransform.localScale = Vector3.zero;


        plantsportationTarget = (GameObject)Instantiate(Resources.Load("Effect/Plantsportation"));
        plantsportationTarget.name = "PlantsportationTarget";
        Transform plantsportationTargetTransform = plantsportationTarget.transform;
        plantsportationTargetTransform.localPosition = new Vector3(-0.9f, -0.35f, 5.2f);
        plantsportationTargetTransform.localRotation = Quaternion.Euler(0f, 90f, 0f);
        plantsportationTargetTransform.localScale = Vector3.one * 1f;
        plantsportationTargetAnimation = plantsportationTarget.GetComponent<Animation>();
        // Stays hidden until ShowPlantsportationTarget turns it on.
        plantsportationTarget.SetActive(false);

        plantsportationTargetShadow = Instantiate(modifiedPlane);
        plantsportationTargetShadow.name = "PlantsportationTargetShadow";

        plantsportationTargetShadow.GetComponent<Renderer>().material = (Material)Instantiate(Resources.Load("Effect/Shadow"));
        plantsportationTargetShadowTransform = plantsportationTargetShadow.transform;
        // Parenting keeps this shadow 0.11 units under the effect, wherever the effect is.
        plantsportationTargetShadowTransform.parent = plantsportationTargetTransform;
        plantsportationTargetShadowTransform.localPosition = new Vector3(0f, -0.11f, 0f);
        plantsportationTargetShadowTransform.localRotation = Quaternion.Euler(270f, 0f, 0f);
        plantsportationTargetShadowTransform.localScale = Vector3.zero;
        // Turned on separately, 0.1 s after its effect appears.
        plantsportationTargetShadow.SetActive(false);


        plantsportationSource = (GameObject)Instantiate(Resources.Load("Effect/Plantsportation"));
        plantsportationSource.name = "PlantsportationSource";
        Transform plantsportationSourceTransform = plantsportationSource.transform;
        plantsportationSourceTransform.localPosition = new Vector3(1.8f, -0.28f, 5.2f);
        plantsportationSourceTransform.localRotation = Quaternion.identity;
        plantsportationSourceTransform.localScale = Vector3.one * 1f;
        plantsportationSourceAnimation = plantsportationSource.GetComponent<Animation>();
        plantsportationSource.SetActive(false);

        plantsportationSourceShadow = Instantiate(modifiedPlane);
        plantsportationSourceShadow.name = "PlantsportationSourceShadow";

        plantsportationSourceShadow.GetComponent<Renderer>().material = (Material)Instantiate(Resources.Load("Effect/Shadow"));
        plantsportationSourceShadowTransform = plantsportationSourceShadow.transform;
        plantsportationSourceShadowTransform.parent = plantsportationSourceTransform;
        plantsportationSourceShadowTransform.localPosition = new Vector3(0f, -0.17f, 0f);
        plantsportationSourceShadowTransform.localRotation = Quaternion.Euler(270f, 0f, 0f);
        plantsportationSourceShadowTransform.localScale = Vector3.zero;
        // Like the target shadow, this one stays off until ShowPlantsportationSource turns it on.
        plantsportationSourceShadow.SetActive(false);


        talsazoLogoBig = (GameObject)Instantiate(Resources.Load("Opening/TalsazoLogoBig"));
        talsazoLogoBig.name = "TalsazoLogoBig";
        Transform talsazoLogoBigTransform = talsazoLogoBig.transform;
        talsazoLogoBigTransform.localPosition = new Vector3(0f, 0f, 5.1f);
        talsazoLogoBigTransform.localRotation = Quaternion.Euler(0f, 180f, 0f);
        talsazoLogoBigTransform.localScale = Vector3.one * 0.75f;

        // Renderer.material gives this renderer its own material instance, so the alpha changes
        // below touch only this logo.
        talsazoLogoBigMaterial = talsazoLogoBig.GetComponent<Renderer>().material;
        tempColor = talsazoLogoBigMaterial.color;
        tempColor.a = 0f;
        // A Color is a struct, so the changed copy must be assigned back for alpha 0 to take
        // effect.
        talsazoLogoBigMaterial.color = tempColor;
        talsazoLogoBig.SetActive(false);

        talsazoLogoBigShadow = Instantiate(modifiedPlane);
        talsazoLogoBigShadow.name = "TalsazoLogoBigShadow";

        talsazoLogoBigShadow.GetComponent<Renderer>().material = (Material)Instantiate(Resources.Load("Effect/Shadow"));
        talsazoLogoBigShadowTransform = talsazoLogoBigShadow.transform;
        talsazoLogoBigShadowTransform.localPosition = new Vector3(0f, -0.35f, 5.1f);
        talsazoLogoBigShadowTransform.localRotation = Quaternion.Euler(270f, 0f, 0f);
        // This shadow is not deactivated. Zero scale alone keeps it unseen until ShowTalsazoLogo
        // grows it.
        talsazoLogoBigShadowTransform.localScale = Vector3.zero;
    }

    private void SceneSetup() {
        // MultiresolutionUtility computes the field of view from the 74 degree limit and the main
        // camera.
        Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW, Camera.main);
        Camera.main.renderingPath = RenderingPath.UsePlayerSettings;
    }

    public void Start() {
        // Starts the intro sequence. The cloud check below runs right away, without waiting for
        // it.
        StartCoroutine(TriggerEvent());

        // Cloud saves are switched on and loaded only when Steam is initialized.
        if(SteamManager.Initialized) {
            CloudSaveManager.Instance.isCloudSaveEnabled = true;
            CloudSaveManager.Instance.LoadFromCloud(true);
        }
    }

    public void OnApplicationPause(bool isPause) {
        if(!isPause) {
            // resume
        }
    }

    //- custom

    private IEnumerator TriggerEvent() {
        // Each step is awaited before the next begins, so the steps never overlap.
        yield return new WaitForSeconds(WAIT_DURATION);

        yield return StartCoroutine(ChocorettoFall());

        yield return StartCoroutine(ShowPlantsportationTarget());

        yield return StartCoroutine(ShowPlantsportationSource());

        yield return StartCoroutine(PlantsportationBreak());

        yield return StartCoroutine(ShowTalsazoLogo());

        // With no language stored yet, the player goes to language setting first. Otherwise the
        // intro goes straight to the cover.
        if(PlayerState.Instance.language == Language.NONE) {
            Transition.Instance.FadeLoad("LanguageSetting", 0.75f, 0.75f, 0f);
        } else {
            Transition.Instance.FadeLoad("Cover", 0.75f, 0.75f, 0f);
        }
    }

    public void Update() {
        // Whenever both Shift keys are held, the wipe runs again on every frame. Cloud data and
        // Steam stats are cleared only when Steam is initialized.
        if(Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.RightShift)) {
            PlayerPrefs.DeleteAll();
            if(SteamManager.Initialized) {
                CloudSaveManager.Instance.DeleteOnCloud();
                Steamworks.SteamUserStats.ResetAllStats(true);
            }
            Debug.Log(" -- delete save data on local and cloud also achievements -- ");
        }
    }

    private IEnumerator ChocorettoFall() {

        // Starts the fall animation. The loop only follows it.
        chocorettoAnimation.Play("Action");

        // t gains one frame's deltaTime per pass, scaled by 1/1.5. Summed deltas reaching 1.5 s
        // end the loop.
        for(float t = 0f; t < 1f; t += Time.deltaTime * (1f / 1.5f)) {

            // The shadow grows as the child drops toward y 0. At y = 6, scale is 1.6 - 0.5 = 1.1.
            // At y = 0, it is 1.6.
            chocorettoShadowTransform.localScale = Vector3.one * (1.6f - chocorettoTransform.localPosition.y / 12f);

            yield return new WaitForSeconds(0.01f);
        }
        // Snaps to 1.6, the value the formula gives at local y 0. ShowTalsazoLogo later shrinks
        // the shadow from this size.
        chocorettoShadowTransform.localScale = Vector3.one * 1.6f;

        // A 1.8 s pause before the target effect appears.
        yield return new WaitForSeconds(1.8f);
    }

    private IEnumerator ShowPlantsportationTarget() {

        plantsportationTarget.SetActive(true);
        // The shadow waits 0.1 s after the effect starts before it is shown.
        plantsportationTargetAnimation.CrossFade("Wrap", Constant.CROSS_FADE_TIME);

        yield return new WaitForSeconds(0.1f);

        plantsportationTargetShadow.SetActive(true);

        for(float t = 0f; t < 1f; t += Time.deltaTime * 2.5f) {

            // Keeps the shadow under the child's world x and z at a fixed height of -0.4. This
            // repeats in every later loop, so the shadow follows the animation.
            chocorettoShadowTransform.localPosition = new Vector3(chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
            // At rate 2.5, t reaches 1 after about 0.4 s of summed deltas. The scale eases from 0
            // to 1.8.
            plantsportationTargetShadowTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(0f, 1.8f, t);

            yield return new WaitForSeconds(0.01f);
        }

        chocorettoShadowTransform.localPosition = new Vector3(chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
        // Snaps to 1.8, the size PlantsportationBreak shrinks from.
        plantsportationTargetShadowTransform.localScale = Vector3.one * 1.8f;

        yield return new WaitForSeconds(0.1f);
    }

    private IEnumerator ShowPlantsportationSource() {

        plantsportationSource.SetActive(true);
        plantsportationSourceAnimation.CrossFade("WrapBig", Constant.CROSS_FADE_TIME);

        yield return new WaitForSeconds(0.1f);

        plantsportationSourceShadow.SetActive(true);

        for(float t = 0f; t < 1f; t += Time.deltaTime * 2.5f) {

            chocorettoShadowTransform.localPosition = new Vector3(chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
            // Eases from 0 to 2.8, the size PlantsportationBreak starts this shadow at.
            plantsportationSourceShadowTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(0f, 2.8f, t);

            yield return new WaitForSeconds(0.01f);
        }

        yield return new WaitForSeconds(0.2f);
    }

    private IEnumerator PlantsportationBreak() {

        plantsportationTargetAnimation.CrossFade("Break", Constant.CROSS_FADE_TIME);
        // Both effects switch to their break clips together.
        plantsportationSourceAnimation.CrossFade("BreakBig", Constant.CROSS_FADE_TIME);

        // At rate 10, the shrink takes about 0.1 s.
        for(float t = 0f; t < 1f; t += Time.deltaTime * 10f) {

            chocorettoShadowTransform.localPosition = new Vector3(chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
            // EaseInCubic shrinks from 1.8 and 2.8 down to 0, starting slowly and ending fast.
            plantsportationTargetShadowTransform.localScale = Vector3.one * Mathfx.EaseInCubic(1.8f, 0f, t);
            plantsportationSourceShadowTransform.localScale = Vector3.one * Mathfx.EaseInCubic(2.8f, 0f, t);

            yield return new WaitForSeconds(0.01f);
        }
        // Zero scale, then deactivate, so neither shadow is left partly visible.
        plantsportationTargetShadowTransform.localScale = Vector3.zero;
        plantsportationTargetShadow.SetActive(false);
        plantsportationSourceShadowTransform.localScale = Vector3.zero;
        plantsportationSourceShadow.SetActive(false);

        // Two more tracking loops of about 0.15 s and 1.8 s keep the shadow under the child while
        // it moves.
        for(float t = 0f; t < 1f; t += Time.deltaTime * (1f / 0.15f)) {

            chocorettoShadowTransform.localPosition = new Vector3(chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);

            yield return new WaitForSeconds(0.01f);
        }

        for(float t = 0f; t < 1f; t += Time.deltaTime * (1f / 1.8f)) {

            chocorettoShadowTransform.localPosition = new Vector3(chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);

            yield return new WaitForSeconds(0.01f);
        }
        chocorettoShadowTransform.localPosition = new Vector3(chocorettoTransform.position.x, -0.4f, chocorettoTransform.position.z);
    }

    private IEnumerator ShowTalsazoLogo() {

        // Activates the logo at alpha 0, as set in Awake.
        talsazoLogoBig.SetActive(true);

        for(float t = 0f; t < 1f; t += Time.deltaTime * (1f / LOGO_FADE_IN_DURATION)) {

            // Over the same t, the chocoretto shadow shrinks from 1.6 to 0 while the logo shadow
            // grows to 9.25 by 2.5 by 2.
            chocorettoShadowTransform.localScale = Vector3.one * Mathfx.EaseInCubic(1.6f, 0f, t);
            talsazoLogoBigShadowTransform.localScale = new Vector3(Mathfx.EaseOutCubic(0f, 9.25f, t), Mathfx.EaseOutCubic(0f, 2.5f, t), Mathfx.EaseOutCubic(0f, 2f, t));

            // Reads, edits and writes back the color, because Color is a struct.
            tempColor = talsazoLogoBigMaterial.color;
            tempColor.a = Mathfx.EaseOutCubic(0, 1, t);
            talsazoLogoBigMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        // Sets the exact end values, since the loop stops at the first t at or above 1, before the
        // final eased values.
        chocorettoShadowTransform.localScale = Vector3.zero;
        talsazoLogoBigShadowTransform.localScale = new Vector3(9.25f, 2.5f, 2f);
        tempColor = talsazoLogoBigMaterial.color;
        tempColor.a = 1;
        talsazoLogoBigMaterial.color = tempColor;

        // Holds the finished logo for another 1.5 s before TriggerEvent loads the next scene.
        yield return new WaitForSeconds(LOGO_FADE_IN_DURATION);
    }
}
