/*
 * Builds and animates a difficulty selection screen that is fixed to the camera. It has a heading,
 * three info texts, three labelled circular buttons and a bottom note. CreateInterface must run
 * first: it creates every object and parents it to Camera.main. It leaves all but the heading
 * inactive and stores the transforms, materials and collider IDs that every other method uses. The
 * IEnumerator methods are coroutines that a MonoBehaviour has to start; they switch objects on,
 * ease position, scale or alpha over about 0.4 s, then snap to the exact end values. The circles'
 * collider IDs let a hit be matched to a difficulty, and the Hover and Twitch methods resize one
 * circle for feedback.
 */
using UnityEngine;
using System.Collections;
using Rewired;

/// <summary>
/// A plain class rather than a MonoBehaviour, so it has no Update or StartCoroutine of its own;
/// whoever owns it calls CreateInterface once and starts the coroutines it returns.
/// </summary>
public class DifficultySettingInterface {

	/// <summary>
	/// The fade loops advance progress by Time.deltaTime * 2.5 per step, so each runs about 1 / 2.5
	/// = 0.4 s, the same as this value.
	/// </summary>
	private const float STEP_DURATION = 0.4f;
	/// <summary>
	/// The twitch loops advance by Time.deltaTime * 12.5, so each half takes about 1 / 12.5 = 0.08
	/// s, the same as this value.
	/// </summary>
	private const float TWITCH_DURATION = 0.08f;

	// GameObjects

	private GameObject chooseDifficulty;
	
	/// <summary>
	/// Each info text has a resting In position and an Out position above it that it slides down
	/// from. Its material is this renderer's own instance, so its alpha can change without altering
	/// the font's shared material.
	/// </summary>
	private GameObject easyInfo;
	private Transform easyInfoTransform;
	private Vector3 easyInfoInPosition;
	private Vector3 easyInfoOutPosition;
	private Material easyInfoMaterial;
	
	/// <summary>
	/// Same set of fields as the easy group, for the middle column at x 0.5.
	/// </summary>
	private GameObject normalInfo;
	private Transform normalInfoTransform;
	private Vector3 normalInfoInPosition;
	private Vector3 normalInfoOutPosition;
	private Material normalInfoMaterial;

	/// <summary>
	/// Same set of fields again, for the right column at x 0.825.
	/// </summary>
	private GameObject hardInfo;
	private Transform hardInfoTransform;
	private Vector3 hardInfoInPosition;
	private Vector3 hardInfoOutPosition;
	private Material hardInfoMaterial;


	/// <summary>
	/// Title materials are kept so FadeInDifficultyButton can raise each label's alpha.
	/// </summary>
	private GameObject easyTitle;
	private Material easyTitleMaterial;

	private GameObject normalTitle;
	private Material normalTitleMaterial;

	private GameObject hardTitle;
	private Material hardTitleMaterial;
	
	/// <summary>
	/// The stored ID belongs to the circle's BoxCollider, not its GameObject, so it matches
	/// collider.GetInstanceID() of a hit, not gameObject.GetInstanceID().
	/// </summary>
	private GameObject easyCircle;
	private Transform easyCircleTransform;
	private int easyCircleInstanceID;
	private Material easyCircleMaterial;
	
	private GameObject normalCircle;
	private Transform normalCircleTransform;
	private int normalCircleInstanceID;
	private Material normalCircleMaterial;

	private GameObject hardCircle;
	private Transform hardCircleTransform;
	private int hardCircleInstanceID;
	private Material hardCircleMaterial;

	/// <summary>
	/// Base, pressed and hover sizes for the circles, all derived from the easy circle's X scale
	/// once CreateInterface has set it.
	/// </summary>
	private float difficultyButtonScale;
	private float difficultyButtonPressedScale;
	private float difficultyButtonHoverScale;

	private GameObject noteInfo;
	private Material noteInfoMaterial;

