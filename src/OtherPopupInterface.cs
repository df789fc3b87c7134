/*
 * Builds and animates a set of popups under the camera interface. All of them share a dimming
 * layer, a title and a description. A two-button row serves both the exit popup and the
 * save-conflict popup, and a three-button row serves the rate popup. CreateInterface must run once
 * before any other member, since it creates every object and caches the transforms, text meshes,
 * material copies, sizes and collider instance IDs the rest read. Each Show coroutine sets texts,
 * activates its objects and fades their alpha up; its Hide partner fades them down, deactivates
 * them and clears the created flag. The caller maps a touched collider to a button through the ID
 * getters and may then run a Twitch press or MoveHoverInExit.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Plain class, not a component, so it has no Unity lifecycle; its owner creates it, calls
/// CreateInterface and starts the returned IEnumerators as coroutines, without which none of the
/// fades or presses advance.
/// </summary>
public class OtherPopupInterface
{
    /// <summary>
    /// Step added to RatePopupState.Instance.popupIndexStage by AddIndexStageReminder; a stage of 3
    /// becomes 5.
    /// </summary>
    private const int INTERVAL_RATE_STAGE = 2;

    /// <summary>
    /// Fade length in seconds for every Show and Hide coroutine: each pass adds Time.deltaTime /
    /// 0.4 to the progress, so at a deltaTime of 0.02 the progress grows by 0.05 and a fade takes
    /// about 20 passes.
    /// </summary>
    private const float STEP_DURATION = 0.4f;
    /// <summary>
    /// Length in seconds of each half of a Twitch press; at a deltaTime of 0.02 the progress grows
    /// by 0.25 per pass, so each half takes about 4 passes and the whole press about 0.16 seconds.
    /// </summary>
    private const float TWITCH_DURATION = 0.08f;
    /// <summary>
    /// Length in seconds of the hover move; at a deltaTime of 0.02 the progress goes 0, 0.4, 0.8
    /// and then 1.2 ends the loop, so the hover is drawn at three blended places before it snaps to
    /// the target.
    /// </summary>
    private const float MOVE_HOVER_DURATION = 0.05f;

    /// <summary>
    /// Extra width added to the measured button width for the hover. It is read from Screen.width
    /// once, when the type's static fields are initialized, so a later resolution change does not
    /// alter it; a 1920-pixel-wide screen gives 38.4.
    /// </summary>
    private static readonly float HOVER_OFFSET_WIDTH = Screen.width * 0.02f;

    /// <summary>
    /// Parent of every popup object; parenting it to the camera interface with an identity local
    /// transform makes all child local positions relative to that camera object.
    /// </summary>
    private GameObject otherPopupRoot;

    /// <summary>
    /// Highlight for the exit-style buttons; only ShowHoverInExit, MoveHoverInExit and
    /// HideHoverCenter touch it, and no Show or Hide popup coroutine activates or hides it.
    /// </summary>
    private GameObject hoverCenter;
    private Transform hoverCenterTransform;
    private GameObject blackLayer;
    /// <summary>
    /// Reading Renderer.material gives each renderer its own material copy, so fading one of these
    /// alphas leaves the font material and the other objects unchanged.
    /// </summary>
    private Material blackLayerMaterial;
    private GameObject title;
    /// <summary>
    /// Title and description are shared by all three popups, and each Show call overwrites their
    /// text.
    /// </summary>
    private TextMesh titleTextMesh;
    private Material titleMaterial;
    private GameObject description;
    private TextMesh descriptionTextMesh;
    private Material descriptionMaterial;

    /// <summary>
    /// Two-button row shared by the exit popup and the save-conflict popup; only the label texts
    /// differ between them.
    /// </summary>
    private GameObject yes;
    private Transform yesTransform;
    private TextMesh yesTextMesh;
    /// <summary>
    /// Instance ID of the yes BoxCollider, not of the GameObject, so a caller must compare it with
    /// the hit collider's ID.
    /// </summary>
    private int yesInstanceID;
    /// <summary>
    /// World-space size of the yes text, taken from its renderer bounds in CreateInterface while it
    /// shows the exit label; MoveHoverInExit uses it as the hover's target width and height.
    /// </summary>
    private float yesWidth;
    private float yesHeight;
    private Material yesMaterial;
    private GameObject no;
    private Transform noTransform;
    private TextMesh noTextMesh;
    private int noInstanceID;
    private float noWidth;
    private float noHeight;
    private Material noMaterial;

    /// <summary>
    /// Three-button row used only by the rate popup; it stores no sizes, because the hover only
    /// ever moves between yes and no.
    /// </summary>
    private GameObject accept;
    private Transform acceptTransform;
    private TextMesh acceptTextMesh;
    private int acceptInstanceID;
    private Material acceptMaterial;
    private GameObject remind;
    private Transform remindTransform;
    private TextMesh remindTextMesh;
    private int remindInstanceID;
    private Material remindMaterial;
    private GameObject decline;
    private Transform declineTransform;
    private TextMesh declineTextMesh;
    private int declineInstanceID;
    private Material declineMaterial;

    /// <summary>
    /// Rest and pressed uniform scales used by the Twitch coroutines; the exit and save-conflict
    /// rest scales are the same value and differ only in their pressed factor.
    /// </summary>
    private float exitButtonScale;
    private float exitButtonPressedScale;
    private float rateButtonScale;
    private float rateButtonPressedScale;
    private float saveConflictButtonScale;
    private float saveConflictButtonPressedScale;

    /// <summary>
    /// Targets of the current MoveHoverInExit, filled at its start and used for its final snap.
    /// </summary>
    private Vector3 targetHoverPosition;
    private Quaternion targetHoverRotation;
    private float targetHoverWidth;
    private float targetHoverHeight;

    /// <summary>
    /// Start values captured by MoveHoverInExit; a second call started while one still runs
    /// overwrites them, and both then write the hover transform on each pass.
    /// </summary>
    private Vector3 tempHoverPosition;
    private Quaternion tempHoverRotation;
    private Vector3 tempHoverScale;
    /// <summary>
    /// Scratch color shared by every fade: each step copies a material color, changes only its
    /// alpha and writes it back, so the RGB each material already had is kept.
    /// </summary>
    private Color tempColor;

    /// <summary>
    /// True from the first line of any Show coroutine until the last line of its Hide coroutine, so
    /// it stays true through the fade-out too.
    /// </summary>
    private bool isPopupCreated = false;

    /// <summary>
    /// Does nothing, so every reference field stays null and every number zero until
    /// CreateInterface runs.
    /// </summary>
    public OtherPopupInterface()
    {
    }

    /// <summary>
    /// Builds every popup object once on layer 5 under a new root, leaving each child inactive and
    /// each faded material at alpha 0, so a Show only has to activate and fade. A second call makes
    /// another root and replaces every cached reference; the earlier objects stay in the scene.
    /// </summary>
    public void CreateInterface()
    {
        // The plane prefab is instantiated only for the black layer; the texts are empty
        // GameObjects with a TextMesh added.
        GameObject modifiedPlanePrefab = (GameObject)Resources.Load("Geometry/ModifiedPlane");
        // Prefers the object tagged CameraInterface and falls back to the main camera; its Camera
        // component is later fetched for each CalculatePosition call.
        GameObject cameraInterface =
            GameObject.FindGameObjectWithTag("CameraInterface") == null ? Camera.main.gameObject : GameObject.FindGameObjectWithTag("CameraInterface");

        otherPopupRoot = new GameObject("OtherPopupRoot");
        otherPopupRoot.transform.parent = cameraInterface.transform;
        otherPopupRoot.transform.localPosition = Vector3.zero;
        otherPopupRoot.transform.localRotation = Quaternion.identity;
        otherPopupRoot.transform.localScale = Vector3.one;
        // The root and every child are put on layer 5, one by one, because setting a parent's
        // layer does not change its children's layers.
        otherPopupRoot.layer = 5;
        otherPopupRoot.SetActive(true);

        // The hover starts at zero scale and inactive; ShowHoverInExit gives it a size and
        // position before it is first seen.
        hoverCenter = (GameObject)Object.Instantiate(Resources.Load("Effect/HoverCenter"));
        hoverCenter.name = "HoverCenterOtherPopup";
        hoverCenterTransform = hoverCenter.transform;
        hoverCenterTransform.parent = otherPopupRoot.transform;
        hoverCenterTransform.localPosition = Vector3.zero;
        hoverCenterTransform.localRotation = Quaternion.identity;
        hoverCenterTransform.localScale = Vector3.zero;
        hoverCenter.layer = 5;
        hoverCenter.SetActive(false);
        // The BlackLayer material is assigned first and then read back, so the cached material is
        // this renderer's own copy of it.
        blackLayer = Object.Instantiate(modifiedPlanePrefab);
        blackLayer.name = "BlackLayer";
        blackLayer.GetComponent<Renderer>().material = (Material)Resources.Load("Effect/BlackLayer");
        Transform blackLayerTransform = blackLayer.transform;
        blackLayerTransform.parent = otherPopupRoot.transform;
        blackLayerTransform.localPosition = new Vector3(0.0f, 0.0f, 9.5f);
        blackLayerTransform.localRotation = Quaternion.Euler(180.0f, 0.0f, 90.0f);
        // Scaled by 1.01 on both screen references, so the plane is sized just past the reference
        // it is scaled against.
        blackLayerTransform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1.01f, 1.01f, 1.0f);
        blackLayer.layer = 5;
        blackLayerMaterial = blackLayer.GetComponent<Renderer>().material;
        // Alpha is cleared while RGB is kept; from here on the fades change alpha only.
        tempColor = blackLayerMaterial.color;
        tempColor.a = 0.0f;
        blackLayerMaterial.color = tempColor;
        blackLayer.SetActive(false);
        // Anchored middle-center, so the title is centred on its position whatever its length.
        title = new GameObject("Title");
        titleTextMesh = title.AddComponent<TextMesh>();
        titleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        titleTextMesh.anchor = TextAnchor.MiddleCenter;
        titleTextMesh.alignment = TextAlignment.Center;
        titleTextMesh.text = string.Empty;
        titleTextMesh.color = Color.white;
        // The font's material is put on the renderer and later read back through .material, which
        // gives this text a material copy that can be faded alone.
        titleTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        Transform titleTransform = title.transform;
        titleTransform.parent = otherPopupRoot.transform;
        titleTransform.localPosition = MultiresolutionUtility.CalculatePosition(9.0f, new Vector2(0.5f, 0.6f), cameraInterface.GetComponent<Camera>());
        titleTransform.localRotation = Quaternion.identity;
        titleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(
            MultiresolutionUtility.ScreenReference.HEIGHT, 0.0065f, 0.0065f, 1.0f);
        title.layer = 5;
        // Shadows, light probes and reflection probes are switched off on every text renderer.
        title.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        title.GetComponent<Renderer>().receiveShadows = false;
        title.GetComponent<Renderer>().useLightProbes = false;
        title.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        titleMaterial = title.GetComponent<Renderer>().material;
        tempColor = titleMaterial.color;
        tempColor.a = 0.0f;
        titleMaterial.color = tempColor;
        title.SetActive(false);
        description = new GameObject("Description");
        descriptionTextMesh = description.AddComponent<TextMesh>();
        descriptionTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        // UpperCenter anchor pins the top edge of the description at its position, so extra lines
        // grow downward rather than above it.
        descriptionTextMesh.anchor = TextAnchor.UpperCenter;
        descriptionTextMesh.alignment = TextAlignment.Center;
        descriptionTextMesh.text = string.Empty;
        descriptionTextMesh.color = Color.white;
        descriptionTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        Transform descriptionTransform = description.transform;
        descriptionTransform.parent = otherPopupRoot.transform;
        descriptionTransform.localPosition =
            MultiresolutionUtility.CalculatePosition(9.0f, new Vector2(0.5f, 0.55f), cameraInterface.GetComponent<Camera>());
        descriptionTransform.localRotation = Quaternion.identity;
        descriptionTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(
            MultiresolutionUtility.ScreenReference.HEIGHT, 0.0055f, 0.0055f, 1.0f);
        description.layer = 5;
        description.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        description.GetComponent<Renderer>().receiveShadows = false;
        description.GetComponent<Renderer>().useLightProbes = false;
        description.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        descriptionMaterial = description.GetComponent<Renderer>().material;
        tempColor = descriptionMaterial.color;
        tempColor.a = 0.0f;
        descriptionMaterial.color = tempColor;
        description.SetActive(false);

        yes = new GameObject("Yes");
        yesTextMesh = yes.AddComponent<TextMesh>();
        yesTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        yesTextMesh.anchor = TextAnchor.MiddleCenter;
        // Exit labels are set here; ShowExitPopup and ShowSaveConflictPopup each set their own
        // labels again before showing.
        yesTextMesh.text = LocalizationManager.Instance.GetText("ExitYes");
        yesTextMesh.color = Color.white;
        yesTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        yesTransform = yes.transform;
        yesTransform.parent = otherPopupRoot.transform;
        // Yes and no use x values 0.375 and 0.625 in CalculatePosition, 0.125 each side of the 0.5
        // used for the title.
        yesTransform.localPosition = MultiresolutionUtility.CalculatePosition(9.0f, new Vector2(0.375f, 0.325f), cameraInterface.GetComponent<Camera>());
        yesTransform.localRotation = Quaternion.identity;
        yesTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(
            MultiresolutionUtility.ScreenReference.HEIGHT, 0.0060f, 0.0060f, 1.0f);
        // Bounds are read right after the scale is set, and renderer bounds are world-space, so
        // the width and height already include the text scale.
        Bounds yesBounds = yes.GetComponent<Renderer>().bounds;
        // Measured while the text is the exit label; later label changes do not update these
        // sizes.
        yesWidth = Mathf.Abs(yesBounds.max.x - yesBounds.min.x);
        yesHeight = Mathf.Abs(yesBounds.max.y - yesBounds.min.y);
        BoxCollider yesBoxCollider = yes.AddComponent<BoxCollider>();
        yesBoxCollider.isTrigger = true;
        // Scaled by 1.25 from the size it had when added, so the touch area is a quarter larger on
        // each axis than that size.
        yesBoxCollider.size = yesBoxCollider.size * 1.25f;
        // The collider's own instance ID is stored, since hits report the collider.
        yesInstanceID = yesBoxCollider.GetInstanceID();
        yes.layer = 5;
        yes.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        yes.GetComponent<Renderer>().receiveShadows = false;
        yes.GetComponent<Renderer>().useLightProbes = false;
        yes.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        yesMaterial = yes.GetComponent<Renderer>().material;
        tempColor = yesMaterial.color;
        tempColor.a = 0.0f;
        yesMaterial.color = tempColor;
        yes.SetActive(false);
        no = new GameObject("No");
        noTextMesh = no.AddComponent<TextMesh>();
        noTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        noTextMesh.anchor = TextAnchor.MiddleCenter;
        noTextMesh.text = LocalizationManager.Instance.GetText("ExitNo");
        noTextMesh.color = Color.white;
        noTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        noTransform = no.transform;
        noTransform.parent = otherPopupRoot.transform;
        noTransform.localPosition = MultiresolutionUtility.CalculatePosition(9.0f, new Vector2(0.625f, 0.325f), cameraInterface.GetComponent<Camera>());
        noTransform.localRotation = Quaternion.identity;
        noTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(
            MultiresolutionUtility.ScreenReference.HEIGHT, 0.0060f, 0.0060f, 1.0f);
        // Same measuring as yes; ShowHoverInExit needs these values because it places the hover on
        // no first.
        Bounds noBounds = no.GetComponent<Renderer>().bounds;
        noWidth = Mathf.Abs(noBounds.max.x - noBounds.min.x);
        noHeight = Mathf.Abs(noBounds.max.y - noBounds.min.y);
        BoxCollider noBoxCollider = no.AddComponent<BoxCollider>();
        noBoxCollider.isTrigger = true;
        noBoxCollider.size = noBoxCollider.size * 1.25f;
        noInstanceID = noBoxCollider.GetInstanceID();
        no.layer = 5;
        no.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        no.GetComponent<Renderer>().receiveShadows = false;
        no.GetComponent<Renderer>().useLightProbes = false;
        no.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        noMaterial = no.GetComponent<Renderer>().material;
        tempColor = noMaterial.color;
        tempColor.a = 0.0f;
        noMaterial.color = tempColor;
        no.SetActive(false);

        // Rest scale is the x of the yes scale; a Twitch writes Vector3.one times it, so after a
        // press all three axes of that button equal this value.
        exitButtonScale = yesTransform.localScale.x;
        // Exit press shrinks to 0.875 of rest, so a rest of 0.01 gives 0.00875.
        exitButtonPressedScale = exitButtonScale * 0.875f;
        saveConflictButtonScale = yesTransform.localScale.x;
        // Save-conflict press shrinks only to 0.925 of rest, so a rest of 0.01 gives 0.00925.
        saveConflictButtonPressedScale = saveConflictButtonScale * 0.925f;

        accept = new GameObject("Accept");
        acceptTextMesh = accept.AddComponent<TextMesh>();
        acceptTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        acceptTextMesh.anchor = TextAnchor.MiddleCenter;
        acceptTextMesh.alignment = TextAlignment.Center;
        acceptTextMesh.text = "Rate now";
        acceptTextMesh.color = Color.white;
        acceptTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        acceptTransform = accept.transform;
        acceptTransform.parent = otherPopupRoot.transform;
        // Rate buttons use x values 0.3, 0.5 and 0.7 in CalculatePosition, evenly spaced by 0.2
        // around 0.5, and a larger 0.007 text scale than yes and no.
        acceptTransform.localPosition = MultiresolutionUtility.CalculatePosition(9.0f, new Vector2(0.3f, 0.325f), cameraInterface.GetComponent<Camera>());
        acceptTransform.localRotation = Quaternion.identity;
        acceptTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(
            MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 1.0f);
        // Same 1.25 collider enlargement as yes and no, so touch handling is alike for both rows.
        BoxCollider acceptBoxCollider = accept.AddComponent<BoxCollider>();
        acceptBoxCollider.isTrigger = true;
        acceptBoxCollider.size = acceptBoxCollider.size * 1.25f;
        acceptInstanceID = acceptBoxCollider.GetInstanceID();
        accept.layer = 5;
        accept.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        accept.GetComponent<Renderer>().receiveShadows = false;
        accept.GetComponent<Renderer>().useLightProbes = false;
        accept.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        acceptMaterial = accept.GetComponent<Renderer>().material;
        tempColor = acceptMaterial.color;
        tempColor.a = 0.0f;
        acceptMaterial.color = tempColor;
        accept.SetActive(false);
        remind = new GameObject("Remind");
        remindTextMesh = remind.AddComponent<TextMesh>();
        remindTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        remindTextMesh.anchor = TextAnchor.MiddleCenter;
        remindTextMesh.alignment = TextAlignment.Center;
        remindTextMesh.text = "Ask me later";
        remindTextMesh.color = Color.white;
        remindTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        remindTransform = remind.transform;
        remindTransform.parent = otherPopupRoot.transform;
        remindTransform.localPosition = MultiresolutionUtility.CalculatePosition(9.0f, new Vector2(0.5f, 0.325f), cameraInterface.GetComponent<Camera>());
        remindTransform.localRotation = Quaternion.identity;
        remindTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(
            MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 1.0f);
        BoxCollider remindBoxCollider = remind.AddComponent<BoxCollider>();
        remindBoxCollider.isTrigger = true;
        remindBoxCollider.size = remindBoxCollider.size * 1.25f;
        remindInstanceID = remindBoxCollider.GetInstanceID();
        remind.layer = 5;
        remind.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        remind.GetComponent<Renderer>().receiveShadows = false;
        remind.GetComponent<Renderer>().useLightProbes = false;
        remind.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        remindMaterial = remind.GetComponent<Renderer>().material;
        tempColor = remindMaterial.color;
        tempColor.a = 0.0f;
        remindMaterial.color = tempColor;
        remind.SetActive(false);
        decline = new GameObject("Decline");
        declineTextMesh = decline.AddComponent<TextMesh>();
        declineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
        declineTextMesh.anchor = TextAnchor.MiddleCenter;
        declineTextMesh.alignment = TextAlignment.Center;
        declineTextMesh.text = "No, thanks";
        declineTextMesh.color = Color.white;
        declineTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
        declineTransform = decline.transform;
        declineTransform.parent = otherPopupRoot.transform;
        declineTransform.localPosition = MultiresolutionUtility.CalculatePosition(9.0f, new Vector2(0.7f, 0.325f), cameraInterface.GetComponent<Camera>());
        declineTransform.localRotation = Quaternion.identity;
        declineTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(
            MultiresolutionUtility.ScreenReference.HEIGHT, 0.007f, 0.007f, 1.0f);
        BoxCollider declineBoxCollider = decline.AddComponent<BoxCollider>();
        declineBoxCollider.isTrigger = true;
        declineBoxCollider.size = declineBoxCollider.size * 1.25f;
        declineInstanceID = declineBoxCollider.GetInstanceID();
        decline.layer = 5;
        decline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        decline.GetComponent<Renderer>().receiveShadows = false;
        decline.GetComponent<Renderer>().useLightProbes = false;
        decline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        declineMaterial = decline.GetComponent<Renderer>().material;
        tempColor = declineMaterial.color;
        tempColor.a = 0.0f;
        declineMaterial.color = tempColor;
        decline.SetActive(false);
        // Rest and pressed scales come from accept only; remind and decline were given the same
        // 0.007 scale arguments and share them.
        rateButtonScale = acceptTransform.localScale.x;
        rateButtonPressedScale = rateButtonScale * 0.925f;
    }

    public void OpenStoreLink()
    {
    }

    /// <summary>
    /// Adds INTERVAL_RATE_STAGE to popupIndexStage on the RatePopupState singleton; this object
    /// keeps no copy of the value.
    /// </summary>
    public void AddIndexStageReminder()
    {
        RatePopupState.Instance.popupIndexStage += INTERVAL_RATE_STAGE;
    }

    public bool IsPopupCreated()
    {
        // Lets callers skip opening a second popup while one is showing or still fading out.
        return isPopupCreated;
    }

    public int GetYesInstanceID()
    {
        // Every ID getter returns zero until CreateInterface has run.
        return yesInstanceID;
    }

    public int GetNoInstanceID()
    {
        return noInstanceID;
    }

    public int GetAcceptInstanceID()
    {
        return acceptInstanceID;
    }

    public int GetRemindInstanceID()
    {
        return remindInstanceID;
    }

    public int GetDeclineInstanceID()
    {
        return declineInstanceID;
    }

    /// <summary>
    /// Puts the hover straight onto no with no animation, widened by HOVER_OFFSET_WIDTH and at z 1;
    /// with noWidth 1.2 and an offset of 0.3 the x scale is 1.5. Call it before MoveHoverInExit so
    /// the move starts from a known place.
    /// </summary>
    public void ShowHoverInExit()
    {
        hoverCenterTransform.localPosition = noTransform.localPosition;
        hoverCenterTransform.localRotation = noTransform.localRotation;
        hoverCenterTransform.localScale = new Vector3(noWidth + HOVER_OFFSET_WIDTH, noHeight, 1.0f);
        hoverCenter.SetActive(true);
    }

    /// <summary>
    /// Moves the hover to yes when instanceID equals yesInstanceID and to no for any other value,
    /// the rate-button IDs and zero included. Position eases per axis, rotation slerps, the width
    /// eases from the current width, and the height jumps to the target on the first pass.
    /// </summary>
    public IEnumerator MoveHoverInExit(int instanceID)
    {
        // Start values are captured once, so every pass blends from the same start and not from
        // the previous pass.
        tempHoverPosition = hoverCenterTransform.localPosition;
        tempHoverRotation = hoverCenterTransform.localRotation;
        tempHoverScale = hoverCenterTransform.localScale;

        if (instanceID == yesInstanceID)
        {
            targetHoverPosition = yesTransform.localPosition;
            targetHoverRotation = yesTransform.localRotation;
            targetHoverWidth = yesWidth;
            targetHoverHeight = yesHeight;
        }
        else
        {
            targetHoverPosition = noTransform.localPosition;
            targetHoverRotation = noTransform.localRotation;
            targetHoverWidth = noWidth;
            targetHoverHeight = noHeight;
        }

        // Added after the branch, so both targets get the same extra width that ShowHoverInExit
        // uses.
        targetHoverWidth += HOVER_OFFSET_WIDTH;

        float temp = 0.0f;

        // Each pass writes the blend for the current progress, waits, then advances; reaching 1
        // ends the loop without a final blend, which the lines after the loop supply exactly.
        while (temp < 1.0f)
        {
            hoverCenterTransform.localPosition = new Vector3(
                Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, temp),
                Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, temp),
                Mathfx.EaseOutCubic(tempHoverPosition.z, targetHoverPosition.z, temp));
            hoverCenterTransform.localRotation = Quaternion.Slerp(tempHoverRotation, targetHoverRotation, temp);
            // z is read back from the current scale, so it keeps whatever ShowHoverInExit set.
            hoverCenterTransform.localScale = new Vector3(
                Mathfx.EaseOutBack(tempHoverScale.x, targetHoverWidth, temp),
                targetHoverHeight,
                hoverCenterTransform.localScale.z);

            // A 0.01-second wait ends no earlier than the next frame, so each pass takes at least
            // one frame.
            yield return new WaitForSeconds(0.01f);

            // Progress grows by the frame time over MOVE_HOVER_DURATION, tying the move to real
            // time rather than to the number of passes.
            temp += Time.deltaTime * (1.0f / MOVE_HOVER_DURATION);
        }

        // Snaps to the exact target, because the last blended pass used a progress below 1.
        hoverCenterTransform.localPosition = targetHoverPosition;
        hoverCenterTransform.localRotation = targetHoverRotation;
        hoverCenterTransform.localScale = new Vector3(targetHoverWidth, targetHoverHeight, hoverCenterTransform.localScale.z);
    }

    /// <summary>
    /// Only deactivates; position and scale are kept, so a later MoveHoverInExit starts from the
    /// last spot unless ShowHoverInExit runs first.
    /// </summary>
    public void HideHoverCenter()
    {
        hoverCenter.SetActive(false);
    }

    /// <summary>
    /// It must run as a coroutine. Objects are activated before the fade so the first frame already
    /// draws them at alpha 0. The button texts are set back to the exit labels here, since a
    /// save-conflict popup may have replaced them.
    /// </summary>
    public IEnumerator ShowExitPopup(string titleString, string descriptionString)
    {
        // The flag is set before any fading, so callers see the popup as created for the whole
        // fade-in.
        isPopupCreated = true;
        titleTextMesh.text = titleString;
        descriptionTextMesh.text = descriptionString;
        yesTextMesh.text = LocalizationManager.Instance.GetText("ExitYes");
        noTextMesh.text = LocalizationManager.Instance.GetText("ExitNo");
        blackLayer.SetActive(true);
        title.SetActive(true);
        description.SetActive(true);
        yes.SetActive(true);
        no.SetActive(true);

        // All five alphas use one shared progress value, so they reach each level together; at a
        // deltaTime of 0.02 each rises by 0.05 per pass.
        float temp = 0.0f;

        while (temp < 1.0f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            blackLayerMaterial.color = tempColor;
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            descriptionMaterial.color = tempColor;
            tempColor = yesMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            yesMaterial.color = tempColor;
            tempColor = noMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            noMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / STEP_DURATION);
        }

        // The last pass ran with a progress below 1, so these lines set each alpha to exactly 1.
        tempColor = blackLayerMaterial.color;
        tempColor.a = 1.0f;
        blackLayerMaterial.color = tempColor;
        tempColor = titleMaterial.color;
        tempColor.a = 1.0f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 1.0f;
        descriptionMaterial.color = tempColor;
        tempColor = yesMaterial.color;
        tempColor.a = 1.0f;
        yesMaterial.color = tempColor;
        tempColor = noMaterial.color;
        tempColor.a = 1.0f;
        noMaterial.color = tempColor;
    }

    /// <summary>
    /// Fades the five exit-popup objects from alpha 1 toward 0 over STEP_DURATION, then deactivates
    /// them and clears the flag last. It does not read the current alpha, so it assumes
    /// ShowExitPopup has finished.
    /// </summary>
    public IEnumerator HideExitPopup()
    {
        float temp = 0.0f;

        while (temp < 1.0f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            blackLayerMaterial.color = tempColor;
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            descriptionMaterial.color = tempColor;
            tempColor = yesMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            yesMaterial.color = tempColor;
            tempColor = noMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            noMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / STEP_DURATION);
        }

        // Exact zeros are written before deactivation, so the next Show starts from alpha 0.
        tempColor = blackLayerMaterial.color;
        tempColor.a = 0.0f;
        blackLayerMaterial.color = tempColor;
        tempColor = titleMaterial.color;
        tempColor.a = 0.0f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 0.0f;
        descriptionMaterial.color = tempColor;
        tempColor = yesMaterial.color;
        tempColor.a = 0.0f;
        yesMaterial.color = tempColor;
        tempColor = noMaterial.color;
        tempColor.a = 0.0f;
        noMaterial.color = tempColor;
        // Deactivation follows the zero alphas, so no object vanishes while still visible.
        blackLayer.SetActive(false);
        title.SetActive(false);
        description.SetActive(false);
        yes.SetActive(false);
        no.SetActive(false);
        // Cleared only after everything is hidden, so IsPopupCreated stays true during the
        // fade-out.
        isPopupCreated = false;
    }

    /// <summary>
    /// Same fade as ShowExitPopup, with accept, remind and decline in place of yes and no; the
    /// button labels stay as CreateInterface set them.
    /// </summary>
    public IEnumerator ShowRatePopup(string titleString, string descriptionString)
    {
        isPopupCreated = true;
        titleTextMesh.text = titleString;
        descriptionTextMesh.text = descriptionString;
        blackLayer.SetActive(true);
        title.SetActive(true);
        description.SetActive(true);
        accept.SetActive(true);
        remind.SetActive(true);
        decline.SetActive(true);

        float temp = 0.0f;

        // Six alphas share one progress, so the dimming layer, texts and three buttons appear
        // together.
        while (temp < 1.0f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            blackLayerMaterial.color = tempColor;
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            descriptionMaterial.color = tempColor;
            tempColor = acceptMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            acceptMaterial.color = tempColor;
            tempColor = remindMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            remindMaterial.color = tempColor;
            tempColor = declineMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            declineMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / STEP_DURATION);
        }

        // Exact 1 alphas after the loop, for the same reason as in ShowExitPopup.
        tempColor = blackLayerMaterial.color;
        tempColor.a = 1.0f;
        blackLayerMaterial.color = tempColor;
        tempColor = titleMaterial.color;
        tempColor.a = 1.0f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 1.0f;
        descriptionMaterial.color = tempColor;
        tempColor = acceptMaterial.color;
        tempColor.a = 1.0f;
        acceptMaterial.color = tempColor;
        tempColor = remindMaterial.color;
        tempColor.a = 1.0f;
        remindMaterial.color = tempColor;
        tempColor = declineMaterial.color;
        tempColor.a = 1.0f;
        declineMaterial.color = tempColor;
    }

    /// <summary>
    /// Mirror of ShowRatePopup: fades the six rate objects to 0, deactivates them and clears the
    /// flag last.
    /// </summary>
    public IEnumerator HideRatePopup()
    {
        float temp = 0.0f;

        while (temp < 1.0f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            blackLayerMaterial.color = tempColor;
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            descriptionMaterial.color = tempColor;
            tempColor = acceptMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            acceptMaterial.color = tempColor;
            tempColor = remindMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            remindMaterial.color = tempColor;
            tempColor = declineMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            declineMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / STEP_DURATION);
        }

        tempColor = blackLayerMaterial.color;
        tempColor.a = 0.0f;
        blackLayerMaterial.color = tempColor;
        tempColor = titleMaterial.color;
        tempColor.a = 0.0f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 0.0f;
        descriptionMaterial.color = tempColor;
        tempColor = acceptMaterial.color;
        tempColor.a = 0.0f;
        acceptMaterial.color = tempColor;
        tempColor = remindMaterial.color;
        tempColor.a = 0.0f;
        remindMaterial.color = tempColor;
        tempColor = declineMaterial.color;
        tempColor.a = 0.0f;
        declineMaterial.color = tempColor;
        // Only the rate objects are deactivated; yes and no are left as they are.
        blackLayer.SetActive(false);
        title.SetActive(false);
        description.SetActive(false);
        accept.SetActive(false);
        remind.SetActive(false);
        decline.SetActive(false);
        isPopupCreated = false;
    }

    /// <summary>
    /// Reuses the yes and no objects with the cloud label on yes and the local label on no, so
    /// callers still tell the choice apart with the yes and no IDs.
    /// </summary>
    public IEnumerator ShowSaveConflictPopup(string titleString, string descriptionString)
    {
        isPopupCreated = true;
        titleTextMesh.text = titleString;
        descriptionTextMesh.text = descriptionString;
        yesTextMesh.text = LocalizationManager.Instance.GetText("SaveConflictCloud");
        noTextMesh.text = LocalizationManager.Instance.GetText("SaveConflictLocal");
        blackLayer.SetActive(true);
        title.SetActive(true);
        description.SetActive(true);
        yes.SetActive(true);
        no.SetActive(true);

        // Same fade and progress step as ShowExitPopup over the same five objects.
        float temp = 0.0f;

        while (temp < 1.0f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            blackLayerMaterial.color = tempColor;
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            descriptionMaterial.color = tempColor;
            tempColor = yesMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            yesMaterial.color = tempColor;
            tempColor = noMaterial.color;
            tempColor.a = Mathfx.Linear(0.0f, 1.0f, temp);
            noMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / STEP_DURATION);
        }

        tempColor = blackLayerMaterial.color;
        tempColor.a = 1.0f;
        blackLayerMaterial.color = tempColor;
        tempColor = titleMaterial.color;
        tempColor.a = 1.0f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 1.0f;
        descriptionMaterial.color = tempColor;
        tempColor = yesMaterial.color;
        tempColor.a = 1.0f;
        yesMaterial.color = tempColor;
        tempColor = noMaterial.color;
        tempColor.a = 1.0f;
        noMaterial.color = tempColor;
    }

    /// <summary>
    /// Same fade-out and deactivation as HideExitPopup; the cloud and local labels stay until the
    /// next Show sets other texts.
    /// </summary>
    public IEnumerator HideSaveConflictPopup()
    {
        float temp = 0.0f;

        while (temp < 1.0f)
        {
            tempColor = blackLayerMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            blackLayerMaterial.color = tempColor;
            tempColor = titleMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            titleMaterial.color = tempColor;
            tempColor = descriptionMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            descriptionMaterial.color = tempColor;
            tempColor = yesMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            yesMaterial.color = tempColor;
            tempColor = noMaterial.color;
            tempColor.a = Mathfx.Linear(1.0f, 0.0f, temp);
            noMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / STEP_DURATION);
        }

        tempColor = blackLayerMaterial.color;
        tempColor.a = 0.0f;
        blackLayerMaterial.color = tempColor;
        tempColor = titleMaterial.color;
        tempColor.a = 0.0f;
        titleMaterial.color = tempColor;
        tempColor = descriptionMaterial.color;
        tempColor.a = 0.0f;
        descriptionMaterial.color = tempColor;
        tempColor = yesMaterial.color;
        tempColor.a = 0.0f;
        yesMaterial.color = tempColor;
        tempColor = noMaterial.color;
        tempColor.a = 0.0f;
        noMaterial.color = tempColor;
        blackLayer.SetActive(false);
        title.SetActive(false);
        description.SetActive(false);
        yes.SetActive(false);
        no.SetActive(false);
        // Cleared last, as in the other Hide coroutines.
        isPopupCreated = false;
    }

    /// <summary>
    /// Shrinks yes to its pressed scale over TWITCH_DURATION, then grows it back over another
    /// TWITCH_DURATION. isExitPopup picks the 0.875 exit factor or the 0.925 save-conflict factor;
    /// for an exit popup with a rest of 0.01 the scale goes toward 0.00875 and back.
    /// </summary>
    public IEnumerator TwitchYes(bool isExitPopup)
    {
        float temp = 0.0f;

        while (temp < 1.0f)
        {
            yesTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(
                isExitPopup ? exitButtonScale : saveConflictButtonScale,
                isExitPopup ? exitButtonPressedScale : saveConflictButtonPressedScale,
                temp);

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / TWITCH_DURATION);
        }

        // Progress resets so the release half runs its own full duration.
        temp = 0.0f;

        while (temp < 1.0f)
        {
            yesTransform.localScale = Vector3.one * Mathfx.EaseInQuad(
                isExitPopup ? exitButtonPressedScale : saveConflictButtonPressedScale,
                isExitPopup ? exitButtonScale : saveConflictButtonScale,
                temp);

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / TWITCH_DURATION);
        }

        // Snaps to the exact rest scale, because the last pass of the release loop used a progress
        // below 1.
        yesTransform.localScale = Vector3.one * (isExitPopup ? exitButtonScale : saveConflictButtonScale);
    }

    /// <summary>
    /// Same press as TwitchYes, applied to no with the same isExitPopup choice of scales.
    /// </summary>
    public IEnumerator TwitchNo(bool isExitPopup)
    {
        float temp = 0.0f;

        while (temp < 1.0f)
        {
            noTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(
                isExitPopup ? exitButtonScale : saveConflictButtonScale,
                isExitPopup ? exitButtonPressedScale : saveConflictButtonPressedScale,
                temp);

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / TWITCH_DURATION);
        }

        temp = 0.0f;

        while (temp < 1.0f)
        {
            noTransform.localScale = Vector3.one * Mathfx.EaseInQuad(
                isExitPopup ? exitButtonPressedScale : saveConflictButtonPressedScale,
                isExitPopup ? exitButtonScale : saveConflictButtonScale,
                temp);

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / TWITCH_DURATION);
        }

        // Exact rest scale after the release, as in TwitchYes.
        noTransform.localScale = Vector3.one * (isExitPopup ? exitButtonScale : saveConflictButtonScale);
    }

    /// <summary>
    /// Press on accept using the shared rate scales; a rest of 0.01 goes toward 0.00925 and back.
    /// </summary>
    public IEnumerator TwitchAccept()
    {
        float temp = 0.0f;

        while (temp < 1.0f)
        {
            acceptTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(
                rateButtonScale,
                rateButtonPressedScale,
                temp);

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / TWITCH_DURATION);
        }

        temp = 0.0f;

        while (temp < 1.0f)
        {
            acceptTransform.localScale = Vector3.one * Mathfx.EaseInQuad(
                rateButtonPressedScale,
                rateButtonScale,
                temp);

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / TWITCH_DURATION);
        }

        acceptTransform.localScale = Vector3.one * rateButtonScale;
    }

    /// <summary>
    /// Same press as TwitchAccept on remind, with the same shared rate scales.
    /// </summary>
    public IEnumerator TwitchRemind()
    {
        float temp = 0.0f;

        while (temp < 1.0f)
        {
            remindTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(
                rateButtonScale,
                rateButtonPressedScale,
                temp);

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / TWITCH_DURATION);
        }

        temp = 0.0f;

        while (temp < 1.0f)
        {
            remindTransform.localScale = Vector3.one * Mathfx.EaseInQuad(
                rateButtonPressedScale,
                rateButtonScale,
                temp);

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / TWITCH_DURATION);
        }

        remindTransform.localScale = Vector3.one * rateButtonScale;
    }

    /// <summary>
    /// Same press as TwitchAccept on decline; the final line restores the exact shared rest scale.
    /// </summary>
    public IEnumerator TwitchDecline()
    {
        float temp = 0.0f;

        while (temp < 1.0f)
        {
            declineTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(
                rateButtonScale,
                rateButtonPressedScale,
                temp);

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / TWITCH_DURATION);
        }

        temp = 0.0f;

        while (temp < 1.0f)
        {
            declineTransform.localScale = Vector3.one * Mathfx.EaseInQuad(
                rateButtonPressedScale,
                rateButtonScale,
                temp);

            yield return new WaitForSeconds(0.01f);

            temp += Time.deltaTime * (1.0f / TWITCH_DURATION);
        }

        declineTransform.localScale = Vector3.one * rateButtonScale;
    }
}