	/// <summary>
	/// Scratch colour shared by every alpha change; each read, modify and write of a material
	/// colour finishes before any yield, so coroutines running together do not disturb each other's
	/// value.
	/// </summary>
	private Color tempColor;

	/// <summary>
	/// Creates nothing; until CreateInterface runs, the object fields are null and the ID getters
	/// return 0.
	/// </summary>
	public DifficultySettingInterface() {}
	
	/// <summary>
	/// Builds every object in one pass. Camera.main must exist, because every object is placed
	/// relative to it and moves with the camera. The Vector2 arguments are fractions in 0..1: x
	/// 0.175, 0.5 and 0.825 give the three columns, y 0.925, 0.725, 0.45 and 0.075 the rows from
	/// top to bottom.
	/// </summary>
	public void CreateInterface() {
		// Template mesh that is cloned once for each of the three circles.
		GameObject planeReference = (GameObject) Resources.Load("Geometry/ModifiedPlane");

		// choose difficulty

		chooseDifficulty = new GameObject("ChooseDifficulty");
		// The renderer is also given the font's material further down, because a TextMesh draws
		// its glyphs through its renderer's material.
		TextMesh chooseDifficulty3DText = chooseDifficulty.AddComponent<TextMesh>();
		chooseDifficulty3DText.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		chooseDifficulty3DText.anchor = TextAnchor.MiddleCenter;
		chooseDifficulty3DText.alignment = TextAlignment.Center;
		chooseDifficulty3DText.text = LocalizationManager.Instance.GetText("DifficultySettingTitle");
		chooseDifficulty3DText.color = Color.white;
		chooseDifficulty.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform chooseDifficultyTransform = chooseDifficulty.transform;
		chooseDifficultyTransform.parent = Camera.main.transform;
		chooseDifficultyTransform.localPosition = MultiresolutionUtility.CalculatePosition(0.3f, new Vector2(0.5f, 0.925f), Camera.main);
		chooseDifficultyTransform.localRotation = Quaternion.identity;
		// Scale is computed against the screen width; the heading uses 0.004, twice the 0.002 of
		// the info texts.
		chooseDifficultyTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1f);
		// Shadows, light probes and reflection probes are turned off so scene lighting does not
		// affect the overlay text.
		chooseDifficulty.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		chooseDifficulty.GetComponent<Renderer>().receiveShadows = false;
		chooseDifficulty.GetComponent<Renderer>().useLightProbes = false;
		chooseDifficulty.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		// The heading is the only object left active and opaque here; everything else waits for a
		// fade coroutine.
		chooseDifficulty.SetActive(true);

		// difficulty panel

		// easy

		easyInfo = new GameObject("EasyInfo");
		TextMesh easyInfoText = easyInfo.AddComponent<TextMesh>();
		easyInfoText.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		easyInfoText.anchor = TextAnchor.MiddleCenter;
		easyInfoText.alignment = TextAlignment.Center;
		easyInfoText.text = LocalizationManager.Instance.GetText("DifficultySettingEasyInfo");
		easyInfoText.color = Color.white;
		easyInfo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		easyInfoTransform = easyInfo.transform;
		easyInfoTransform.parent = Camera.main.transform;
		easyInfoTransform.localRotation = Quaternion.identity;
		easyInfoTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.002f, 0.002f, 1f);
		easyInfo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		easyInfo.GetComponent<Renderer>().receiveShadows = false;
		easyInfo.GetComponent<Renderer>().useLightProbes = false;
		easyInfo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		// Reading Renderer.material gives a copy unique to this renderer. Setting its alpha to 0
		// therefore hides only this text and leaves the font's shared material, used by the other
		// texts, opaque.
		easyInfoMaterial = easyInfo.GetComponent<Renderer>().material;
		tempColor = easyInfoMaterial.color;
		tempColor.a = 0f;
		easyInfoMaterial.color = tempColor;
		easyInfoInPosition = MultiresolutionUtility.CalculatePosition(0.2f, new Vector2(0.175f, 0.725f), Camera.main);
		// The out position is the resting point raised by 6% of Screen.height in local Y; at a
		// height of 1080 that is 0.06 * 1080 = 64.8 units higher. FadeInDifficultyInfo slides the
		// text down from there.
		easyInfoOutPosition = easyInfoInPosition + new Vector3(0f, 0.06f, 0f) * Screen.height;
		// Starting at the out position matches the first fade step, where progress 0 gives the out
		// position, so the text does not jump when it appears.
		easyInfoTransform.localPosition = easyInfoOutPosition;
		easyInfo.SetActive(false);

		// normal

		normalInfo = new GameObject("NormalInfo");
		TextMesh normalInfoText = normalInfo.AddComponent<TextMesh>();
		normalInfoText.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		normalInfoText.anchor = TextAnchor.MiddleCenter;
		normalInfoText.alignment = TextAlignment.Center;
		normalInfoText.text = LocalizationManager.Instance.GetText("DifficultySettingNormalInfo");
		normalInfoText.color = Color.white;
		normalInfo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		normalInfoTransform = normalInfo.transform;
		normalInfoTransform.parent = Camera.main.transform;
		normalInfoTransform.localRotation = Quaternion.identity;
		normalInfoTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.002f, 0.002f, 1f);
		normalInfo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		normalInfo.GetComponent<Renderer>().receiveShadows = false;
		normalInfo.GetComponent<Renderer>().useLightProbes = false;
		normalInfo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		normalInfoMaterial = normalInfo.GetComponent<Renderer>().material;
		tempColor = normalInfoMaterial.color;
		tempColor.a = 0f;
		normalInfoMaterial.color = tempColor;
		// Middle column; the offset is built the same way as for the easy text.
		normalInfoInPosition = MultiresolutionUtility.CalculatePosition(0.2f, new Vector2(0.5f, 0.725f), Camera.main);
		normalInfoOutPosition = normalInfoInPosition + new Vector3(0f, 0.06f, 0f) * Screen.height;
		normalInfoTransform.localPosition = normalInfoOutPosition;
		normalInfo.SetActive(false);

		// hard

		hardInfo = new GameObject("HardInfo");
		TextMesh hardInfoText = hardInfo.AddComponent<TextMesh>();
		hardInfoText.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		hardInfoText.anchor = TextAnchor.MiddleCenter;
		hardInfoText.alignment = TextAlignment.Center;
		hardInfoText.text = LocalizationManager.Instance.GetText("DifficultySettingHardInfo");
		hardInfoText.color = Color.white;
		hardInfo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		hardInfoTransform = hardInfo.transform;
		hardInfoTransform.parent = Camera.main.transform;
		hardInfoTransform.localRotation = Quaternion.identity;
		hardInfoTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.002f, 0.002f, 1f);
		hardInfo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		hardInfo.GetComponent<Renderer>().receiveShadows = false;
		hardInfo.GetComponent<Renderer>().useLightProbes = false;
		hardInfo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		hardInfoMaterial = hardInfo.GetComponent<Renderer>().material;
		tempColor = hardInfoMaterial.color;
		tempColor.a = 0f;
		hardInfoMaterial.color = tempColor;
		// Right column, same offset rule.
		hardInfoInPosition = MultiresolutionUtility.CalculatePosition(0.2f, new Vector2(0.825f, 0.725f), Camera.main);
		hardInfoOutPosition = hardInfoInPosition + new Vector3(0f, 0.06f, 0f) * Screen.height;
		hardInfoTransform.localPosition = hardInfoOutPosition;
		hardInfo.SetActive(false);

		// title
		
		// easy
		easyTitle = new GameObject("EasyTitle");
		TextMesh easyTitleText = easyTitle.AddComponent<TextMesh>();
		easyTitleText.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		easyTitleText.anchor = TextAnchor.MiddleCenter;
		easyTitleText.alignment = TextAlignment.Center;
		// Label text comes from LocalizationKey.DIFFICULTY at indices 1, 2 and 3 for the left,
		// middle and right columns.
		easyTitleText.text = LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[1]);
		easyTitleText.color = Color.white;
		easyTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform easyTitleTransform = easyTitle.transform;
		easyTitleTransform.parent = Camera.main.transform;
		// Uses the same point (0.175, 0.45) as the easy circle and differs only in the first
		// argument (8 against 9), so the label sits over its button.
		easyTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition(8f, new Vector2(0.175f, 0.45f), Camera.main);
		easyTitleTransform.localRotation = Quaternion.identity;
		easyTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0045f, 0.0045f, 1f);
		easyTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		easyTitle.GetComponent<Renderer>().receiveShadows = false;
		easyTitle.GetComponent<Renderer>().useLightProbes = false;
		easyTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		easyTitleMaterial = easyTitle.GetComponent<Renderer>().material;
		tempColor = easyTitleMaterial.color;
		// Alpha is set to 1 here, but the object stays inactive, and FadeInDifficultyButton sets
		// it to the eased value at progress 0 on its first step.
		tempColor.a = 1f;
		easyTitleMaterial.color = tempColor;
		easyTitle.SetActive(false);

		// normal
		normalTitle = new GameObject("NormalTitle");
		TextMesh normalTitleText = normalTitle.AddComponent<TextMesh>();
		normalTitleText.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		normalTitleText.anchor = TextAnchor.MiddleCenter;
		normalTitleText.alignment = TextAlignment.Center;
		normalTitleText.text = LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[2]);
		normalTitleText.color = Color.white;
		normalTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform normalTitleTransform = normalTitle.transform;
		normalTitleTransform.parent = Camera.main.transform;
		normalTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition(8f, new Vector2(0.5f, 0.45f), Camera.main);
		normalTitleTransform.localRotation = Quaternion.identity;
		normalTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0045f, 0.0045f, 1f);
		normalTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		normalTitle.GetComponent<Renderer>().receiveShadows = false;
		normalTitle.GetComponent<Renderer>().useLightProbes = false;
		normalTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		normalTitleMaterial = normalTitle.GetComponent<Renderer>().material;
		tempColor = normalTitleMaterial.color;
		tempColor.a = 1f;
		normalTitleMaterial.color = tempColor;
		normalTitle.SetActive(false);

		// hard
		hardTitle = new GameObject("HardTitle");
		TextMesh hardTitleText = hardTitle.AddComponent<TextMesh>();
		hardTitleText.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		hardTitleText.anchor = TextAnchor.MiddleCenter;
		hardTitleText.alignment = TextAlignment.Center;
		hardTitleText.text = LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[3]);
		hardTitleText.color = Color.white;
		hardTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform hardTitleTransform = hardTitle.transform;
		hardTitleTransform.parent = Camera.main.transform;
		// Right title, paired with the hard circle at (0.825, 0.45).
		hardTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition(8f, new Vector2(0.825f, 0.45f), Camera.main);
		hardTitleTransform.localRotation = Quaternion.identity;
		hardTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0045f, 0.0045f, 1f);
		hardTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		hardTitle.GetComponent<Renderer>().receiveShadows = false;
		hardTitle.GetComponent<Renderer>().useLightProbes = false;
		hardTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		hardTitleMaterial = hardTitle.GetComponent<Renderer>().material;
		tempColor = hardTitleMaterial.color;
		tempColor.a = 1f;
		hardTitleMaterial.color = tempColor;
		hardTitle.SetActive(false);

		
		// easy circle
		easyCircle = GameObject.Instantiate(planeReference);
		easyCircle.name = "EasyCircle";
		easyCircle.GetComponent<Renderer>().material = (Material) Resources.Load("Opening/DifficultyCircle");
		easyCircleTransform = easyCircle.transform;
		easyCircleTransform.parent = Camera.main.transform;
		easyCircleTransform.localPosition = MultiresolutionUtility.CalculatePosition(9f, new Vector2(0.175f, 0.45f), Camera.main);
		easyCircleTransform.localRotation = Quaternion.Euler(0f, 180f, 270f);
		// A Z scale of 0 flattens the plane; 0.2 of the width reference sets the size that later
		// becomes difficultyButtonScale.
		easyCircleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.2f, 0.2f, 0f);
		// A BoxCollider added to an object with a mesh sizes itself to the mesh bounds.
		// Multiplying by 1.25 makes the hit area a quarter larger than the drawn circle on each
		// axis, and as a trigger it registers hits without physical collisions.
		BoxCollider easyCircleBoxCollider = easyCircle.AddComponent<BoxCollider>();
		easyCircleBoxCollider.isTrigger = true;
		easyCircleBoxCollider.size = easyCircleBoxCollider.size * 1.25f;
		// The collider's ID is handed out by GetEasyCircleInstanceID for matching.
		easyCircleInstanceID = easyCircleBoxCollider.GetInstanceID();
		easyCircleMaterial = easyCircle.GetComponent<Renderer>().material;
		tempColor = easyCircleMaterial.color;
		// The circle starts invisible; FadeInDifficultyButton also grows it from zero scale.
		tempColor.a = 0f;
		easyCircleMaterial.color = tempColor;
		easyCircle.SetActive(false);
		
		
		// normal circle
		normalCircle = GameObject.Instantiate(planeReference);
		normalCircle.name = "NormalCircle";
		normalCircle.GetComponent<Renderer>().material = (Material) Resources.Load("Opening/DifficultyCircle");
		normalCircleTransform = normalCircle.transform;
		normalCircleTransform.parent = Camera.main.transform;
		normalCircleTransform.localPosition = MultiresolutionUtility.CalculatePosition(9f, new Vector2(0.5f, 0.45f), Camera.main);
		normalCircleTransform.localRotation = Quaternion.Euler(0f, 180f, 270f);
		normalCircleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.2f, 0.2f, 0f);
		BoxCollider normalCircleBoxCollider = normalCircle.AddComponent<BoxCollider>();
		normalCircleBoxCollider.isTrigger = true;
		normalCircleBoxCollider.size = normalCircleBoxCollider.size * 1.25f;
		normalCircleInstanceID = normalCircleBoxCollider.GetInstanceID();
		normalCircleMaterial = normalCircle.GetComponent<Renderer>().material;
		tempColor = normalCircleMaterial.color;
		tempColor.a = 0f;
		normalCircleMaterial.color = tempColor;
		normalCircle.SetActive(false);


		// hard circle
		hardCircle = GameObject.Instantiate(planeReference);
		hardCircle.name = "HardCircle";
		hardCircle.GetComponent<Renderer>().material = (Material) Resources.Load("Opening/DifficultyCircle");
		hardCircleTransform = hardCircle.transform;
		hardCircleTransform.parent = Camera.main.transform;
		hardCircleTransform.localPosition = MultiresolutionUtility.CalculatePosition(9f, new Vector2(0.825f, 0.45f), Camera.main);
		hardCircleTransform.localRotation = Quaternion.Euler(0f, 180f, 270f);
		hardCircleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.2f, 0.2f, 0f);
		BoxCollider hardCircleBoxCollider = hardCircle.AddComponent<BoxCollider>();
		hardCircleBoxCollider.isTrigger = true;
		hardCircleBoxCollider.size = hardCircleBoxCollider.size * 1.25f;
		hardCircleInstanceID = hardCircleBoxCollider.GetInstanceID();
		hardCircleMaterial = hardCircle.GetComponent<Renderer>().material;
		tempColor = hardCircleMaterial.color;
		tempColor.a = 0f;
		hardCircleMaterial.color = tempColor;
		hardCircle.SetActive(false);

		// All three circles received the same scale call, so the easy one gives the shared base.
		// For example, a base of 2 gives pressed 2 * 0.925 = 1.85 and hover 2 * 1.125 = 2.25.
		difficultyButtonScale = easyCircleTransform.localScale.x;
		difficultyButtonPressedScale = difficultyButtonScale * 0.925f;
		difficultyButtonHoverScale = difficultyButtonScale * 1.125f;

		// note info

		noteInfo = new GameObject("NoteInfo");
		TextMesh noteInfoText = noteInfo.AddComponent<TextMesh>();
		noteInfoText.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		noteInfoText.anchor = TextAnchor.MiddleCenter;
		noteInfoText.alignment = TextAlignment.Center;
		noteInfoText.text = LocalizationManager.Instance.GetText("DifficultySettingNoteInfoComputer");
		noteInfoText.color = Color.white;
		noteInfo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform noteInfoTransform = noteInfo.transform;
		noteInfoTransform.parent = Camera.main.transform;
		// The bottom note sits at (0.5, 0.075), mirroring the heading at y 0.925.
		noteInfoTransform.localPosition = MultiresolutionUtility.CalculatePosition(0.3f, new Vector2(0.5f, 0.075f), Camera.main);
		noteInfoTransform.localRotation = Quaternion.identity;
		noteInfoTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0025f, 0.0025f, 1f);
		noteInfo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		noteInfo.GetComponent<Renderer>().receiveShadows = false;
		noteInfo.GetComponent<Renderer>().useLightProbes = false;
		noteInfo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		noteInfoMaterial = noteInfo.GetComponent<Renderer>().material;
		tempColor = noteInfoMaterial.color;
		// As with the titles, the alpha of 1 only lasts until FadeInNoteInfo's first step sets it
		// to the eased value at progress 0.
		tempColor.a = 1f;
		noteInfoMaterial.color = tempColor;
		noteInfo.SetActive(false);
	}

	/// <summary>
	/// Returns 0 until CreateInterface has run, since the field is still an unset int.
	/// </summary>
	public int GetEasyCircleInstanceID() {
		return easyCircleInstanceID;
	}
	
	public int GetNormalCircleInstanceID() {
		return normalCircleInstanceID;
	}
	
	public int GetHardCircleInstanceID() {
		return hardCircleInstanceID;
	}

	/// <summary>
	/// Activates the three info texts. Each step then eases them from their out position down to
	/// their in position with EaseOutCubic, while their alpha is eased from 0 to 1 with EaseInQuad.
	/// </summary>
	public IEnumerator FadeInDifficultyInfo() {
		easyInfo.SetActive(true);
		normalInfo.SetActive(true);
		hardInfo.SetActive(true);
		
		// Progress i grows by the last frame's time times 2.5. At 60 fps that is about 0.0417 per
		// step, around 24 steps. WaitForSeconds(0.01f) usually resumes on the next frame, so the
		// speed follows frame time rather than the 0.01 s wait.
		for(float i = 0f; i < 1f; i = i + Time.deltaTime * 2.5f) {
			// Each axis is eased on its own from the out value to the in value, using the same
			// progress for all three texts so they move together.
			easyInfoTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(easyInfoOutPosition.x, easyInfoInPosition.x, i), Mathfx.EaseOutCubic(easyInfoOutPosition.y, easyInfoInPosition.y, i), Mathfx.EaseOutCubic(easyInfoOutPosition.z, easyInfoInPosition.z, i));
			normalInfoTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(normalInfoOutPosition.x, normalInfoInPosition.x, i), Mathfx.EaseOutCubic(normalInfoOutPosition.y, normalInfoInPosition.y, i), Mathfx.EaseOutCubic(normalInfoOutPosition.z, normalInfoInPosition.z, i));
			hardInfoTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(hardInfoOutPosition.x, hardInfoInPosition.x, i), Mathfx.EaseOutCubic(hardInfoOutPosition.y, hardInfoInPosition.y, i), Mathfx.EaseOutCubic(hardInfoOutPosition.z, hardInfoInPosition.z, i));
			
			tempColor = easyInfoMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			easyInfoMaterial.color = tempColor;
			tempColor = normalInfoMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			normalInfoMaterial.color = tempColor;
			tempColor = hardInfoMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			hardInfoMaterial.color = tempColor;
			
			// Yielding after the writes lets the frame render these values before the next step.
			yield return new WaitForSeconds(0.01f);
		}
		
		// The loop exits once i reaches 1 without drawing that step, so the last frame drawn falls
		// short of the target; these lines snap position and alpha to their exact end values.
		easyInfoTransform.localPosition = easyInfoInPosition;
		normalInfoTransform.localPosition = normalInfoInPosition;
		hardInfoTransform.localPosition = hardInfoInPosition;
		
		tempColor = easyInfoMaterial.color;
		tempColor.a = 1f;
		easyInfoMaterial.color = tempColor;
		tempColor = normalInfoMaterial.color;
		tempColor.a = 1f;
		normalInfoMaterial.color = tempColor;
		tempColor = hardInfoMaterial.color;
		tempColor.a = 1f;
		hardInfoMaterial.color = tempColor;
	}

	/// <summary>
	/// Shows the three titles and circles together. The circles grow from zero to
	/// difficultyButtonScale while the titles and circles fade from alpha 0 to 1 over about 0.4 s.
	/// </summary>
	public IEnumerator FadeInDifficultyButton() {
		easyTitle.SetActive(true);
		normalTitle.SetActive(true);
		hardTitle.SetActive(true);
		easyCircle.SetActive(true);
		normalCircle.SetActive(true);
		hardCircle.SetActive(true);
		
		for(float i = 0f; i < 1f; i = i + Time.deltaTime * 2.5f) {
			// Z stays 0, as set in CreateInterface, so the plane stays flat while X and Y grow.
			easyCircleTransform.localScale = new Vector3(1f, 1f, 0f) * Mathfx.EaseOutCubic(0f, difficultyButtonScale, i);
			normalCircleTransform.localScale = new Vector3(1f, 1f, 0f) * Mathfx.EaseOutCubic(0f, difficultyButtonScale, i);
			hardCircleTransform.localScale = new Vector3(1f, 1f, 0f) * Mathfx.EaseOutCubic(0f, difficultyButtonScale, i);
			
			tempColor = easyTitleMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			easyTitleMaterial.color = tempColor;
			tempColor = normalTitleMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			normalTitleMaterial.color = tempColor;
			tempColor = hardTitleMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			hardTitleMaterial.color = tempColor;

			tempColor = easyCircleMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			easyCircleMaterial.color = tempColor;
			tempColor = normalCircleMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			normalCircleMaterial.color = tempColor;
			tempColor = hardCircleMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			hardCircleMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
		}
		
		// Snap to the exact base scale and full alpha, for the same reason as at the end of
		// FadeInDifficultyInfo.
		easyCircleTransform.localScale = new Vector3(1f, 1f, 0f) * difficultyButtonScale;
		normalCircleTransform.localScale = new Vector3(1f, 1f, 0f) * difficultyButtonScale;
		hardCircleTransform.localScale = new Vector3(1f, 1f, 0f) * difficultyButtonScale;
		
		tempColor = easyTitleMaterial.color;
		tempColor.a = 1f;
		easyTitleMaterial.color = tempColor;
		tempColor = normalTitleMaterial.color;
		tempColor.a = 1f;
		normalTitleMaterial.color = tempColor;
		tempColor = hardTitleMaterial.color;
		tempColor.a = 1f;
		hardTitleMaterial.color = tempColor;
		
		tempColor = easyCircleMaterial.color;
		tempColor.a = 1f;
		easyCircleMaterial.color = tempColor;
		tempColor = normalCircleMaterial.color;
		tempColor.a = 1f;
		normalCircleMaterial.color = tempColor;
		tempColor = hardCircleMaterial.color;
		tempColor.a = 1f;
		hardCircleMaterial.color = tempColor;
	}

	/// <summary>
	/// Fades the bottom note in over about 0.4 s with the same progress rule as the other fades.
	/// </summary>
	public IEnumerator FadeInNoteInfo() {
		noteInfo.SetActive(true);
		
		for(float i = 0f; i < 1f; i = i + Time.deltaTime * 2.5f) {
			tempColor = noteInfoMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, i);
			noteInfoMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		
		tempColor = noteInfoMaterial.color;
		tempColor.a = 1f;
		noteInfoMaterial.color = tempColor;
	}

	/// <summary>
	/// Enlarges the easy circle to hover size and returns the other two to base, so after any Hover
	/// call only one circle is enlarged. Unlike the fade, this sets all three axes, Z included.
	/// </summary>
	public void HoverEasyCircle() {
		easyCircleTransform.localScale = Vector3.one * difficultyButtonHoverScale;
		normalCircleTransform.localScale = Vector3.one * difficultyButtonScale;
		hardCircleTransform.localScale = Vector3.one * difficultyButtonScale;
	}
	
	public void HoverNormalCircle() {
		easyCircleTransform.localScale = Vector3.one * difficultyButtonScale;
		normalCircleTransform.localScale = Vector3.one * difficultyButtonHoverScale;
		hardCircleTransform.localScale = Vector3.one * difficultyButtonScale;
	}
	
	public void HoverHardCircle() {
		easyCircleTransform.localScale = Vector3.one * difficultyButtonScale;
		normalCircleTransform.localScale = Vector3.one * difficultyButtonScale;
		hardCircleTransform.localScale = Vector3.one * difficultyButtonHoverScale;
	}
	
	/// <summary>
	/// A short pulse on a circle that is already hovered. It shrinks from hover to base with
	/// EaseOutCubic, then grows back with EaseInQuad, each half taking about 0.08 s. At 60 fps, i
	/// steps by 0.0167 * 12.5 ≈ 0.21, so each half lasts about five frames.
	/// </summary>
	public IEnumerator TwitchEasyCircle() {
		for(float i = 0f; i < 1f; i = i + Time.deltaTime * 12.5f) {
			easyCircleTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(difficultyButtonHoverScale, difficultyButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		for(float i = 0f; i < 1f; i = i + Time.deltaTime * 12.5f) {
			easyCircleTransform.localScale = Vector3.one * Mathfx.EaseInQuad(difficultyButtonScale, difficultyButtonHoverScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		// Snaps to hover scale because the second loop stops just short of it, leaving the circle
		// enlarged as after HoverEasyCircle.
		easyCircleTransform.localScale = Vector3.one * difficultyButtonHoverScale;
	}
	
	/// <summary>
	/// The same pulse as TwitchEasyCircle, applied to the middle circle and ending at hover size.
	/// </summary>
	public IEnumerator TwitchNormalButton() {
		for(float i = 0f; i < 1f; i = i + Time.deltaTime * 12.5f) {
			normalCircleTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(difficultyButtonHoverScale, difficultyButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		for(float i = 0f; i < 1f; i = i + Time.deltaTime * 12.5f) {
			normalCircleTransform.localScale = Vector3.one * Mathfx.EaseInQuad(difficultyButtonScale, difficultyButtonHoverScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		normalCircleTransform.localScale = Vector3.one * difficultyButtonHoverScale;
	}
	
	/// <summary>
	/// The same pulse as TwitchEasyCircle, applied to the right circle and ending at hover size.
	/// </summary>
	public IEnumerator TwitchHardButton() {
		for(float i = 0f; i < 1f; i = i + Time.deltaTime * 12.5f) {
			hardCircleTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(difficultyButtonHoverScale, difficultyButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		for(float i = 0f; i < 1f; i = i + Time.deltaTime * 12.5f) {
			hardCircleTransform.localScale = Vector3.one * Mathfx.EaseInQuad(difficultyButtonScale, difficultyButtonHoverScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		hardCircleTransform.localScale = Vector3.one * difficultyButtonHoverScale;
	}
}
