/*
 * Builds the whole title-menu scene in one call to CreateInterface: text buttons with grey offset
 * outline copies, flat image planes, stage previews, and strips of help and gallery images, all
 * loaded from Resources and placed at fixed local coordinates. Objects under InterfaceRoot live in
 * world space. The fade layer, the help and gallery strips and several labels are children of the
 * object tagged CameraInterface and are placed through MultiresolutionUtility. Every element
 * except the four root containers is deactivated, and all but the two hover effects have material
 * alpha 0, so nothing is visible when the method returns. The method fills fields shared across
 * the partial class: transforms, per-object materials, collider instance IDs, measured text sizes,
 * In/Out position pairs and rest/pressed scale pairs. It reads StageSetting, PlayerState,
 * GallerySetting and LocalizationManager, so those singletons must hold their data before it runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Provides all the menu interface and display in the title.
/// </summary>
public partial class MenuInterface {
	// create interface object
	public void CreateInterface () {
		// get prefab
		GameObject modifiedPlane = Resources.Load("Geometry/ModifiedPlane") as GameObject;

		// get camera object
		GameObject cameraObject = GameObject.FindGameObjectWithTag ("CameraInterface");

		// create root of all interface
		isInvitationShown = false;

		// interfaceRoot is a new empty object, and every world-space element below is parented to
		// it, directly or through mapStageRoot. Moving, rotating or destroying this one root
		// therefore affects the whole world-space menu at once. Unlike the elements beneath it, it
		// is never deactivated here.
		interfaceRoot = new GameObject ("InterfaceRoot");
		
		// With no parent, default unit scale and these identity values, the root's local space
		// equals world space. The hand-tuned local coordinates used for its children below are
		// therefore also world coordinates.
		Transform interfaceRootTransform = interfaceRoot.transform;
		interfaceRootTransform.localPosition = Vector3.zero;
		interfaceRootTransform.localRotation = Quaternion.identity;
		
		// create almightreeLogo
		almightreeLogo = Object.Instantiate (modifiedPlane) as GameObject;
		// modifiedPlane is the template for every flat image in this method: logo, dock, lock,
		// arrows, fade layer, help and gallery images, and the small logo plane. Each Instantiate
		// makes an independent copy, and the copy's material is then swapped. If the resource were
		// missing, the as-cast would yield null and this first Instantiate would fail.
		almightreeLogo.name = "AlmightreeLogo";
		// Assigning Renderer.material on the copy replaces only this copy's material. The prefab
		// and the loaded Material asset are the source and are not edited here.
		almightreeLogo.GetComponent<Renderer>().material = Resources.Load("MenuInterface/AlmightreeLogo1") as Material;
		
		almightreeLogoTransform = almightreeLogo.transform;
		almightreeLogoTransform.parent = interfaceRoot.transform;
		// The logo uses the same x and z (-2.8, -6.5) as the three mode buttons created later.
		// Those buttons sit at y -2.0, -2.325 and -2.65, so this logo at y -1.3 sits above the
		// column they form.
		almightreeLogoTransform.localPosition = new Vector3 (-2.8f, -1.3f, -6.5f);
		almightreeLogoTransform.localRotation = Quaternion.Euler (0.0f, 0.0f, 270.0f);
		// The non-uniform scale of 0.7 by 2.8 gives the template plane a 1:4 ratio between its
		// local x and y before the 270° z rotation is applied.
		almightreeLogoTransform.localScale = new Vector3 (0.7f, 2.8f, 1.0f);
		
		// Reading Renderer.material returns this renderer's own instance, so the alpha change
		// below affects only this logo. The same fetch-then-zero-alpha sequence recurs for almost
		// every element in the method, and the stored field holds that per-renderer instance.
		almightreeLogoMaterial = almightreeLogo.GetComponent<Renderer>().material;
		// Color is a struct, so the color is copied into tempColor, edited and written back.
		// Assigning material.color.a directly does not compile. tempColor is a single field reused
		// as scratch by every block in this method.
		tempColor = almightreeLogoMaterial.color;
		tempColor.a = 0.0f;
		almightreeLogoMaterial.color = tempColor;

		// The object is deactivated right after setup. With alpha also at 0, it needs both
		// SetActive(true) and a higher alpha before it can be seen.
		almightreeLogo.SetActive (false);

		// create hoverCenter
		hoverCenter = Object.Instantiate (Resources.Load("Effect/HoverCenter")) as GameObject;
		// HoverCenter comes from its own Effect prefab rather than the plane template. It keeps
		// its prefab material with no alpha change, so only its zero scale and deactivation hide
		// it.
		hoverCenter.name = "HoverCenter";
		
		hoverCenterTransform = hoverCenter.transform;
		hoverCenterTransform.parent = interfaceRoot.transform;
		hoverCenterTransform.localPosition = Vector3.zero;
		hoverCenterTransform.localRotation = Quaternion.identity;
		// A zero scale makes the object draw nothing even while active. Showing it requires a
		// non-zero scale as well as SetActive(true).
		hoverCenterTransform.localScale = Vector3.zero;

		// Only the root object's layer is set to 0. GameObject.layer does not propagate, so any
		// children of this prefab keep the layers they were saved with.
		hoverCenter.layer = 0;
		hoverCenter.SetActive (false);

		// create hoverRight
		hoverRight = Object.Instantiate (Resources.Load("Effect/HoverRight")) as GameObject;
		// HoverRight is also an Effect prefab with its own material and no alpha change, hidden
		// the same way by zero scale and deactivation.
		hoverRight.name = "HoverRight";
		
		hoverRightTransform = hoverRight.transform;
		hoverRightTransform.parent = interfaceRoot.transform;
		hoverRightTransform.localPosition = Vector3.zero;
		hoverRightTransform.localRotation = Quaternion.identity;
		hoverRightTransform.localScale = Vector3.zero;
		
		// Enumerating a Transform visits only its direct children. Here the children get layer 0
		// while the HoverRight root keeps its prefab layer, the reverse of the HoverCenter
		// treatment above, and grandchildren are not touched.
		foreach (Transform targetTransform in hoverRightTransform) {
			targetTransform.gameObject.layer = 0;
		}

		hoverRight.SetActive (false);

		// create singlePlayer
		singlePlayer = new GameObject ("SinglePlayer");
		
		// Every text button here follows one recipe: a TextMesh with the selected language's font
		// and a localized string, the font material on the renderer, a fixed scale, a measured
		// size, a trigger collider, lighting features off, and alpha 0. The font is assigned twice
		// because TextMesh.font and the renderer's material are separate settings. If the two did
		// not match, the glyphs would be sampled from the wrong texture.
		TextMesh singlePlayerTextMesh = singlePlayer.AddComponent <TextMesh> ();
		singlePlayerTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		singlePlayerTextMesh.anchor = TextAnchor.MiddleCenter;
		singlePlayerTextMesh.alignment = TextAlignment.Center;
		// The string comes from the localization manager for the current language. The width and
		// height measured below therefore change with the selected language.
		singlePlayerTextMesh.text = LocalizationManager.Instance.GetText ("MenuSinglePlayerTitle");
		singlePlayerTextMesh.color = Color.white;
		
		// The renderer gets the font's material. Reading .material further down then yields a
		// per-renderer instance of it, so fading this button does not fade other text drawn with
		// the same font.
		singlePlayer.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		singlePlayerTransform = singlePlayer.transform;
		singlePlayerTransform.parent = interfaceRoot.transform;
		singlePlayerTransform.localPosition = new Vector3 (-2.8f, -2.0f, -6.5f);
		// The 0.035 scale is set before the bounds are read, so the stored width and height are
		// world sizes at that scale. For the same text, doubling the factor would double both
		// values.
		singlePlayerTransform.localScale = Vector3.one * 0.035f;
		
		// Renderer.bounds is a world-space axis-aligned box. It is read while the object is still
		// active and before its rotation is set. Because the root has identity rotation and unit
		// scale, max.x - min.x here is the scaled horizontal extent of the text and max.y - min.y
		// its height.
		Bounds singlePlayerBounds = singlePlayerTextMesh.GetComponent <Renderer>().bounds;
		singlePlayerWidth = Mathf.Abs (singlePlayerBounds.max.x - singlePlayerBounds.min.x);
		singlePlayerHeight = Mathf.Abs (singlePlayerBounds.max.y - singlePlayerBounds.min.y);
		
		// The 180° turn about y comes after measuring. For this angle the axis-aligned width would
		// be unchanged, but the same order matters for the 270° side buttons further down, where a
		// turned text would report its extent on z.
		singlePlayerTransform.localRotation = Quaternion.Euler (0.0f, 180.0f, 0.0f);

		// A BoxCollider added to an object that already has a renderer is fitted to the renderer's
		// local bounds. Multiplying by 1.25 then enlarges the hit box by a quarter on every axis.
		// For example, a fitted size of (40, 10, 0) becomes (50, 12.5, 0), which makes the text
		// easier to hit than its glyphs alone.
		BoxCollider singlePlayerBoxCollider = singlePlayer.AddComponent <BoxCollider> ();
		// As a trigger, the collider causes no physical collisions. Under the default physics
		// query settings it is still reported by raycasts.
		singlePlayerBoxCollider.isTrigger = true;
		singlePlayerBoxCollider.size = singlePlayerBoxCollider.size * 1.25f;

		// The ID comes from the BoxCollider component, not from the GameObject, so it differs from
		// singlePlayer.GetInstanceID(). Anything matched against it must be a collider's ID. Unity
		// instance IDs are only stable within one session.
		singlePlayerInstanceID = singlePlayerBoxCollider.GetInstanceID ();
		
		// Shadow casting, shadow receiving, light probes and reflection probes are all switched
		// off for this flat text, so the renderer takes no part in those lighting passes. The same
		// four settings are repeated for every text object in the method.
		singlePlayer.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		singlePlayer.GetComponent<Renderer>().receiveShadows = false;
		singlePlayer.GetComponent<Renderer>().useLightProbes = false;
		singlePlayer.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		// This is the button's own material instance, and its alpha is zeroed next. The outline
		// child below gets a separate instance, so the button and its outline each need their own
		// alpha change to appear together.
		singlePlayerMaterial = singlePlayer.GetComponent<Renderer>().material;
		tempColor = singlePlayerMaterial.color;
		tempColor.a = 0.0f;
		singlePlayerMaterial.color = tempColor;

		// Deactivating the button also hides its outline child in the hierarchy. The outline is
		// additionally deactivated on its own, so re-enabling only this parent still leaves the
		// outline hidden.
		singlePlayer.SetActive (false);

		// create singlePlayerOutline
		singlePlayerOutline = new GameObject ("SinglePlayerOutline");
		
		// The local singlePlayerTextMesh is reused for a second, separate TextMesh on the outline
		// object, and the first one is unchanged. Font, anchor, alignment and localized key mirror
		// the button so the two text shapes coincide. Only the grey 0.4 color differs.
		singlePlayerTextMesh = singlePlayerOutline.AddComponent <TextMesh> ();
		singlePlayerTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		singlePlayerTextMesh.anchor = TextAnchor.MiddleCenter;
		singlePlayerTextMesh.alignment = TextAlignment.Center;
		singlePlayerTextMesh.text = LocalizationManager.Instance.GetText ("MenuSinglePlayerTitle");
		singlePlayerTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		singlePlayerOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform singlePlayerOutlineTransform = singlePlayerOutline.transform;
		// As a child of the button, the outline inherits the button's 180° rotation, 0.035 scale
		// and any later movement or scaling. It follows the button without separate updates.
		singlePlayerOutlineTransform.parent = singlePlayerTransform;
		// The offset is in the parent's local units. With the parent at scale 0.035, a 0.2 shift
		// is 0.2 × 0.035 = 0.007 world units on each axis, which gives a slightly displaced grey
		// copy at the same size, since its own local scale is 1.
		singlePlayerOutlineTransform.localPosition = new Vector3 (-0.2f, -0.2f, 0.2f);
		singlePlayerOutlineTransform.localRotation = Quaternion.identity;
		singlePlayerOutlineTransform.localScale = Vector3.one;
		
		singlePlayerOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		singlePlayerOutline.GetComponent<Renderer>().receiveShadows = false;
		singlePlayerOutline.GetComponent<Renderer>().useLightProbes = false;
		singlePlayerOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		// The outline gets its own material instance here, separate from the button's. Its alpha
		// zeroing below does not affect the white text.
		singlePlayerOutlineMaterial = singlePlayerOutline.GetComponent<Renderer>().material;
		tempColor = singlePlayerOutlineMaterial.color;
		tempColor.a = 0.0f;
		singlePlayerOutlineMaterial.color = tempColor;

		// This separate deactivation is what keeps the outline hidden even after its parent button
		// is switched back on.
		singlePlayerOutline.SetActive (false);

		// create selectionLogo
		selectionLogo = new GameObject ("SelectionLogo");
		
		// The selection heading has no collider and no measured size, so unlike the mode buttons
		// it only displays text.
		TextMesh selectionLogoTextMesh = selectionLogo.AddComponent <TextMesh> ();
		selectionLogoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		selectionLogoTextMesh.anchor = TextAnchor.MiddleCenter;
		selectionLogoTextMesh.alignment = TextAlignment.Center;
		selectionLogoTextMesh.text = LocalizationManager.Instance.GetText ("MenuSelection");
		selectionLogoTextMesh.color = Color.white;

		selectionLogo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		selectionLogoTransform = selectionLogo.transform;
		selectionLogoTransform.parent = interfaceRoot.transform;
		selectionLogoTransform.localRotation = Quaternion.identity;
		// The heading uses scale 0.06, larger than the 0.035 of the mode buttons, and identity
		// rotation, so it is not turned 180° as they are.
		selectionLogoTransform.localScale = Vector3.one * 0.06f;
		
		selectionLogo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		selectionLogo.GetComponent<Renderer>().receiveShadows = false;
		selectionLogo.GetComponent<Renderer>().useLightProbes = false;
		selectionLogo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		selectionLogoMaterial = selectionLogo.GetComponent<Renderer>().material;
		tempColor = selectionLogoMaterial.color;
		tempColor.a = 0.0f;
		selectionLogoMaterial.color = tempColor;
		
		// The In and Out points differ only on y, by one unit (-2.5 against -1.5). The heading
		// starts at Out, so reaching In means moving down by one unit.
		selectionLogoInPosition = new Vector3 (-2.0f, -2.5f, -5.0f);
		selectionLogoOutPosition = new Vector3 (-2.0f, -1.5f, -5.0f);
		selectionLogoTransform.localPosition = selectionLogoOutPosition;

		selectionLogo.SetActive (false);

		// create selectionLogoOutline
		selectionLogoOutline = new GameObject ("SelectionLogoOutline");
		
		// The heading's TextMesh local is reused for the outline's own TextMesh, with the same key
		// and anchor so the grey copy matches the white text exactly.
		selectionLogoTextMesh = selectionLogoOutline.AddComponent <TextMesh> ();
		selectionLogoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		selectionLogoTextMesh.anchor = TextAnchor.MiddleCenter;
		selectionLogoTextMesh.alignment = TextAlignment.Center;
		selectionLogoTextMesh.text = LocalizationManager.Instance.GetText ("MenuSelection");
		selectionLogoTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		selectionLogoOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform selectionLogoOutlineTransform = selectionLogoOutline.transform;
		selectionLogoOutlineTransform.parent = selectionLogoTransform;
		// The x shift is +0.2 here but -0.2 for the mode buttons. Those buttons are turned 180°
		// about y, which flips their local x in world space, so both choices put the grey copy on
		// the same world side, +x.
		selectionLogoOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		selectionLogoOutlineTransform.localRotation = Quaternion.identity;
		selectionLogoOutlineTransform.localScale = Vector3.one;
		
		selectionLogoOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		selectionLogoOutline.GetComponent<Renderer>().receiveShadows = false;
		selectionLogoOutline.GetComponent<Renderer>().useLightProbes = false;
		selectionLogoOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		selectionLogoOutlineMaterial = selectionLogoOutline.GetComponent<Renderer>().material;
		tempColor = selectionLogoOutlineMaterial.color;
		tempColor.a = 0.0f;
		selectionLogoOutlineMaterial.color = tempColor;

		selectionLogoOutline.SetActive (false);

		// create blackDock
		blackDock = Object.Instantiate (modifiedPlane) as GameObject;
		// The dock is a template plane with the BlackDock material, scaled to 5 × 5 and tilted by
		// Euler (315, 180, 270). It has no collider, so it is only drawn and never hit-tested.
		blackDock.name = "BlackDock";
		blackDock.GetComponent<Renderer>().material = Resources.Load("Effect/BlackDock") as Material;
		
		Transform blackDockTransform = blackDock.transform;
		blackDockTransform.parent = interfaceRoot.transform;
		blackDockTransform.localPosition = new Vector3 (-3.9f, -5.8f, -5.0f);
		blackDockTransform.localRotation = Quaternion.Euler (315.0f, 180.0f, 270.0f);
		blackDockTransform.localScale = new Vector3 (5.0f, 5.0f, 1.0f);
		
		// The dock's per-renderer material instance is stored here, and its alpha starts at 0 like
		// the text elements.
		blackDockMaterial = blackDock.GetComponent<Renderer>().material;
		tempColor = blackDockMaterial.color;
		tempColor.a = 0.0f;
		blackDockMaterial.color = tempColor;

		blackDock.SetActive (false);

		// create stageTitle
		stageTitle = new GameObject ("StageTitle");
		
		// The TextMesh is kept in a field, and no text is assigned here, so the title stays empty
		// until stageTitleTextMesh.text is set. The outline keeps its own TextMesh field, so both
		// texts must be set together to stay matching.
		stageTitleTextMesh = stageTitle.AddComponent <TextMesh> ();
		stageTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		// With an UpperLeft anchor, the set position is the text's top-left corner. Longer titles
		// grow to the right and downward rather than around a centre.
		stageTitleTextMesh.anchor = TextAnchor.UpperLeft;
		stageTitleTextMesh.alignment = TextAlignment.Left;
		stageTitleTextMesh.color = Color.white;
		
		stageTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform stageTitleTransform = stageTitle.transform;
		stageTitleTransform.parent = interfaceRoot.transform;
		stageTitleTransform.localPosition = new Vector3 (-5.87f, -3.5f, -4.6f);
		stageTitleTransform.localRotation = Quaternion.Euler (45.0f, 0.0f, 0.0f);
		// The title scale of 0.0375 is also what scales the outline's local offset below: 0.3 ×
		// 0.0375 = 0.01125 world units.
		stageTitleTransform.localScale = Vector3.one * 0.0375f;
		
		stageTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		stageTitle.GetComponent<Renderer>().receiveShadows = false;
		stageTitle.GetComponent<Renderer>().useLightProbes = false;
		stageTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		stageTitleMaterial = stageTitle.GetComponent<Renderer>().material;
		tempColor = stageTitleMaterial.color;
		tempColor.a = 0.0f;
		stageTitleMaterial.color = tempColor;

		stageTitle.SetActive (false);

		// create stageTitleOutline
		stageTitleOutline = new GameObject ("StageTitleOutline");
		
		stageTitleOutlineTextMesh = stageTitleOutline.AddComponent <TextMesh> ();
		stageTitleOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		stageTitleOutlineTextMesh.anchor = TextAnchor.UpperLeft;
		stageTitleOutlineTextMesh.alignment = TextAlignment.Left;
		stageTitleOutlineTextMesh.color = new Color (0.4f, 0.4f, 0.4f);

		stageTitleOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform stageTitleOutlineTransform = stageTitleOutline.transform;
		stageTitleOutlineTransform.parent = stageTitle.transform;
		// The outline shift here is 0.3 rather than the 0.2 used by most buttons, so the grey copy
		// sits further out relative to the text.
		stageTitleOutlineTransform.localPosition = new Vector3 (0.3f, -0.3f, 0.2f);
		stageTitleOutlineTransform.localRotation = Quaternion.identity;
		stageTitleOutlineTransform.localScale = Vector3.one;
		
		stageTitleOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		stageTitleOutline.GetComponent<Renderer>().receiveShadows = false;
		stageTitleOutline.GetComponent<Renderer>().useLightProbes = false;
		stageTitleOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		stageTitleOutlineMaterial = stageTitleOutline.GetComponent<Renderer>().material;
		tempColor = stageTitleOutlineMaterial.color;
		tempColor.a = 0.0f;
		stageTitleOutlineMaterial.color = tempColor;

		stageTitleOutline.SetActive (false);

		// create mapStageRoot
		mapStageRoot = new GameObject ("MapStageRoot");
		
		// mapStageRoot is a separate container for the stage previews under InterfaceRoot. It
		// stays active while its children are hidden, and moving it shifts every preview together
		// while keeping their spacing.
		mapStageRootTransform = mapStageRoot.transform;
		mapStageRootTransform.parent = interfaceRoot.transform;
        mapStageRootTransform.localPosition = Vector3.zero;
		mapStageRootTransform.localRotation = Quaternion.identity;
		
		// create mapStage
		mapStage = new GameObject[StageSetting.Instance.stageCount];
		// The preview object, its collider ID and its material are held in three parallel arrays
		// indexed by stage, all sized by StageSetting.Instance.stageCount. AssetLibrary.MAP_STAGE
		// needs at least that many entries for the loop's index to stay in range.
		mapStageInstanceID = new int[StageSetting.Instance.stageCount];
		mapStageMaterial = new Material [StageSetting.Instance.stageCount];

		for (int a = 0; a < StageSetting.Instance.stageCount; a++) {
			// Each stage instantiates its own prefab from the path list rather than the plane
			// template. A null result from Resources.Load makes this Instantiate fail.
			mapStage[a] = Object.Instantiate (Resources.Load(AssetLibrary.MAP_STAGE[a])) as GameObject;
			// The name suffix is a + Constant.ONE rather than a.
			mapStage[a].name = "MapStage" + (a + Constant.ONE);
			
			Transform mapStageTransform = mapStage[a].transform;
			mapStageTransform.parent = mapStageRoot.transform;
			// The previews form a row along x starting at -4.5, one SELECTION_DISTANCE apart.
			// Stage a sits at -4.5 + a × SELECTION_DISTANCE, so stage 0 is at -4.5 and stage 2 is
			// two distances to its right, all at y -8.1 and z -2.4.
			mapStageTransform.localPosition = new Vector3 (-4.5f + a * SELECTION_DISTANCE, -8.1f, -2.4f);
			mapStageTransform.localRotation = Quaternion.Euler (270.0f, 90.0f, 270.0f);
			mapStageTransform.localScale = Vector3.one * Constant.ONEPOINTFOUR;

			// This collider is not auto-fitted and scaled like the text buttons. Its center is set
			// to zero and its size to (2.5, 2.5, 1) in local units, and the object's
			// Constant.ONEPOINTFOUR scale then enlarges it in world space.
			BoxCollider mapStageBoxCollider = mapStage[a].AddComponent <BoxCollider> ();
			mapStageBoxCollider.isTrigger = true;
			mapStageBoxCollider.center = Vector3.zero;
			mapStageBoxCollider.size = new Vector3 (2.5f, 2.5f, 1.0f);

			mapStageInstanceID[a] = mapStageBoxCollider.GetInstanceID ();
			
			// Unlike the other elements, this reads sharedMaterial from the first renderer found,
			// and GetComponentInChildren checks the root object itself before its children.
			// Editing a shared material's color changes the material every renderer using it draws
			// with, so this alpha change is not private to one preview. Only the first renderer's
			// material is stored.
			mapStageMaterial[a] = mapStageTransform.GetComponentInChildren<Renderer>().sharedMaterial;
			tempColor = mapStageMaterial[a].color;
			tempColor.a = 0.0f;
			mapStageMaterial[a].color = tempColor;
			
			// Each preview is hidden right after setup, while mapStageRoot itself stays active.
			mapStage[a].SetActive (false);
		}
		
		// create stageInfo
		stageInfo = new GameObject ("StageInfo");
		
		// The info TextMesh is stored in a field with no text assigned here. Its outline's
		// TextMesh is stored separately, so the two must be given the same text.
		stageInfoTextMesh = stageInfo.AddComponent <TextMesh> ();
		stageInfoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		// A LowerRight anchor puts the text's lower-right corner at the set position, so longer
		// info text grows to the left and upward. This suits right-aligned multi-line content.
		stageInfoTextMesh.anchor = TextAnchor.LowerRight;
		stageInfoTextMesh.alignment = TextAlignment.Right;
		stageInfoTextMesh.color = Color.white;
		
		stageInfo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform stageInfoTransform = stageInfo.transform;
		stageInfoTransform.parent = interfaceRoot.transform;
		stageInfoTransform.localPosition = new Vector3 (-1.64f, -6.15f, -8.1f);
		stageInfoTransform.localRotation = Quaternion.Euler (45.0f, 0.0f, 0.0f);
		// The scale of 0.0275 makes the outline's 0.4 local shift below equal 0.4 × 0.0275 = 0.011
		// world units.
		stageInfoTransform.localScale = Vector3.one * 0.0275f;
		
		stageInfo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		stageInfo.GetComponent<Renderer>().receiveShadows = false;
		stageInfo.GetComponent<Renderer>().useLightProbes = false;
		stageInfo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		stageInfoMaterial = stageInfo.GetComponent<Renderer>().material;
		tempColor = stageInfoMaterial.color;
		tempColor.a = 0.0f;
		stageInfoMaterial.color = tempColor;

		stageInfo.SetActive (false);

		// create stageInfoOutline
		stageInfoOutline = new GameObject ("StageInfoOutline");
		
		stageInfoOutlineTextMesh = stageInfoOutline.AddComponent <TextMesh> ();
		stageInfoOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		stageInfoOutlineTextMesh.anchor = TextAnchor.LowerRight;
		stageInfoOutlineTextMesh.alignment = TextAlignment.Right;
		stageInfoOutlineTextMesh.color = new Color (0.4f, 0.4f, 0.4f);

		stageInfoOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform stageInfoOutlineTransform = stageInfoOutline.transform;
		stageInfoOutlineTransform.parent = stageInfo.transform;
		// The outline shift of 0.4 is the largest used for any outline in this method.
		stageInfoOutlineTransform.localPosition = new Vector3 (0.4f, -0.4f, 0.2f);
		stageInfoOutlineTransform.localRotation = Quaternion.identity;
		stageInfoOutlineTransform.localScale = Vector3.one;
		
		stageInfoOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		stageInfoOutline.GetComponent<Renderer>().receiveShadows = false;
		stageInfoOutline.GetComponent<Renderer>().useLightProbes = false;
		stageInfoOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		stageInfoOutlineMaterial = stageInfoOutline.GetComponent<Renderer>().material;
		tempColor = stageInfoOutlineMaterial.color;
		tempColor.a = 0.0f;
		stageInfoOutlineMaterial.color = tempColor;

		stageInfoOutline.SetActive (false);

		// create stageLock
		stageLock = Object.Instantiate (modifiedPlane) as GameObject;
		// The lock is a template plane with the StageLock material and no collider, so it only
		// displays. It sits at (-2.05, -5.4, -8.1), the same z as the stage info text.
		stageLock.name = "StageLock";
		stageLock.GetComponent<Renderer>().material = Resources.Load("MenuInterface/StageLock") as Material;
		
		Transform stageLockTransform = stageLock.transform;
		stageLockTransform.parent = interfaceRoot.transform;
		stageLockTransform.localPosition = new Vector3 (-2.05f, -5.4f, -8.1f);
		stageLockTransform.localRotation = Quaternion.Euler (315.0f, 180.0f, 270.0f);
		stageLockTransform.localScale = Vector3.one * 0.9f;
		
		// The lock's own material instance is stored and starts at alpha 0.
		stageLockMaterial = stageLock.GetComponent<Renderer>().material;
		tempColor = stageLockMaterial.color;
		tempColor.a = 0.0f;
		stageLockMaterial.color = tempColor;

		stageLock.SetActive (false);

		// create swipeArrow
		swipeArrowLeft = new GameObject[2];
		// Both arrow arrays have two slots. Slot 0, filled next, is a world-space arrow under
		// InterfaceRoot with the SwipeArrow material. Slot 1, filled much further down, is a
		// camera-parented arrow with the SwipeArrowFade material. The material arrays follow the
		// same slots.
		swipeArrowLeftMaterial = new Material[2];
		swipeArrowRight = new GameObject[2];
		swipeArrowRightMaterial = new Material[2];
		// previousAlignIndex and currentAlignIndex are only allocated here as three ints each, all
		// zero. This method never writes to them.
		previousAlignIndex = new int[3];
		currentAlignIndex = new int[3];

		swipeArrowLeft[0] = Object.Instantiate (modifiedPlane) as GameObject;
		swipeArrowLeft[0].name = "SwipeArrowLeft1";
		swipeArrowLeft[0].GetComponent<Renderer>().material = Resources.Load("MenuInterface/SwipeArrow") as Material;
		
		Transform swipeArrowLeftTransform = swipeArrowLeft[0].transform;
		swipeArrowLeftTransform.parent = interfaceRoot.transform;
		// The two world arrows share y -8.5 and z -1.3 and sit at x -7.6 and -1.3. They differ in
		// z rotation, 90° against 270°, which turns the same texture 180° relative to each other
		// so they point opposite ways.
		swipeArrowLeftTransform.localPosition = new Vector3 (-7.6f, -8.5f, -1.3f);
		swipeArrowLeftTransform.localRotation = Quaternion.Euler (315.0f, 180.0f, 90.0f);
		swipeArrowLeftTransform.localScale = Vector3.one * 1.4f;
		
		swipeArrowLeftMaterial[0] = swipeArrowLeft[0].GetComponent<Renderer>().material;
		tempColor = swipeArrowLeftMaterial[0].color;
		tempColor.a = 0.0f;
		swipeArrowLeftMaterial[0].color = tempColor;
		
		// The left arrow starts hidden with alpha 0, like every world element.
		swipeArrowLeft[0].SetActive (false);

		swipeArrowRight[0] = Object.Instantiate (modifiedPlane) as GameObject;
		swipeArrowRight[0].name = "SwipeArrowRight1";
		swipeArrowRight[0].GetComponent<Renderer>().material = Resources.Load("MenuInterface/SwipeArrow") as Material;
		
		Transform swipeArrowRightTransform = swipeArrowRight[0].transform;
		swipeArrowRightTransform.parent = interfaceRoot.transform;
		swipeArrowRightTransform.localPosition = new Vector3 (-1.3f, -8.5f, -1.3f);
		swipeArrowRightTransform.localRotation = Quaternion.Euler (315.0f, 180.0f, 270.0f);
		swipeArrowRightTransform.localScale = Vector3.one * 1.4f;
		
		swipeArrowRightMaterial[0] = swipeArrowRight[0].GetComponent<Renderer>().material;
		tempColor = swipeArrowRightMaterial[0].color;
		tempColor.a = 0.0f;
		swipeArrowRightMaterial[0].color = tempColor;

		// The right arrow is hidden the same way. Slot 1 of both arrays stays null until the
		// camera-parented arrows are built later in this method.
		swipeArrowRight[0].SetActive (false);
		
		// create backSelection
		backSelection = new GameObject ("BackSelection");
		
		// The back button reuses the "MenuBackComputer" key, which is shared by the back buttons
		// of the selection, help, options, gallery and credits screens.
		TextMesh backSelectionTextMesh = backSelection.AddComponent <TextMesh> ();
		backSelectionTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		backSelectionTextMesh.anchor = TextAnchor.MiddleCenter;
		backSelectionTextMesh.alignment = TextAlignment.Center;
		backSelectionTextMesh.text = LocalizationManager.Instance.GetText ("MenuBackComputer");
		backSelectionTextMesh.color = Color.white;
		
		backSelection.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		backSelectionTransform = backSelection.transform;
		backSelectionTransform.parent = interfaceRoot.transform;
		// The back button is tilted 90° about x. It gets no measured width or height, unlike the
		// title buttons.
		backSelectionTransform.localRotation = Quaternion.Euler (90.0f, 0.0f, 0.0f);
		backSelectionTransform.localScale = Vector3.one * 0.035f;
		
		BoxCollider backSelectionBoxCollider = backSelection.AddComponent <BoxCollider> ();
		backSelectionBoxCollider.isTrigger = true;
		// The collider is fitted to the text when it is added and then enlarged by a quarter, as
		// for the other text buttons.
		backSelectionBoxCollider.size = backSelectionBoxCollider.size * 1.25f;

		backSelectionInstanceID = backSelectionBoxCollider.GetInstanceID ();
		
		backSelection.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		backSelection.GetComponent<Renderer>().receiveShadows = false;
		backSelection.GetComponent<Renderer>().useLightProbes = false;
		backSelection.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		backSelectionMaterial = backSelection.GetComponent<Renderer>().material;
		tempColor = backSelectionMaterial.color;
		tempColor.a = 0.0f;
		backSelectionMaterial.color = tempColor;
		
		// In and Out differ only on z, by one unit (-10.5 against -11.5). The button starts at
		// Out.
		backSelectionInPosition = new Vector3 (-5.5f, -4.5f, -10.5f);
		backSelectionOutPosition = new Vector3 (-5.5f, -4.5f, -11.5f);
		backSelectionTransform.localPosition = backSelectionOutPosition;

		backSelection.SetActive (false);

		// create backSelectionOutline
		backSelectionOutline = new GameObject ("BackSelectionOutline");
		
		backSelectionTextMesh = backSelectionOutline.AddComponent <TextMesh> ();
		backSelectionTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		backSelectionTextMesh.anchor = TextAnchor.MiddleCenter;
		backSelectionTextMesh.alignment = TextAlignment.Center;
		backSelectionTextMesh.text = LocalizationManager.Instance.GetText ("MenuBackComputer");
		backSelectionTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		backSelectionOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform backSelectionOutlineTransform = backSelectionOutline.transform;
		backSelectionOutlineTransform.parent = backSelectionTransform;
		// The outline shift here uses 0.3 on z rather than 0.2, at the button's 0.035 scale.
		backSelectionOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.3f);
		backSelectionOutlineTransform.localRotation = Quaternion.identity;
		backSelectionOutlineTransform.localScale = Vector3.one;
		
		backSelectionOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		backSelectionOutline.GetComponent<Renderer>().receiveShadows = false;
		backSelectionOutline.GetComponent<Renderer>().useLightProbes = false;
		backSelectionOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		backSelectionOutlineMaterial = backSelectionOutline.GetComponent<Renderer>().material;
		tempColor = backSelectionOutlineMaterial.color;
		tempColor.a = 0.0f;
		backSelectionOutlineMaterial.color = tempColor;

		backSelectionOutline.SetActive (false);

		// create localSpeedrace
		localSpeedrace = new GameObject ("LocalSpeedrace");
		
		// The second mode button copies the single-player recipe, with the same x, z, scale and
		// 180° turn.
		TextMesh localSpeedraceTextMesh = localSpeedrace.AddComponent <TextMesh> ();
		localSpeedraceTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		localSpeedraceTextMesh.anchor = TextAnchor.MiddleCenter;
		localSpeedraceTextMesh.alignment = TextAlignment.Center;
		localSpeedraceTextMesh.text = LocalizationManager.Instance.GetText ("MenuLocalSpeedraceTitle");
		localSpeedraceTextMesh.color = Color.white;
		
		localSpeedrace.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		localSpeedraceTransform = localSpeedrace.transform;
		localSpeedraceTransform.parent = interfaceRoot.transform;
		// The y of -2.325 is 0.325 below the single-player button, and online sits another 0.325
		// lower, at -2.65.
		localSpeedraceTransform.localPosition = new Vector3 (-2.8f, -2.325f, -6.5f);
		localSpeedraceTransform.localScale = Vector3.one * 0.035f;
		
		// The bounds are measured before the rotation, as with the single-player button, so the
		// width is the scaled horizontal extent of this localized label.
		Bounds localSpeedraceBounds = localSpeedraceTextMesh.GetComponent <Renderer>().bounds;
		localSpeedraceWidth = Mathf.Abs (localSpeedraceBounds.max.x - localSpeedraceBounds.min.x);
		localSpeedraceHeight = Mathf.Abs (localSpeedraceBounds.max.y - localSpeedraceBounds.min.y);
		
		localSpeedraceTransform.localRotation = Quaternion.Euler (0.0f, 180.0f, 0.0f);
		
		BoxCollider localSpeedraceBoxCollider = localSpeedrace.AddComponent <BoxCollider> ();
		localSpeedraceBoxCollider.isTrigger = true;
		localSpeedraceBoxCollider.size = localSpeedraceBoxCollider.size * 1.25f;

		localSpeedraceInstanceID = localSpeedraceBoxCollider.GetInstanceID ();
		
		localSpeedrace.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		localSpeedrace.GetComponent<Renderer>().receiveShadows = false;
		localSpeedrace.GetComponent<Renderer>().useLightProbes = false;
		localSpeedrace.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		localSpeedraceMaterial = localSpeedrace.GetComponent<Renderer>().material;
		tempColor = localSpeedraceMaterial.color;
		tempColor.a = 0.0f;
		localSpeedraceMaterial.color = tempColor;

		localSpeedrace.SetActive (false);

		// create localSpeedraceOutline
		localSpeedraceOutline = new GameObject ("LocalSpeedraceOutline");
		
		localSpeedraceTextMesh = localSpeedraceOutline.AddComponent <TextMesh> ();
		localSpeedraceTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		localSpeedraceTextMesh.anchor = TextAnchor.MiddleCenter;
		localSpeedraceTextMesh.alignment = TextAlignment.Center;
		localSpeedraceTextMesh.text = LocalizationManager.Instance.GetText ("MenuLocalSpeedraceTitle");
		localSpeedraceTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		localSpeedraceOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform localSpeedraceOutlineTransform = localSpeedraceOutline.transform;
		localSpeedraceOutlineTransform.parent = localSpeedraceTransform;
		localSpeedraceOutlineTransform.localPosition = new Vector3 (-0.2f, -0.2f, 0.2f);
		localSpeedraceOutlineTransform.localRotation = Quaternion.identity;
		localSpeedraceOutlineTransform.localScale = Vector3.one;
		
		localSpeedraceOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		localSpeedraceOutline.GetComponent<Renderer>().receiveShadows = false;
		// The outline's material is fetched between the probe settings here rather than after
		// them. Those settings do not alter Renderer.material, so the instance is the same either
		// way.
		localSpeedraceOutlineMaterial = localSpeedraceOutline.GetComponent<Renderer>().material;
		localSpeedraceOutline.GetComponent<Renderer>().useLightProbes = false;
		localSpeedraceOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		tempColor = localSpeedraceOutlineMaterial.color;
		tempColor.a = 0.0f;
		localSpeedraceOutlineMaterial.color = tempColor;

		localSpeedraceOutline.SetActive (false);

		// create onlineSpeedrace
		onlineSpeedrace = new GameObject ("OnlineSpeedrace");
		
		// The third mode button follows the same recipe with its own localized key.
		TextMesh onlineSpeedraceTextMesh = onlineSpeedrace.AddComponent <TextMesh> ();
		onlineSpeedraceTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		onlineSpeedraceTextMesh.anchor = TextAnchor.MiddleCenter;
		onlineSpeedraceTextMesh.alignment = TextAlignment.Center;
		onlineSpeedraceTextMesh.text = LocalizationManager.Instance.GetText ("MenuOnlineSpeedraceTitle");
		onlineSpeedraceTextMesh.color = Color.white;
		
		onlineSpeedrace.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		onlineSpeedraceTransform = onlineSpeedrace.transform;
		onlineSpeedraceTransform.parent = interfaceRoot.transform;
		// The y of -2.65 completes the column of three mode buttons spaced 0.325 apart under the
		// title logo.
		onlineSpeedraceTransform.localPosition = new Vector3 (-2.8f, -2.65f, -6.5f);
		onlineSpeedraceTransform.localScale = Vector3.one * 0.035f;
		
		// The width and height are taken in world units at scale 0.035 before the 180° rotation.
		Bounds onlineSpeedraceBounds = onlineSpeedraceTextMesh.GetComponent <Renderer>().bounds;
		onlineSpeedraceWidth = Mathf.Abs (onlineSpeedraceBounds.max.x - onlineSpeedraceBounds.min.x);
		onlineSpeedraceHeight = Mathf.Abs (onlineSpeedraceBounds.max.y - onlineSpeedraceBounds.min.y);
		
		onlineSpeedraceTransform.localRotation = Quaternion.Euler (0.0f, 180.0f, 0.0f);

		BoxCollider onlineSpeedraceBoxCollider = onlineSpeedrace.AddComponent <BoxCollider> ();
		onlineSpeedraceBoxCollider.isTrigger = true;
		onlineSpeedraceBoxCollider.size = onlineSpeedraceBoxCollider.size * 1.25f;

		onlineSpeedraceInstanceID = onlineSpeedraceBoxCollider.GetInstanceID ();
		
		onlineSpeedrace.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		onlineSpeedrace.GetComponent<Renderer>().receiveShadows = false;
		onlineSpeedrace.GetComponent<Renderer>().useLightProbes = false;
		onlineSpeedrace.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		onlineSpeedraceMaterial = onlineSpeedrace.GetComponent<Renderer>().material;
		tempColor = onlineSpeedraceMaterial.color;
		tempColor.a = 0.0f;
		onlineSpeedraceMaterial.color = tempColor;

		onlineSpeedrace.SetActive (false);

		// create onlineSpeedraceOutline
		onlineSpeedraceOutline = new GameObject ("OnlineSpeedraceOutline");
		
		onlineSpeedraceTextMesh = onlineSpeedraceOutline.AddComponent <TextMesh> ();
		onlineSpeedraceTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		onlineSpeedraceTextMesh.anchor = TextAnchor.MiddleCenter;
		onlineSpeedraceTextMesh.alignment = TextAlignment.Center;
		onlineSpeedraceTextMesh.text = LocalizationManager.Instance.GetText ("MenuOnlineSpeedraceTitle");
		onlineSpeedraceTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		onlineSpeedraceOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform onlineSpeedraceOutlineTransform = onlineSpeedraceOutline.transform;
		onlineSpeedraceOutlineTransform.parent = onlineSpeedraceTransform;
		onlineSpeedraceOutlineTransform.localPosition = new Vector3 (-0.2f, -0.2f, 0.2f);
		onlineSpeedraceOutlineTransform.localRotation = Quaternion.identity;
		onlineSpeedraceOutlineTransform.localScale = Vector3.one;
		
		onlineSpeedraceOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		onlineSpeedraceOutline.GetComponent<Renderer>().receiveShadows = false;
		onlineSpeedraceOutline.GetComponent<Renderer>().useLightProbes = false;
		onlineSpeedraceOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		onlineSpeedraceOutlineMaterial = onlineSpeedraceOutline.GetComponent<Renderer>().material;
		tempColor = onlineSpeedraceOutlineMaterial.color;
		tempColor.a = 0.0f;
		onlineSpeedraceOutlineMaterial.color = tempColor;

		onlineSpeedraceOutline.SetActive (false);

		// create other function
		titleMainButtonScale = singlePlayerTransform.localScale.x;
		// The three title mode buttons share one rest scale, read back from the single-player
		// button (0.035), and a pressed scale 5.5% smaller: 0.035 × 0.945 = 0.033075. The read
		// must come after that button's scale is assigned, or it would return the default of 1.
		titleMainButtonPressedScale = titleMainButtonScale * 0.945f;
		
		// create help
		help = new GameObject ("Help");
		
		// The Help side button starts the second group of title buttons: Help, Options, Gallery
		// and Credits. They share scale 0.06 and a 270° turn about y.
		TextMesh helpTextMesh = help.AddComponent <TextMesh> ();
		helpTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		helpTextMesh.anchor = TextAnchor.MiddleCenter;
		helpTextMesh.alignment = TextAlignment.Center;
		helpTextMesh.text = LocalizationManager.Instance.GetText ("MenuHelp");
		helpTextMesh.color = Color.white;
		
		help.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		helpTransform = help.transform;
		helpTransform.parent = interfaceRoot.transform;
		// The four side buttons share x -10 and z -8.5 and step down by 0.5 on y: Help -2.25,
		// Options -2.75, Gallery -3.25, Credits -3.75.
		helpTransform.localPosition = new Vector3 (-10.0f, -2.25f, -8.5f);
		helpTransform.localScale = Vector3.one * 0.06f;
		
		// Measuring before the 270° y rotation is required here. After the rotation the flat text
		// would lie along z, max.x - min.x would be near zero, and the stored width would be
		// useless.
		Bounds helpBounds = helpTextMesh.GetComponent <Renderer>().bounds;
		helpWidth = Mathf.Abs (helpBounds.max.x - helpBounds.min.x);
		helpHeight = Mathf.Abs (helpBounds.max.y - helpBounds.min.y);
		
		// The 270° turn about y faces this group differently from the 180° mode buttons. Their
		// outlines use +0.2 x in their own rotated local frame.
		helpTransform.localRotation = Quaternion.Euler (0.0f, 270.0f, 0.0f);
		
		BoxCollider helpBoxCollider = help.AddComponent <BoxCollider> ();
		helpBoxCollider.isTrigger = true;
		helpBoxCollider.size = helpBoxCollider.size * 1.25f;

		helpInstanceID = helpBoxCollider.GetInstanceID ();
		
		help.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		help.GetComponent<Renderer>().receiveShadows = false;
		help.GetComponent<Renderer>().useLightProbes = false;
		help.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

		helpMaterial = help.GetComponent<Renderer>().material;
		tempColor = helpMaterial.color;
		tempColor.a = 0.0f;
		helpMaterial.color = tempColor;

		help.SetActive (false);
		
		// create helpOutline
		helpOutline = new GameObject ("HelpOutline");
		
		// The Help outline follows the button pattern: the same key, a grey 0.4 color, and
		// parenting to helpTransform.
		helpTextMesh = helpOutline.AddComponent <TextMesh> ();
		helpTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		helpTextMesh.anchor = TextAnchor.MiddleCenter;
		helpTextMesh.alignment = TextAlignment.Center;
		helpTextMesh.text = LocalizationManager.Instance.GetText ("MenuHelp");
		helpTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		helpOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform helpOutlineTransform = helpOutline.transform;
		helpOutlineTransform.parent = helpTransform;
		helpOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		helpOutlineTransform.localRotation = Quaternion.identity;
		helpOutlineTransform.localScale = Vector3.one;
		
		helpOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		helpOutline.GetComponent<Renderer>().receiveShadows = false;
		helpOutline.GetComponent<Renderer>().useLightProbes = false;
		helpOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

		helpOutlineMaterial = helpOutline.GetComponent<Renderer>().material;
		tempColor = helpOutlineMaterial.color;
		tempColor.a = 0.0f;
		helpOutlineMaterial.color = tempColor;

		helpOutline.SetActive (false);
		
		// create blackLayer
		blackLayer = Object.Instantiate (modifiedPlane) as GameObject;
		// The fade layer is a template plane with the BlackLayer material. It is parented to the
		// camera rather than InterfaceRoot.
		blackLayer.name = "BlackLayer";
		blackLayer.GetComponent<Renderer>().material = Resources.Load("Effect/BlackLayer") as Material;
		
		Transform blackLayerTransform = blackLayer.transform;
		// This is the first use of cameraObject from the tag lookup at the top. If no object
		// carries the CameraInterface tag, the lookup returns null and this line throws.
		blackLayerTransform.parent = cameraObject.transform;
		// At local z 9.5 along the camera's forward axis, the plane stays in the same spot in view
		// wherever the camera moves. Its scale comes from MultiresolutionUtility with factors
		// 1.01, 1.01 and 1.0.
		blackLayerTransform.localPosition = new Vector3 (0.0f, 0.0f, 9.5f);
		blackLayerTransform.localRotation = Quaternion.Euler (180.0f, 0.0f, 90.0f);
		blackLayerTransform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference (1.01f, 1.01f, 1.0f);
		
		// Layer 5 is given to every rendered object placed under the camera in this method.
		// World-space elements keep their template or prefab layer, except the hover effects,
		// which are set to 0.
		blackLayer.layer = 5;
		
		blackLayerMaterial = blackLayer.GetComponent<Renderer>().material;
		tempColor = blackLayerMaterial.color;
		tempColor.a = 0.0f;
		blackLayerMaterial.color = tempColor;

		blackLayer.SetActive (false);

		// create helpLogo
		helpLogo = new GameObject ("HelpLogo");
		
		TextMesh helpLogoTextMesh = helpLogo.AddComponent <TextMesh> ();
		helpLogoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		// With a MiddleRight anchor, the right edge of the text sits at the computed point, so
		// longer translations extend leftward from it.
		helpLogoTextMesh.anchor = TextAnchor.MiddleRight;
		helpLogoTextMesh.alignment = TextAlignment.Center;
		helpLogoTextMesh.text = LocalizationManager.Instance.GetText ("MenuHelp");
		helpLogoTextMesh.color = Color.white;
		
		helpLogo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		helpLogoTransform = helpLogo.transform;
		helpLogoTransform.parent = cameraObject.transform;
		helpLogoTransform.localRotation = Quaternion.identity;
		// The scale is computed from a width reference by MultiresolutionUtility, as for most
		// camera-parented objects here. Only the creator text uses the height reference.
		helpLogoTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0055f, 0.0055f, 1.0f);
		
		helpLogo.layer = 5;
		
		helpLogo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		helpLogo.GetComponent<Renderer>().receiveShadows = false;
		helpLogo.GetComponent<Renderer>().useLightProbes = false;
		helpLogo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		helpLogoMaterial = helpLogo.GetComponent<Renderer>().material;
		tempColor = helpLogoMaterial.color;
		tempColor.a = 0.0f;
		helpLogoMaterial.color = tempColor;
		
		// The In point comes from MultiresolutionUtility with 0.25 and (0.95, 0.9). Out is In
		// shifted by half the screen width in pixels along camera +x; for example, with
		// Screen.width 1920, Out lies 960 units further along +x. The distance therefore varies
		// with the device's resolution.
		helpLogoInPosition = MultiresolutionUtility.CalculatePosition (0.25f, new Vector2 (0.95f, 0.9f), cameraObject.GetComponent <Camera> ());
		helpLogoOutPosition = helpLogoInPosition + new Vector3 (0.5f, Constant.ZERO, Constant.ZERO) * Screen.width;
		helpLogoTransform.localPosition = helpLogoOutPosition;

		helpLogo.SetActive (false);

		// create helpRoot
		helpRoot = new GameObject ("HelpRoot");
		
		// helpRoot stays active and holds the help image strip. Images are spaced along its local
		// x, so changing helpRoot's x moves the whole strip at once.
		helpRootTransform = helpRoot.transform;
		helpRootTransform.parent = cameraObject.transform;
		helpRootTransform.localPosition = Vector3.zero;
		helpRootTransform.localRotation = Quaternion.identity;
		helpRootTransform.localScale = Vector3.one;

		// create helpTitle
		helpTitle = new GameObject ("HelpTitle");
		
		// The title TextMesh is stored in a field with no text assigned, so it is empty until set.
		// The help title strings collected below are kept separately in helpTitleString.
		helpTitleTextMesh = helpTitle.AddComponent <TextMesh> ();
		helpTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		helpTitleTextMesh.anchor = TextAnchor.MiddleCenter;
		helpTitleTextMesh.alignment = TextAlignment.Center;
		
		helpTitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform helpTitleTransform = helpTitle.transform;
		helpTitleTransform.parent = cameraObject.transform;
		// The title is placed under the camera by MultiresolutionUtility with 0.18 and (0.5,
		// 0.925), and the info text later uses the same 0.18 with (0.5, 0.125).
		helpTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (0.18f, new Vector2 (0.5f, 0.925f), cameraObject.GetComponent <Camera> ());
		helpTitleTransform.localRotation = Quaternion.identity;
		helpTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00335f, 0.00335f, 1.0f);
		
		helpTitle.layer = 5;
		
		helpTitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		helpTitle.GetComponent<Renderer>().receiveShadows = false;
		helpTitle.GetComponent<Renderer>().useLightProbes = false;
		helpTitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		helpTitleMaterial = helpTitle.GetComponent<Renderer>().material;
		tempColor = helpTitleMaterial.color;
		tempColor.a = 0.0f;
		helpTitleMaterial.color = tempColor;

		helpTitle.SetActive (false);
		
		// The two string arrays are Constant.ONE longer than the image and material arrays, which
		// have helpCompleted slots. The loop fills at most helpCompleted entries of each, so
		// string slots from index helpCompleted upward are not assigned here.
		helpTitleString = new string[PlayerState.Instance.helpCompleted + Constant.ONE];
		helpImage = new GameObject[PlayerState.Instance.helpCompleted];
		helpImageMaterial = new Material[PlayerState.Instance.helpCompleted];
		helpInfoString = new string[PlayerState.Instance.helpCompleted + Constant.ONE];
		
		// This running count of help parts placed across all stages serves both as the array index
		// and as the multiplier for the image's x position.
		int helpDataInstance = 0;
		// The loop walks help stages in the order given by helpStageIndex and, within each stage,
		// its parts, stopping once helpCompleted parts are placed. Trace with helpCompleted = 3
		// and two stages of 2 parts each: stage 0 fills indexes 0 and 1, stage 1 fills index 2,
		// its second part reaches the else-break with the count at 3, and the outer check then
		// ends the loop.
		for (int a = 0; a < StageSetting.Instance.helpCount; a++) {
			for (int b = 0; b < StageSetting.Instance.helpData [StageSetting.Instance.helpStageIndex [a]].GetPartCount (); b++) {
				// The check comes before the increment, so when it fails the count stays exactly
				// at helpCompleted. If all stages together hold fewer parts than helpCompleted,
				// both loops end normally and the remaining array slots stay null.
				if (helpDataInstance < PlayerState.Instance.helpCompleted) {
					// The title is read from the help data by part number, using the real stage
					// index from helpStageIndex rather than the loop position a.
					helpTitleString[helpDataInstance] = StageSetting.Instance.helpData [StageSetting.Instance.helpStageIndex [a]].GetHelpTitle (b);
				
					helpImage [helpDataInstance] = Object.Instantiate (modifiedPlane) as GameObject;
					// The name combines the stage index plus Constant.ONE, Constant.DASH, and the
					// part number plus Constant.ONE.
					helpImage [helpDataInstance].name = "Help" + (StageSetting.Instance.helpStageIndex [a] + Constant.ONE) + Constant.DASH + (b + Constant.ONE);
					
					Transform helpImageTransform = helpImage [helpDataInstance].transform;
					helpImageTransform.parent = helpRoot.transform;
					// Images sit side by side on helpRoot's local x, one HELP_GALLERY_DISTANCE
					// apart; for example, index 2 is at 2 × HELP_GALLERY_DISTANCE. All share y
					// Constant.ZERO and z 0.2.
					helpImageTransform.localPosition = new Vector3 (Constant.ZERO + helpDataInstance * HELP_GALLERY_DISTANCE, Constant.ZERO, 0.2f);
					helpImageTransform.localRotation = Quaternion.Euler (Constant.ONEHUNDREDEIGHTY, Constant.ZERO, Constant.NINETY);
					helpImageTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.55f, 0.55f, 1.0f);
					
					helpImage [helpDataInstance].layer = 5;
                    // The material path is looked up in the jagged array AssetLibrary.HELP by real
                    // stage index and part number. Each inner array must be at least as long as
                    // that stage's GetPartCount, or the lookup goes out of range.
                    helpImage [helpDataInstance].GetComponent<Renderer>().material = Resources.Load(AssetLibrary.HELP[StageSetting.Instance.helpStageIndex [a]][b]) as Material;
					
					// Each help image stores its own material instance, which is then set to alpha
					// 0 like the other elements.
					helpImageMaterial[helpDataInstance] = helpImage [helpDataInstance].GetComponent<Renderer>().material;
					tempColor = helpImageMaterial [helpDataInstance].color;
					tempColor.a = 0.0f;
					helpImageMaterial [helpDataInstance].color = tempColor;

					helpImage [helpDataInstance].SetActive (false);

					// The info string shares the image's index, so title, image and info for one
					// part line up across the three arrays.
					helpInfoString [helpDataInstance] = StageSetting.Instance.helpData [StageSetting.Instance.helpStageIndex [a]].GetHelpInfo (b);
				} else {
					break;
				}
				
				// The increment runs only after a part is fully built. The else path breaks before
				// reaching it, which keeps the count equal to the number of filled slots.
				helpDataInstance++;
			}
		
			// The inner break exits only the inner loop, so this check stops the outer loop as
			// well. Without it, the next stage's first part would hit the else-break again, giving
			// the same result with extra iterations.
			if (helpDataInstance >= PlayerState.Instance.helpCompleted) {
				break;
			}
		}
		
		// The "more help" label is built only while fewer parts are unlocked than
		// StageSetting.helpPartCount. When the two are equal, moreHelp is not assigned by this
		// method.
		if (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount) {
			// create moreHelp
			moreHelp = new GameObject ("MoreHelp");
			
			TextMesh moreHelpTextMesh = moreHelp.AddComponent <TextMesh> ();
			moreHelpTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
			moreHelpTextMesh.anchor = TextAnchor.MiddleCenter;
			moreHelpTextMesh.alignment = TextAlignment.Center;
			moreHelpTextMesh.text = LocalizationManager.Instance.GetText ("MenuMoreHelp");
			moreHelpTextMesh.color = Color.white;
			
			moreHelp.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

			Transform moreHelpTransform = moreHelp.transform;
			moreHelpTransform.parent = helpRoot.transform;
			// The label takes the slot after the last image, at x = helpDataInstance ×
			// HELP_GALLERY_DISTANCE, and is offset on y by Constant.POINTZEROZEROONE. It is
			// parented to helpRoot, so it moves with the strip.
			moreHelpTransform.localPosition = new Vector3 (Constant.ZERO + helpDataInstance * HELP_GALLERY_DISTANCE, Constant.POINTZEROZEROONE, 0.2f);
			moreHelpTransform.localRotation = Quaternion.identity;
			moreHelpTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0025f, 0.0025f, 1.0f);
			
			moreHelp.layer = 5;
			
			moreHelp.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			moreHelp.GetComponent<Renderer>().receiveShadows = false;
			moreHelp.GetComponent<Renderer>().useLightProbes = false;
			moreHelp.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			
			moreHelpMaterial = moreHelp.GetComponent<Renderer>().material;
			tempColor = moreHelpMaterial.color;
			tempColor.a = 0.0f;
			moreHelpMaterial.color = tempColor;

			moreHelp.SetActive (false);
		}

		// create helpInfo
		helpInfo = new GameObject ("HelpInfo");
		
		// The info TextMesh is stored in a field with no text assigned. The per-part texts wait in
		// helpInfoString.
		helpInfoTextMesh = helpInfo.AddComponent <TextMesh> ();
		helpInfoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		helpInfoTextMesh.anchor = TextAnchor.MiddleCenter;
		helpInfoTextMesh.alignment = TextAlignment.Center;
		
		helpInfo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform helpInfoTransform = helpInfo.transform;
		helpInfoTransform.parent = cameraObject.transform;
		helpInfoTransform.localPosition = MultiresolutionUtility.CalculatePosition (0.18f, new Vector2 (0.5f, 0.125f), cameraObject.GetComponent <Camera> ());
		helpInfoTransform.localRotation = Quaternion.identity;
		helpInfoTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00275f, 0.00275f, 1.0f);
		
		helpInfo.layer = 5;
		
		helpInfo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		helpInfo.GetComponent<Renderer>().receiveShadows = false;
		helpInfo.GetComponent<Renderer>().useLightProbes = false;
		helpInfo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		helpInfoMaterial = helpInfo.GetComponent<Renderer>().material;
		tempColor = helpInfoMaterial.color;
		tempColor.a = 0.0f;
		helpInfoMaterial.color = tempColor;

		helpInfo.SetActive (false);
		
		// create swipeArrow
		swipeArrowLeft[1] = Object.Instantiate (modifiedPlane) as GameObject;
		// Slot 1 of the left arrow array is filled here, the camera-parented counterpart of the
		// world arrow in slot 0, using the SwipeArrowFade material.
		swipeArrowLeft[1].name = "SwipeArrowLeft2";
		swipeArrowLeft[1].GetComponent<Renderer>().material = Resources.Load("MenuInterface/SwipeArrowFade") as Material;
		
		Transform swipeArrowLeftFadeTransform = swipeArrowLeft[1].transform;
		swipeArrowLeftFadeTransform.parent = cameraObject.transform;
		// The left and right fade arrows mirror each other around the centre. They use the same
		// first argument 0.22 with pairs (0.125, 0.5) and (0.875, 0.5), and z rotations of 270°
		// and 90°.
		swipeArrowLeftFadeTransform.localPosition = MultiresolutionUtility.CalculatePosition (0.22f, new Vector2 (0.125f, 0.5f), cameraObject.GetComponent <Camera> ());
		swipeArrowLeftFadeTransform.localRotation = Quaternion.Euler (180.0f, 0.0f, 270.0f);
		swipeArrowLeftFadeTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.09f, 0.09f, 1.0f);
		
		// This arrow lives under the camera, so it gets layer 5 like the other camera-parented
		// visuals.
		swipeArrowLeft[1].layer = 5;
		
		swipeArrowLeftMaterial[1] = swipeArrowLeft[1].GetComponent<Renderer>().material;
		tempColor = swipeArrowLeftMaterial[1].color;
		tempColor.a = 0.0f;
		swipeArrowLeftMaterial[1].color = tempColor;

		swipeArrowLeft[1].SetActive (false);
		
		// The right fade arrow loads its own copy of SwipeArrowFade and stores its own material
		// instance, so the two arrows can be faded separately.
		swipeArrowRight[1] = Object.Instantiate (modifiedPlane) as GameObject;
		swipeArrowRight[1].name = "SwipeArrowRight2";
		swipeArrowRight[1].GetComponent<Renderer>().material = Resources.Load("MenuInterface/SwipeArrowFade") as Material;
		
		Transform swipeArrowRightFadeTransform = swipeArrowRight[1].transform;
		swipeArrowRightFadeTransform.parent = cameraObject.transform;
		swipeArrowRightFadeTransform.localPosition = MultiresolutionUtility.CalculatePosition (0.22f, new Vector2 (0.875f, 0.5f), cameraObject.GetComponent <Camera> ());
		swipeArrowRightFadeTransform.localRotation = Quaternion.Euler (180.0f, 0.0f, 90.0f);
		swipeArrowRightFadeTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.09f, 0.09f, 1.0f);
		
		swipeArrowRight[1].layer = 5;
		
		swipeArrowRightMaterial[1] = swipeArrowRight[1].GetComponent<Renderer>().material;
		tempColor = swipeArrowRightMaterial[1].color;
		tempColor.a = 0.0f;
		swipeArrowRightMaterial[1].color = tempColor;

		swipeArrowRight[1].SetActive (false);
		
		// create backHelp
		backHelp = new GameObject ("BackHelp");
		
		// The help back button has a MiddleLeft anchor, so its left edge sits at the computed
		// point and longer text extends rightward.
		TextMesh backHelpTextMesh = backHelp.AddComponent <TextMesh> ();
		backHelpTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		backHelpTextMesh.anchor = TextAnchor.MiddleLeft;
		backHelpTextMesh.alignment = TextAlignment.Center;
		backHelpTextMesh.text = LocalizationManager.Instance.GetText ("MenuBackComputer");
		backHelpTextMesh.color = Color.white;
		
		backHelp.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		backHelpTransform = backHelp.transform;
		backHelpTransform.parent = cameraObject.transform;
		backHelpTransform.localRotation = Quaternion.identity;
		// Its scale comes from MultiresolutionUtility with factor 0.0035, and backScale is later
		// read from this value.
		backHelpTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
		
		BoxCollider backHelpBoxCollider = backHelp.AddComponent <BoxCollider> ();
		backHelpBoxCollider.isTrigger = true;
		backHelpBoxCollider.size = backHelpBoxCollider.size * 1.25f;

		backHelpInstanceID = backHelpBoxCollider.GetInstanceID ();
		
		backHelp.layer = 5;
		
		backHelp.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		backHelp.GetComponent<Renderer>().receiveShadows = false;
		backHelp.GetComponent<Renderer>().useLightProbes = false;
		backHelp.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		backHelpMaterial = backHelp.GetComponent<Renderer>().material;
		tempColor = backHelpMaterial.color;
		tempColor.a = 0.0f;
		backHelpMaterial.color = tempColor;
		
		// The In point uses Constant.NINE and (0.05, 0.9). Out is In shifted half a screen width
		// along camera -x, opposite to the help heading's +x shift; for example, with Screen.width
		// 1920, Out is 960 units toward -x.
		backHelpInPosition = MultiresolutionUtility.CalculatePosition (Constant.NINE, new Vector2 (0.05f, 0.9f), cameraObject.GetComponent <Camera> ());
		backHelpOutPosition = backHelpInPosition + new Vector3 (-0.5f, Constant.ZERO, Constant.ZERO) * Screen.width;
		backHelpTransform.localPosition = backHelpOutPosition;

		backHelp.SetActive (false);
		
		// create options
		options = new GameObject ("Options");
		
		// The Options side button follows the Help button's recipe exactly, 0.5 lower on y.
		TextMesh optionsTextMesh = options.AddComponent <TextMesh> ();
		optionsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		optionsTextMesh.anchor = TextAnchor.MiddleCenter;
		optionsTextMesh.alignment = TextAlignment.Center;
		optionsTextMesh.text = LocalizationManager.Instance.GetText ("MenuOptions");
		optionsTextMesh.color = Color.white;
		
		options.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		optionsTransform = options.transform;
		optionsTransform.parent = interfaceRoot.transform;
		optionsTransform.localPosition = new Vector3 (-10.0f, -2.75f, -8.5f);
		optionsTransform.localScale = Vector3.one * 0.06f;
		
		// The width is taken before the 270° rotation for the same reason as the Help button.
		Bounds optionsBounds = optionsTextMesh.GetComponent <Renderer>().bounds;
		optionsWidth = Mathf.Abs (optionsBounds.max.x - optionsBounds.min.x);
		optionsHeight = Mathf.Abs (optionsBounds.max.y - optionsBounds.min.y);
		
		optionsTransform.localRotation = Quaternion.Euler (0.0f, 270.0f, 0.0f);
		
		BoxCollider optionsBoxCollider = options.AddComponent <BoxCollider> ();
		optionsBoxCollider.isTrigger = true;
		optionsBoxCollider.size = optionsBoxCollider.size * 1.25f;

		optionsInstanceID = optionsBoxCollider.GetInstanceID ();
		
		options.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		options.GetComponent<Renderer>().receiveShadows = false;
		options.GetComponent<Renderer>().useLightProbes = false;
		options.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		optionsMaterial = options.GetComponent<Renderer>().material;
		tempColor = optionsMaterial.color;
		tempColor.a = 0.0f;
		optionsMaterial.color = tempColor;

		options.SetActive (false);
		
		// create optionsOutline
		optionsOutline = new GameObject ("OptionsOutline");
		
		optionsTextMesh = optionsOutline.AddComponent <TextMesh> ();
		optionsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		optionsTextMesh.anchor = TextAnchor.MiddleCenter;
		optionsTextMesh.alignment = TextAlignment.Center;
		optionsTextMesh.text = LocalizationManager.Instance.GetText ("MenuOptions");
		optionsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		optionsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform optionsOutlineTransform = optionsOutline.transform;
		optionsOutlineTransform.parent = optionsTransform;
		optionsOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		optionsOutlineTransform.localRotation = Quaternion.identity;
		optionsOutlineTransform.localScale = Vector3.one;
		
		optionsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		optionsOutline.GetComponent<Renderer>().receiveShadows = false;
		optionsOutline.GetComponent<Renderer>().useLightProbes = false;
		optionsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		optionsOutlineMaterial = optionsOutline.GetComponent<Renderer>().material;
		tempColor = optionsOutlineMaterial.color;
		tempColor.a = 0.0f;
		optionsOutlineMaterial.color = tempColor;

		optionsOutline.SetActive (false);

		// create optionsLogo
		optionsLogo = new GameObject ("OptionsLogo");
		
		// The options heading is display-only, with no collider and no measured size. It is turned
		// 180° about y like the mode buttons.
		TextMesh optionsLogoTextMesh = optionsLogo.AddComponent <TextMesh> ();
		optionsLogoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		optionsLogoTextMesh.anchor = TextAnchor.MiddleRight;
		optionsLogoTextMesh.alignment = TextAlignment.Center;
		optionsLogoTextMesh.text = LocalizationManager.Instance.GetText ("MenuOptions");
		optionsLogoTextMesh.color = Color.white;
		
		optionsLogo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		optionsLogoTransform = optionsLogo.transform;
		optionsLogoTransform.parent = interfaceRoot.transform;
		optionsLogoTransform.localRotation = Quaternion.Euler (0.0f, 180.0f, 0.0f);
		optionsLogoTransform.localScale = Vector3.one * 0.06f;
		
		optionsLogo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		optionsLogo.GetComponent<Renderer>().receiveShadows = false;
		optionsLogo.GetComponent<Renderer>().useLightProbes = false;
		optionsLogo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		optionsLogoMaterial = optionsLogo.GetComponent<Renderer>().material;
		tempColor = optionsLogoMaterial.color;
		tempColor.a = 0.0f;
		optionsLogoMaterial.color = tempColor;
		
		// In and Out differ only on x, by one unit (-14.025 against -15.025). The heading starts
		// at Out.
		optionsLogoInPosition = new Vector3 (-14.025f, -2.2f, -8.5f);
		optionsLogoOutPosition = new Vector3 (-15.025f, -2.2f, -8.5f);
		optionsLogoTransform.localPosition = optionsLogoOutPosition;

		optionsLogo.SetActive (false);

		// create optionsLogoOutline
		optionsLogoOutline = new GameObject ("OptionsLogoOutline");
		
		optionsLogoTextMesh = optionsLogoOutline.AddComponent <TextMesh> ();
		optionsLogoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		optionsLogoTextMesh.anchor = TextAnchor.MiddleRight;
		optionsLogoTextMesh.alignment = TextAlignment.Center;
		optionsLogoTextMesh.text = LocalizationManager.Instance.GetText ("MenuOptions");
		optionsLogoTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		optionsLogoOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform optionsLogoOutlineTransform = optionsLogoOutline.transform;
		optionsLogoOutlineTransform.parent = optionsLogoTransform;
		optionsLogoOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		optionsLogoOutlineTransform.localRotation = Quaternion.identity;
		optionsLogoOutlineTransform.localScale = Vector3.one;
		
		optionsLogoOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		optionsLogoOutline.GetComponent<Renderer>().receiveShadows = false;
		optionsLogoOutline.GetComponent<Renderer>().useLightProbes = false;
		optionsLogoOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		optionsLogoOutlineMaterial = optionsLogoOutline.GetComponent<Renderer>().material;
		tempColor = optionsLogoOutlineMaterial.color;
		tempColor.a = 0.0f;
		optionsLogoOutlineMaterial.color = tempColor;

		optionsLogoOutline.SetActive (false);

		// create music
		music = new GameObject ("Music");
		
		// The six option rows (music, sound, difficulty, graphics, controls, language) share a
		// MiddleRight anchor, scale 0.045 and a 60° x tilt. Their In positions step by -0.25 on y
		// and +0.3 on z: music (-14, -2.95, -7.8), sound (-14, -3.2, -7.5), and so on down to
		// language (-14, -4.2, -6.3).
		TextMesh musicTextMesh = music.AddComponent <TextMesh> ();
		musicTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		musicTextMesh.anchor = TextAnchor.MiddleRight;
		musicTextMesh.alignment = TextAlignment.Center;
		musicTextMesh.text = LocalizationManager.Instance.GetText ("OptionsMusic");
		musicTextMesh.color = Color.white;
		
		music.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		musicTransform = music.transform;
		musicTransform.parent = interfaceRoot.transform;
		musicTransform.localScale = Vector3.one * 0.045f;
		
		// Bounds are read before the (60, 180, 0) rotation, so the width is the unrotated text
		// extent at scale 0.045.
		Bounds musicBounds = musicTextMesh.GetComponent <Renderer>().bounds;
		musicWidth = Mathf.Abs (musicBounds.max.x - musicBounds.min.x);
		musicHeight = Mathf.Abs (musicBounds.max.y - musicBounds.min.y);
		
		musicTransform.localRotation = Quaternion.Euler (60.0f, 180.0f, 0.0f);
		
		BoxCollider musicBoxCollider = music.AddComponent <BoxCollider> ();
		musicBoxCollider.isTrigger = true;
		musicBoxCollider.size = musicBoxCollider.size * 1.25f;

		musicInstanceID = musicBoxCollider.GetInstanceID ();
		
		music.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		music.GetComponent<Renderer>().receiveShadows = false;
		music.GetComponent<Renderer>().useLightProbes = false;
		music.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		musicMaterial = music.GetComponent<Renderer>().material;
		tempColor = musicMaterial.color;
		tempColor.a = 0.0f;
		musicMaterial.color = tempColor;
		
		// Each option row's Out point lies one unit further toward -x than its In point, and each
		// row starts at Out.
		musicInPosition = new Vector3 (-14.0f, -2.95f, -7.8f);
		musicOutPosition = new Vector3 (-15.0f, -2.95f, -7.8f);
		musicTransform.localPosition = musicOutPosition;

		music.SetActive (false);
		
		// create musicOutline
		musicOutline = new GameObject ("MusicOutline");
		
		musicTextMesh = musicOutline.AddComponent <TextMesh> ();
		musicTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		musicTextMesh.anchor = TextAnchor.MiddleRight;
		musicTextMesh.alignment = TextAlignment.Center;
		musicTextMesh.text = LocalizationManager.Instance.GetText ("OptionsMusic");
		musicTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		musicOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform musicOutlineTransform = musicOutline.transform;
		musicOutlineTransform.parent = musicTransform;
		musicOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		musicOutlineTransform.localRotation = Quaternion.identity;
		musicOutlineTransform.localScale = Vector3.one;
		
		musicOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		musicOutline.GetComponent<Renderer>().receiveShadows = false;
		musicOutline.GetComponent<Renderer>().useLightProbes = false;
		musicOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		musicOutlineMaterial = musicOutline.GetComponent<Renderer>().material;
		tempColor = musicOutlineMaterial.color;
		tempColor.a = 0.0f;
		musicOutlineMaterial.color = tempColor;

		musicOutline.SetActive (false);

		// create sound
		sound = new GameObject ("Sound");
		
		// Unlike the other rows, the sound row assigns no text color, so this TextMesh keeps its
		// default color.
		TextMesh soundTextMesh = sound.AddComponent <TextMesh> ();
		soundTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		soundTextMesh.anchor = TextAnchor.MiddleRight;
		soundTextMesh.alignment = TextAlignment.Center;
		soundTextMesh.text = LocalizationManager.Instance.GetText ("OptionsSound");
		
		sound.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		soundTransform = sound.transform;
		soundTransform.parent = interfaceRoot.transform;
		soundTransform.localScale = Vector3.one * 0.045f;
		
		Bounds soundBounds = soundTextMesh.GetComponent <Renderer>().bounds;
		soundWidth = Mathf.Abs (soundBounds.max.x - soundBounds.min.x);
		soundHeight = Mathf.Abs (soundBounds.max.y - soundBounds.min.y);
		
		soundTransform.localRotation = Quaternion.Euler (60.0f, 180.0f, 0.0f);
		
		BoxCollider soundBoxCollider = sound.AddComponent <BoxCollider> ();
		soundBoxCollider.isTrigger = true;
		soundBoxCollider.size = soundBoxCollider.size * 1.25f;

		soundInstanceID = soundBoxCollider.GetInstanceID ();
		
		sound.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		sound.GetComponent<Renderer>().receiveShadows = false;
		sound.GetComponent<Renderer>().useLightProbes = false;
		sound.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		soundMaterial = sound.GetComponent<Renderer>().material;
		tempColor = soundMaterial.color;
		tempColor.a = 0.0f;
		soundMaterial.color = tempColor;
		
		// Sound sits one row below music: y 0.25 lower and z 0.3 higher.
		soundInPosition = new Vector3 (-14.0f, -3.2f, -7.5f);
		soundOutPosition = new Vector3 (-15.0f, -3.2f, -7.5f);
		soundTransform.localPosition = soundOutPosition;

		sound.SetActive (false);
		
		// create soundOutline
		soundOutline = new GameObject ("SoundOutline");
		
		soundTextMesh = soundOutline.AddComponent <TextMesh> ();
		soundTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		soundTextMesh.anchor = TextAnchor.MiddleRight;
		soundTextMesh.alignment = TextAlignment.Center;
		soundTextMesh.text = LocalizationManager.Instance.GetText ("OptionsSound");
		soundTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		soundOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform soundOutlineTransform = soundOutline.transform;
		soundOutlineTransform.parent = soundTransform;
		soundOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		soundOutlineTransform.localRotation = Quaternion.identity;
		soundOutlineTransform.localScale = Vector3.one;
		
		soundOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		soundOutline.GetComponent<Renderer>().receiveShadows = false;
		soundOutline.GetComponent<Renderer>().useLightProbes = false;
		soundOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		soundOutlineMaterial = soundOutline.GetComponent<Renderer>().material;
		tempColor = soundOutlineMaterial.color;
		tempColor.a = 0.0f;
		soundOutlineMaterial.color = tempColor;

		soundOutline.SetActive (false);

		// create difficulty
		difficulty = new GameObject ("Difficulty");
		
		// The difficulty row repeats the option-row recipe with the "OptionsDifficulty" key.
		TextMesh difficultyTextMesh = difficulty.AddComponent <TextMesh> ();
		difficultyTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		difficultyTextMesh.anchor = TextAnchor.MiddleRight;
		difficultyTextMesh.alignment = TextAlignment.Center;
		difficultyTextMesh.text = LocalizationManager.Instance.GetText ("OptionsDifficulty");
		difficultyTextMesh.color = Color.white;
		
		difficulty.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		difficultyTransform = difficulty.transform;
		difficultyTransform.parent = interfaceRoot.transform;
		difficultyTransform.localScale = Vector3.one * 0.045f;
		
		Bounds difficultyBounds = difficultyTextMesh.GetComponent <Renderer>().bounds;
		difficultyWidth = Mathf.Abs (difficultyBounds.max.x - difficultyBounds.min.x);
		difficultyHeight = Mathf.Abs (difficultyBounds.max.y - difficultyBounds.min.y);
		
		difficultyTransform.localRotation = Quaternion.Euler (60.0f, 180.0f, 0.0f);

		BoxCollider difficultyBoxCollider = difficulty.AddComponent <BoxCollider> ();
		difficultyBoxCollider.isTrigger = true;
		difficultyBoxCollider.size = difficultyBoxCollider.size * 1.25f;
		
		difficultyInstanceID = difficultyBoxCollider.GetInstanceID ();
		
		difficulty.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		difficulty.GetComponent<Renderer>().receiveShadows = false;
		difficulty.GetComponent<Renderer>().useLightProbes = false;
		difficulty.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		difficultyMaterial = difficulty.GetComponent<Renderer>().material;
		tempColor = difficultyMaterial.color;
		tempColor.a = 0.0f;
		difficultyMaterial.color = tempColor;
		
		// Third row: y -3.45, z -7.2, with Out at x -15.
		difficultyInPosition = new Vector3 (-14.0f, -3.45f, -7.2f);
		difficultyOutPosition = new Vector3 (-15.0f, -3.45f, -7.2f);
		difficultyTransform.localPosition = difficultyOutPosition;

		difficulty.SetActive (false);
		
		// create difficultyOutline
		difficultyOutline = new GameObject ("DifficultyOutline");
		
		difficultyTextMesh = difficultyOutline.AddComponent <TextMesh> ();
		difficultyTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		difficultyTextMesh.anchor = TextAnchor.MiddleRight;
		difficultyTextMesh.alignment = TextAlignment.Center;
		difficultyTextMesh.text = LocalizationManager.Instance.GetText ("OptionsDifficulty");
		difficultyTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		difficultyOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform difficultyOutlineTransform = difficultyOutline.transform;
		difficultyOutlineTransform.parent = difficultyTransform;
		difficultyOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		difficultyOutlineTransform.localRotation = Quaternion.identity;
		difficultyOutlineTransform.localScale = Vector3.one;
		
		difficultyOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		difficultyOutline.GetComponent<Renderer>().receiveShadows = false;
		difficultyOutline.GetComponent<Renderer>().useLightProbes = false;
		difficultyOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		difficultyOutlineMaterial = difficultyOutline.GetComponent<Renderer>().material;
		tempColor = difficultyOutlineMaterial.color;
		tempColor.a = 0.0f;
		difficultyOutlineMaterial.color = tempColor;

		difficultyOutline.SetActive (false);

		// create graphics
		graphics = new GameObject ("Graphics");
		
		// The graphics row repeats the option-row recipe with the "OptionsGraphics" key.
		TextMesh graphicsTextMesh = graphics.AddComponent <TextMesh> ();
		graphicsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsTextMesh.anchor = TextAnchor.MiddleRight;
		graphicsTextMesh.alignment = TextAlignment.Center;
		graphicsTextMesh.text = LocalizationManager.Instance.GetText ("OptionsGraphics");
		graphicsTextMesh.color = Color.white;
		
		graphics.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		graphicsTransform = graphics.transform;
		graphicsTransform.parent = interfaceRoot.transform;
		graphicsTransform.localScale = Vector3.one * 0.045f;
		
		Bounds graphicsBounds = graphicsTextMesh.GetComponent <Renderer>().bounds;
		graphicsWidth = Mathf.Abs (graphicsBounds.max.x - graphicsBounds.min.x);
		graphicsHeight = Mathf.Abs (graphicsBounds.max.y - graphicsBounds.min.y);
		
		graphicsTransform.localRotation = Quaternion.Euler (60.0f, 180.0f, 0.0f);

		BoxCollider graphicsBoxCollider = graphics.AddComponent <BoxCollider> ();
		graphicsBoxCollider.isTrigger = true;
		graphicsBoxCollider.size = graphicsBoxCollider.size * 1.25f;
		
		graphicsInstanceID = graphicsBoxCollider.GetInstanceID ();
		
		graphics.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		graphics.GetComponent<Renderer>().receiveShadows = false;
		graphics.GetComponent<Renderer>().useLightProbes = false;
		graphics.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		graphicsMaterial = graphics.GetComponent<Renderer>().material;
		tempColor = graphicsMaterial.color;
		tempColor.a = 0.0f;
		graphicsMaterial.color = tempColor;
		
		// Fourth row: y -3.7, z -6.9.
		graphicsInPosition = new Vector3 (-14.0f, -3.7f, -6.9f);
		graphicsOutPosition = new Vector3 (-15.0f, -3.7f, -6.9f);
		graphicsTransform.localPosition = graphicsOutPosition;

		graphics.SetActive (false);
		
		// create graphicsOutline
		graphicsOutline = new GameObject ("GraphicsOutline");
		
		graphicsTextMesh = graphicsOutline.AddComponent <TextMesh> ();
		graphicsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsTextMesh.anchor = TextAnchor.MiddleRight;
		graphicsTextMesh.alignment = TextAlignment.Center;
		graphicsTextMesh.text = LocalizationManager.Instance.GetText ("OptionsGraphics");
		graphicsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		graphicsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform graphicsOutlineTransform = graphicsOutline.transform;
		graphicsOutlineTransform.parent = graphicsTransform;
		graphicsOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		graphicsOutlineTransform.localRotation = Quaternion.identity;
		graphicsOutlineTransform.localScale = Vector3.one;
		
		graphicsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		graphicsOutline.GetComponent<Renderer>().receiveShadows = false;
		graphicsOutline.GetComponent<Renderer>().useLightProbes = false;
		graphicsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		graphicsOutlineMaterial = graphicsOutline.GetComponent<Renderer>().material;
		tempColor = graphicsOutlineMaterial.color;
		tempColor.a = 0.0f;
		graphicsOutlineMaterial.color = tempColor;

		graphicsOutline.SetActive (false);

		// create controls
		controls = new GameObject ("Controls");
		
		// The controls row repeats the option-row recipe with the "OptionsControls" key.
		TextMesh controlsTextMesh = controls.AddComponent <TextMesh> ();
		controlsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		controlsTextMesh.anchor = TextAnchor.MiddleRight;
		controlsTextMesh.alignment = TextAlignment.Center;
		controlsTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControls");
		controlsTextMesh.color = Color.white;
		
		controls.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		controlsTransform = controls.transform;
		controlsTransform.parent = interfaceRoot.transform;
		controlsTransform.localScale = Vector3.one * 0.045f;
		
		Bounds controlsBounds = controlsTextMesh.GetComponent <Renderer>().bounds;
		controlsWidth = Mathf.Abs (controlsBounds.max.x - controlsBounds.min.x);
		controlsHeight = Mathf.Abs (controlsBounds.max.y - controlsBounds.min.y);
		
		controlsTransform.localRotation = Quaternion.Euler (60.0f, 180.0f, 0.0f);
		
		BoxCollider controlsBoxCollider = controls.AddComponent <BoxCollider> ();
		controlsBoxCollider.isTrigger = true;
		controlsBoxCollider.size = controlsBoxCollider.size * 1.25f;
		
		controlsInstanceID = controlsBoxCollider.GetInstanceID ();
		
		controls.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		controls.GetComponent<Renderer>().receiveShadows = false;
		controls.GetComponent<Renderer>().useLightProbes = false;
		controls.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		controlsMaterial = controls.GetComponent<Renderer>().material;
		tempColor = controlsMaterial.color;
		tempColor.a = 0.0f;
		controlsMaterial.color = tempColor;
		
		// Fifth row: y -3.95, z -6.6.
		controlsInPosition = new Vector3 (-14.0f, -3.95f, -6.6f);
		controlsOutPosition = new Vector3 (-15.0f, -3.95f, -6.6f);
		controlsTransform.localPosition = controlsOutPosition;

		controls.SetActive (false);
		
		// create controlsOutline
		controlsOutline = new GameObject ("ControlsOutline");
		
		controlsTextMesh = controlsOutline.AddComponent <TextMesh> ();
		controlsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		controlsTextMesh.anchor = TextAnchor.MiddleRight;
		controlsTextMesh.alignment = TextAlignment.Center;
		controlsTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControls");
		controlsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		controlsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform controlsOutlineTransform = controlsOutline.transform;
		controlsOutlineTransform.parent = controlsTransform;
		controlsOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		controlsOutlineTransform.localRotation = Quaternion.identity;
		controlsOutlineTransform.localScale = Vector3.one;
		
		controlsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		controlsOutline.GetComponent<Renderer>().receiveShadows = false;
		controlsOutline.GetComponent<Renderer>().useLightProbes = false;
		controlsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		controlsOutlineMaterial = controlsOutline.GetComponent<Renderer>().material;
		tempColor = controlsOutlineMaterial.color;
		tempColor.a = 0.0f;
		controlsOutlineMaterial.color = tempColor;

		controlsOutline.SetActive (false);

		// create language
		language = new GameObject ("Language");
		
		// The language row repeats the option-row recipe with the "OptionsLanguage" key.
		TextMesh languageTextMesh = language.AddComponent <TextMesh> ();
		languageTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		languageTextMesh.anchor = TextAnchor.MiddleRight;
		languageTextMesh.alignment = TextAlignment.Center;
		languageTextMesh.text = LocalizationManager.Instance.GetText ("OptionsLanguage");
		languageTextMesh.color = Color.white;
		
		language.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		languageTransform = language.transform;
		languageTransform.parent = interfaceRoot.transform;
		languageTransform.localScale = Vector3.one * 0.045f;
		
		Bounds languageBounds = languageTextMesh.GetComponent <Renderer>().bounds;
		languageWidth = Mathf.Abs (languageBounds.max.x - languageBounds.min.x);
		languageHeight = Mathf.Abs (languageBounds.max.y - languageBounds.min.y);
		
		languageTransform.localRotation = Quaternion.Euler (60.0f, 180.0f, 0.0f);

		BoxCollider languageBoxCollider = language.AddComponent <BoxCollider> ();
		languageBoxCollider.isTrigger = true;
		languageBoxCollider.size = languageBoxCollider.size * 1.25f;
		
		languageInstanceID = languageBoxCollider.GetInstanceID ();
		
		language.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		language.GetComponent<Renderer>().receiveShadows = false;
		language.GetComponent<Renderer>().useLightProbes = false;
		language.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		languageMaterial = language.GetComponent<Renderer>().material;
		tempColor = languageMaterial.color;
		tempColor.a = 0.0f;
		languageMaterial.color = tempColor;
		
		// Sixth and last row: y -4.2, z -6.3.
		languageInPosition = new Vector3 (-14.0f, -4.2f, -6.3f);
		languageOutPosition = new Vector3 (-15.0f, -4.2f, -6.3f);
		languageTransform.localPosition = languageOutPosition;

		language.SetActive (false);
		
		// create languageOutline
		languageOutline = new GameObject ("LanguageOutline");
		
		languageTextMesh = languageOutline.AddComponent <TextMesh> ();
		languageTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		languageTextMesh.anchor = TextAnchor.MiddleRight;
		languageTextMesh.alignment = TextAlignment.Center;
		languageTextMesh.text = LocalizationManager.Instance.GetText ("OptionsLanguage");
		languageTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		languageOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform languageOutlineTransform = languageOutline.transform;
		languageOutlineTransform.parent = languageTransform;
		languageOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		languageOutlineTransform.localRotation = Quaternion.identity;
		languageOutlineTransform.localScale = Vector3.one;
		
		languageOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		languageOutline.GetComponent<Renderer>().receiveShadows = false;
		languageOutline.GetComponent<Renderer>().useLightProbes = false;
		languageOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		languageOutlineMaterial = languageOutline.GetComponent<Renderer>().material;
		tempColor = languageOutlineMaterial.color;
		tempColor.a = 0.0f;
		languageOutlineMaterial.color = tempColor;

		languageOutline.SetActive (false);
		
		// create other functions
		optionsButtonScale = musicTransform.localScale.x;
		// All six option rows share a rest scale read from the music row (0.045) and a pressed
		// scale of 0.045 × 0.95 = 0.04275. Every row was given 0.045, so reading any of them would
		// give the same value.
		optionsButtonPressedScale = optionsButtonScale * 0.95f;
		
		// create backOptions
		backOptions = new GameObject ("BackOptions");
		
		TextMesh backOptionsTextMesh = backOptions.AddComponent <TextMesh> ();
		backOptionsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		backOptionsTextMesh.anchor = TextAnchor.MiddleRight;
		backOptionsTextMesh.alignment = TextAlignment.Center;
		backOptionsTextMesh.text = LocalizationManager.Instance.GetText ("MenuBackComputer");
		backOptionsTextMesh.color = Color.white;
		
		backOptions.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		backOptionsTransform = backOptions.transform;
		backOptionsTransform.parent = interfaceRoot.transform;
		backOptionsTransform.localRotation = Quaternion.Euler (60.0f, 180.0f, 0.0f);
		// The options back button uses scale 0.0425, smaller than the 0.045 just stored in
		// optionsButtonScale.
		backOptionsTransform.localScale = Vector3.one * 0.0425f;
		
		BoxCollider backOptionsBoxCollider = backOptions.AddComponent <BoxCollider> ();
		backOptionsBoxCollider.isTrigger = true;
		backOptionsBoxCollider.size = backOptionsBoxCollider.size * 1.25f;

		backOptionsInstanceID = backOptionsBoxCollider.GetInstanceID ();
		
		backOptions.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		backOptions.GetComponent<Renderer>().receiveShadows = false;
		backOptions.GetComponent<Renderer>().useLightProbes = false;
		backOptions.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		backOptionsMaterial = backOptions.GetComponent<Renderer>().material;
		tempColor = backOptionsMaterial.color;
		tempColor.a = 0.0f;
		backOptionsMaterial.color = tempColor;
		
		// Out lies one unit toward -x of In. The step from the language row is larger here: -0.45
		// on y and +0.55 on z.
		backOptionsInPosition = new Vector3 (-14.03f, -4.65f, -5.75f);
		backOptionsOutPosition = new Vector3 (-15.03f, -4.65f, -5.75f);
		backOptionsTransform.localPosition = backOptionsOutPosition;

		backOptions.SetActive (false);
		
		// create backOptionsOutline
		backOptionsOutline = new GameObject ("BackOptionsOutline");
		
		backOptionsTextMesh = backOptionsOutline.AddComponent <TextMesh> ();
		backOptionsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		backOptionsTextMesh.anchor = TextAnchor.MiddleRight;
		backOptionsTextMesh.alignment = TextAlignment.Center;
		backOptionsTextMesh.text = LocalizationManager.Instance.GetText ("MenuBackComputer");
		backOptionsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		backOptionsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform backOptionsOutlineTransform = backOptionsOutline.transform;
		backOptionsOutlineTransform.parent = backOptionsTransform;
		backOptionsOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		backOptionsOutlineTransform.localRotation = Quaternion.identity;
		backOptionsOutlineTransform.localScale = Vector3.one;
		
		backOptionsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		backOptionsOutline.GetComponent<Renderer>().receiveShadows = false;
		backOptionsOutline.GetComponent<Renderer>().useLightProbes = false;
		backOptionsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		backOptionsOutlineMaterial = backOptionsOutline.GetComponent<Renderer>().material;
		tempColor = backOptionsOutlineMaterial.color;
		tempColor.a = 0.0f;
		backOptionsOutlineMaterial.color = tempColor;

		backOptionsOutline.SetActive (false);
		
		// create gallery
		gallery = new GameObject ("Gallery");
		
		// The Gallery side button follows the Help button's recipe, one full unit below it at y
		// -3.25.
		TextMesh galleryTextMesh = gallery.AddComponent <TextMesh> ();
		galleryTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		galleryTextMesh.anchor = TextAnchor.MiddleCenter;
		galleryTextMesh.alignment = TextAlignment.Center;
		galleryTextMesh.text = LocalizationManager.Instance.GetText ("MenuGallery");
		galleryTextMesh.color = Color.white;
		
		gallery.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		galleryTransform = gallery.transform;
		galleryTransform.parent = interfaceRoot.transform;
		galleryTransform.localPosition = new Vector3 (-10.0f, -3.25f, -8.5f);
		galleryTransform.localScale = Vector3.one * 0.06f;
		
		// The width is measured before the 270° y rotation, as for the other side buttons.
		Bounds galleryBounds = galleryTextMesh.GetComponent <Renderer>().bounds;
		galleryWidth = Mathf.Abs (galleryBounds.max.x - galleryBounds.min.x);
		galleryHeight = Mathf.Abs (galleryBounds.max.y - galleryBounds.min.y);
		
		galleryTransform.localRotation = Quaternion.Euler (0.0f, 270.0f, 0.0f);
		
		BoxCollider galleryBoxCollider = gallery.AddComponent <BoxCollider> ();
		galleryBoxCollider.isTrigger = true;
		galleryBoxCollider.size = galleryBoxCollider.size * 1.25f;

		galleryInstanceID = galleryBoxCollider.GetInstanceID ();
		
		gallery.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		gallery.GetComponent<Renderer>().receiveShadows = false;
		gallery.GetComponent<Renderer>().useLightProbes = false;
		gallery.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		galleryMaterial = gallery.GetComponent<Renderer>().material;
		tempColor = galleryMaterial.color;
		tempColor.a = 0.0f;
		galleryMaterial.color = tempColor;

		gallery.SetActive (false);
		
		// create galleryOutline
		galleryOutline = new GameObject ("GalleryOutline");
		
		galleryTextMesh = galleryOutline.AddComponent <TextMesh> ();
		galleryTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		galleryTextMesh.anchor = TextAnchor.MiddleCenter;
		galleryTextMesh.alignment = TextAlignment.Center;
		galleryTextMesh.text = LocalizationManager.Instance.GetText ("MenuGallery");
		galleryTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		galleryOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform galleryOutlineTransform = galleryOutline.transform;
		galleryOutlineTransform.parent = galleryTransform;
		galleryOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		galleryOutlineTransform.localRotation = Quaternion.identity;
		galleryOutlineTransform.localScale = Vector3.one;
		
		galleryOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		galleryOutline.GetComponent<Renderer>().receiveShadows = false;
		galleryOutline.GetComponent<Renderer>().useLightProbes = false;
		galleryOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		galleryOutlineMaterial = galleryOutline.GetComponent<Renderer>().material;
		tempColor = galleryOutlineMaterial.color;
		tempColor.a = 0.0f;
		galleryOutlineMaterial.color = tempColor;

		galleryOutline.SetActive (false);

		// create galleryLogo
		galleryLogo = new GameObject ("GalleryLogo");
		
		// The gallery heading is camera-parented with a MiddleLeft anchor, the mirror of the help
		// heading's MiddleRight.
		TextMesh galleryLogoTextMesh = galleryLogo.AddComponent <TextMesh> ();
		galleryLogoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		galleryLogoTextMesh.anchor = TextAnchor.MiddleLeft;
		galleryLogoTextMesh.alignment = TextAlignment.Center;
		galleryLogoTextMesh.text = LocalizationManager.Instance.GetText ("MenuGallery");
		galleryLogoTextMesh.color = Color.white;
		
		galleryLogo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		galleryLogoTransform = galleryLogo.transform;
		galleryLogoTransform.parent = cameraObject.transform;
		galleryLogoTransform.localRotation = Quaternion.identity;
		galleryLogoTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0055f, 0.0055f, 1.0f);
		
		galleryLogo.layer = 5;
		
		galleryLogo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		galleryLogo.GetComponent<Renderer>().receiveShadows = false;
		galleryLogo.GetComponent<Renderer>().useLightProbes = false;
		galleryLogo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		galleryLogoMaterial = galleryLogo.GetComponent<Renderer>().material;
		tempColor = galleryLogoMaterial.color;
		tempColor.a = 0.0f;
		galleryLogoMaterial.color = tempColor;
		
		// In uses 0.25 and (0.05, 0.9). Out is In shifted half a screen width toward camera -x,
		// while the help heading is shifted toward +x.
		galleryLogoInPosition = MultiresolutionUtility.CalculatePosition (0.25f, new Vector2 (0.05f, 0.9f), cameraObject.GetComponent <Camera> ());
		galleryLogoOutPosition = galleryLogoInPosition + new Vector3 (-0.5f, Constant.ZERO, Constant.ZERO) * Screen.width;
		galleryLogoTransform.localPosition = galleryLogoOutPosition;

		galleryLogo.SetActive (false);

		// create galleryRoot
		galleryRoot = new GameObject ("GalleryRoot");
		
		// galleryRoot mirrors helpRoot. It stays active under the camera and holds the gallery
		// strip, so one change of its x moves every image.
		galleryRootTransform = galleryRoot.transform;
		galleryRootTransform.parent = cameraObject.transform;
		galleryRootTransform.localPosition = Vector3.zero;
		galleryRootTransform.localRotation = Quaternion.identity;
		galleryRootTransform.localScale = Vector3.one;
		
		// create galleryImage
		galleryImage = new GameObject[PlayerState.Instance.galleryCompleted];
		// The ID and material arrays are sized, like the object array, by
		// PlayerState.Instance.galleryCompleted. With a count of 0 all three are empty and the
		// loop below does not run.
		galleryImageInstanceID = new int[PlayerState.Instance.galleryCompleted];
		galleryImageMaterial = new Material[PlayerState.Instance.galleryCompleted];
		
		for (int a = 0; a < PlayerState.Instance.galleryCompleted; a++) {
			galleryImage [a] = Object.Instantiate (modifiedPlane) as GameObject;
			// The name suffix is a + Constant.ONE.
			galleryImage [a].name = "Gallery" + (a + Constant.ONE);
			
			Transform galleryImageTransform = galleryImage [a].transform;
			galleryImageTransform.parent = galleryRoot.transform;
			// Gallery images use the same spacing as help images, one HELP_GALLERY_DISTANCE apart
			// on the root's local x.
			galleryImageTransform.localPosition = new Vector3 (Constant.ZERO + a * HELP_GALLERY_DISTANCE, Constant.ZERO, 0.2f);
			galleryImageTransform.localRotation = Quaternion.Euler (Constant.ONEHUNDREDEIGHTY, Constant.ZERO, Constant.NINETY);
			galleryImageTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.525f, 0.525f, 0.0f);
			
			galleryImage [a].layer = 5;
            // AssetLibrary.GALLERY is indexed directly by a, so it needs at least galleryCompleted
            // entries.
            galleryImage [a].GetComponent<Renderer>().material = Resources.Load(AssetLibrary.GALLERY[a]) as Material;
			
			// Only indexes 0 and 10 get a collider, and index 10 exists only when galleryCompleted
			// is at least 11. The collider is small (0.4 × 0.4 × 0.1) and centred 0.2 along local
			// x, so it covers only part of the image.
			if (a == 0 || a == 10) {
				BoxCollider galleryImageBoxCollider = galleryImage [a].AddComponent <BoxCollider> ();
				galleryImageBoxCollider.isTrigger = true;
				galleryImageBoxCollider.center = new Vector3 (0.2f, Constant.ZERO, Constant.ZERO);
				galleryImageBoxCollider.size = new Vector3 (0.4f, 0.4f, 0.1f);
				
				galleryImageInstanceID [a] = galleryImageBoxCollider.GetInstanceID ();
			} else {
				// Images without a collider store Constant.MINUSONE instead of an ID, so every
				// slot of galleryImageInstanceID holds a value.
				galleryImageInstanceID [a] = Constant.MINUSONE;
			}
			
			// Each gallery image keeps its own material instance, which is faded to alpha 0 like
			// the help images.
			galleryImageMaterial [a] = galleryImage [a].GetComponent<Renderer>().material;
			tempColor = galleryImageMaterial [a].color;
			tempColor.a = 0.0f;
			galleryImageMaterial [a].color = tempColor;

			galleryImage [a].SetActive (false);
		}
		
		// The "more gallery" label is built only while fewer images are unlocked than
		// GallerySetting.Instance.galleryCount. Otherwise moreGallery is not assigned here.
		if (PlayerState.Instance.galleryCompleted < GallerySetting.Instance.galleryCount) {
			// create moreGallery
			moreGallery = new GameObject ("MoreGallery");
			
			TextMesh moreGalleryTextMesh = moreGallery.AddComponent <TextMesh> ();
			moreGalleryTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
			moreGalleryTextMesh.anchor = TextAnchor.MiddleCenter;
			moreGalleryTextMesh.alignment = TextAlignment.Center;
			moreGalleryTextMesh.text = LocalizationManager.Instance.GetText ("MenuMoreGallery");
			moreGalleryTextMesh.color = Color.white;
			
			moreGallery.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

			Transform moreGalleryTransform = moreGallery.transform;
			moreGalleryTransform.parent = galleryRoot.transform;
			// The label sits in the slot after the last image, at x = galleryCompleted ×
			// HELP_GALLERY_DISTANCE, and is offset on y by Constant.POINTZEROZEROONE.
			moreGalleryTransform.localPosition = new Vector3 (Constant.ZERO + PlayerState.Instance.galleryCompleted * HELP_GALLERY_DISTANCE, Constant.POINTZEROZEROONE, 0.2f);
			moreGalleryTransform.localRotation = Quaternion.identity;
			moreGalleryTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0025f, 0.0025f, 1.0f);
			
			moreGallery.layer = 5;
			
			moreGallery.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			moreGallery.GetComponent<Renderer>().receiveShadows = false;
			moreGallery.GetComponent<Renderer>().useLightProbes = false;
			moreGallery.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			
			moreGalleryMaterial = moreGallery.GetComponent<Renderer>().material;
			tempColor = moreGalleryMaterial.color;
			tempColor.a = 0.0f;
			moreGalleryMaterial.color = tempColor;

			moreGallery.SetActive (false);
		}
		
		// create backGallery
		backGallery = new GameObject ("BackGallery");
		
		// The gallery back button has a MiddleRight anchor, the mirror of the help back button's
		// MiddleLeft.
		TextMesh backGalleryTextMesh = backGallery.AddComponent <TextMesh> ();
		backGalleryTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		backGalleryTextMesh.anchor = TextAnchor.MiddleRight;
		backGalleryTextMesh.alignment = TextAlignment.Center;
		backGalleryTextMesh.text = LocalizationManager.Instance.GetText ("MenuBackComputer");
		backGalleryTextMesh.color = Color.white;
		
		backGallery.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		backGalleryTransform = backGallery.transform;
		backGalleryTransform.parent = cameraObject.transform;
		backGalleryTransform.localRotation = Quaternion.identity;
		// It uses the same MultiresolutionUtility call and arguments as the help back button.
		backGalleryTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1.0f);
		
		BoxCollider backGalleryBoxCollider = backGallery.AddComponent <BoxCollider> ();
		backGalleryBoxCollider.isTrigger = true;
		backGalleryBoxCollider.size = backGalleryBoxCollider.size * 1.25f;

		backGalleryInstanceID = backGalleryBoxCollider.GetInstanceID ();
		
		backGallery.layer = 5;
		
		backGallery.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		backGallery.GetComponent<Renderer>().receiveShadows = false;
		backGallery.GetComponent<Renderer>().useLightProbes = false;
		backGallery.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		backGalleryMaterial = backGallery.GetComponent<Renderer>().material;
		tempColor = backGalleryMaterial.color;
		tempColor.a = 0.0f;
		backGalleryMaterial.color = tempColor;
		
		// In uses Constant.NINE and (0.95, 0.9). Out is In shifted half a screen width toward
		// camera +x, the opposite side from the help back button.
		backGalleryInPosition = MultiresolutionUtility.CalculatePosition (Constant.NINE, new Vector2 (0.95f, 0.9f), cameraObject.GetComponent <Camera> ());
		backGalleryOutPosition = backGalleryInPosition + new Vector3 (0.5f, Constant.ZERO, Constant.ZERO) * Screen.width;
		backGalleryTransform.localPosition = backGalleryOutPosition;

		backGallery.SetActive (false);

		// create other functions
		backScale = backHelpTransform.localScale.x;
		// backScale is read from the help back button's resolution-dependent scale, and
		// backPressedScale is 7.5% smaller (× 0.925). The gallery back button gets the same value
		// from identical arguments; the other back buttons were given 0.035, 0.0425 and 0.02.
		backPressedScale = backScale * 0.925f;
		
		// create credits
		credits = new GameObject ("Credits");
		
		// The Credits side button is the fourth and lowest of the side group, at y -3.75.
		TextMesh creditsTextMesh = credits.AddComponent <TextMesh> ();
		creditsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		creditsTextMesh.anchor = TextAnchor.MiddleCenter;
		creditsTextMesh.alignment = TextAlignment.Center;
		creditsTextMesh.text = LocalizationManager.Instance.GetText ("MenuCredits");
		creditsTextMesh.color = Color.white;
		
		credits.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		creditsTransform = credits.transform;
		creditsTransform.parent = interfaceRoot.transform;
		creditsTransform.localPosition = new Vector3 (-10.0f, -3.75f, -8.5f);
		creditsTransform.localScale = Vector3.one * 0.06f;
		
		// The width is measured before the 270° rotation for the same reason as the other side
		// buttons.
		Bounds creditsBounds = creditsTextMesh.GetComponent <Renderer>().bounds;
		creditsWidth = Mathf.Abs (creditsBounds.max.x - creditsBounds.min.x);
		creditsHeight = Mathf.Abs (creditsBounds.max.y - creditsBounds.min.y);

		creditsTransform.localRotation = Quaternion.Euler (0.0f, 270.0f, 0.0f);
		
		BoxCollider creditsBoxCollider = credits.AddComponent <BoxCollider> ();
		creditsBoxCollider.isTrigger = true;
		creditsBoxCollider.size = creditsBoxCollider.size * 1.25f;

		creditsInstanceID = creditsBoxCollider.GetInstanceID ();
		
		credits.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		credits.GetComponent<Renderer>().receiveShadows = false;
		credits.GetComponent<Renderer>().useLightProbes = false;
		credits.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		creditsMaterial = credits.GetComponent<Renderer>().material;
		tempColor = creditsMaterial.color;
		tempColor.a = 0.0f;
		creditsMaterial.color = tempColor;

		credits.SetActive (false);
		
		// create creditsOutline
		creditsOutline = new GameObject ("CreditsOutline");
		
		creditsTextMesh = creditsOutline.AddComponent <TextMesh> ();
		creditsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		creditsTextMesh.anchor = TextAnchor.MiddleCenter;
		creditsTextMesh.alignment = TextAlignment.Center;
		creditsTextMesh.text = LocalizationManager.Instance.GetText ("MenuCredits");
		creditsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		creditsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform creditsOutlineTransform = creditsOutline.transform;
		creditsOutlineTransform.parent = creditsTransform;
		creditsOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		creditsOutlineTransform.localRotation = Quaternion.identity;
		creditsOutlineTransform.localScale = Vector3.one;
		
		creditsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		creditsOutline.GetComponent<Renderer>().receiveShadows = false;
		creditsOutline.GetComponent<Renderer>().useLightProbes = false;
		creditsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		creditsOutlineMaterial = creditsOutline.GetComponent<Renderer>().material;
		tempColor = creditsOutlineMaterial.color;
		tempColor.a = 0.0f;
		creditsOutlineMaterial.color = tempColor;

		creditsOutline.SetActive (false);

		// create other functions
		titleSideButtonScale = helpTransform.localScale.x;
		// The four side buttons share a rest scale read from Help (0.06) and a pressed scale of
		// 0.06 × 0.9 = 0.054. All four were given 0.06.
		titleSideButtonPressedScale = titleSideButtonScale * 0.9f;

		// create creditsLogo
		creditsLogo = new GameObject ("CreditsLogo");
		
		TextMesh creditsLogoTextMesh = creditsLogo.AddComponent <TextMesh> ();
		creditsLogoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		creditsLogoTextMesh.anchor = TextAnchor.MiddleCenter;
		creditsLogoTextMesh.alignment = TextAlignment.Center;
		creditsLogoTextMesh.text = LocalizationManager.Instance.GetText ("MenuCredits");
		creditsLogoTextMesh.color = Color.white;
		
		creditsLogo.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		creditsLogoTransform = creditsLogo.transform;
		creditsLogoTransform.parent = interfaceRoot.transform;
		// The rotation (30, 205, 0) is shared by every world-space element on the credits screen:
		// heading, link buttons, music credit text and back button.
		creditsLogoTransform.localRotation = Quaternion.Euler (30.0f, 205.0f, 0.0f);
		creditsLogoTransform.localScale = Vector3.one * 0.035f;
		
		creditsLogo.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		creditsLogo.GetComponent<Renderer>().receiveShadows = false;
		creditsLogo.GetComponent<Renderer>().useLightProbes = false;
		creditsLogo.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		creditsLogoMaterial = creditsLogo.GetComponent<Renderer>().material;
		tempColor = creditsLogoMaterial.color;
		tempColor.a = 0.0f;
		creditsLogoMaterial.color = tempColor;
		
		// Out is offset by (-0.5, 0, +0.5) from In, the same as the credits back button. The link
		// buttons, the music credit text and the small logo plane use the opposite offset (+0.5,
		// 0, -0.5), so they start displaced the other way.
		creditsLogoInPosition = new Vector3 (-9.75f, -1.7f, -6.7f);
		creditsLogoOutPosition = new Vector3 (-10.25f, -1.7f, -6.2f);
		creditsLogoTransform.localPosition = creditsLogoOutPosition;

		creditsLogo.SetActive (false);
		
		// create creditsLogoOutline
		creditsLogoOutline = new GameObject ("CreditsLogoOutline");
		
		creditsLogoTextMesh = creditsLogoOutline.AddComponent <TextMesh> ();
		creditsLogoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		creditsLogoTextMesh.anchor = TextAnchor.MiddleCenter;
		creditsLogoTextMesh.alignment = TextAlignment.Center;
		creditsLogoTextMesh.text = LocalizationManager.Instance.GetText ("MenuCredits");
		creditsLogoTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		creditsLogoOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform creditsLogoOutlineTransform = creditsLogoOutline.transform;
		creditsLogoOutlineTransform.parent = creditsLogoTransform;
		creditsLogoOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		creditsLogoOutlineTransform.localRotation = Quaternion.identity;
		creditsLogoOutlineTransform.localScale = Vector3.one;
		
		creditsLogoOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		creditsLogoOutline.GetComponent<Renderer>().receiveShadows = false;
		creditsLogoOutline.GetComponent<Renderer>().useLightProbes = false;
		creditsLogoOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		creditsLogoOutlineMaterial = creditsLogoOutline.GetComponent<Renderer>().material;
		tempColor = creditsLogoOutlineMaterial.color;
		tempColor.a = 0.0f;
		creditsLogoOutlineMaterial.color = tempColor;

		creditsLogoOutline.SetActive (false);

		// create rateUs
		rateUs = new GameObject ("RateUs");
		
		// The first credits link button uses scale 0.0235, which is shared by the four link
		// buttons after it. creditsButtonScale is later read from this value.
		TextMesh rateUsTextMesh = rateUs.AddComponent <TextMesh> ();
		rateUsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		rateUsTextMesh.anchor = TextAnchor.MiddleCenter;
		rateUsTextMesh.alignment = TextAlignment.Center;
		rateUsTextMesh.text = LocalizationManager.Instance.GetText ("MenuRateUs");
		rateUsTextMesh.color = Color.white;
		
		rateUs.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		rateUsTransform = rateUs.transform;
		rateUsTransform.parent = interfaceRoot.transform;
		rateUsTransform.localScale = Vector3.one * 0.0235f;
		
		// The bounds are measured before the (30, 205, 0) rotation, so the width is the text's own
		// extent at scale 0.0235.
		Bounds rateUsBounds = rateUsTextMesh.GetComponent <Renderer>().bounds;
		rateUsWidth = Mathf.Abs (rateUsBounds.max.x - rateUsBounds.min.x);
		rateUsHeight = Mathf.Abs (rateUsBounds.max.y - rateUsBounds.min.y);
		
		rateUsTransform.localRotation = Quaternion.Euler (30.0f, 205.0f, 0.0f);
		
		BoxCollider rateUsBoxCollider = rateUs.AddComponent <BoxCollider> ();
		rateUsBoxCollider.isTrigger = true;
		rateUsBoxCollider.size = rateUsBoxCollider.size * 1.25f;

		rateUsInstanceID = rateUsBoxCollider.GetInstanceID ();
		
		rateUs.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		rateUs.GetComponent<Renderer>().receiveShadows = false;
		rateUs.GetComponent<Renderer>().useLightProbes = false;
		rateUs.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		rateUsMaterial = rateUs.GetComponent<Renderer>().material;
		tempColor = rateUsMaterial.color;
		tempColor.a = 0.0f;
		rateUsMaterial.color = tempColor;
		
		// Out = In + (0.5, 0, -0.5): -10.375 → -9.875 on x and -6.74 → -7.24 on z.
		rateUsInPosition = new Vector3 (-10.375f, -2.3f, -6.74f);
		rateUsOutPosition = new Vector3 (-9.875f, -2.3f, -7.24f);
		rateUsTransform.localPosition = rateUsOutPosition;

		rateUs.SetActive (false);
		
		// create rateUsOutline
		rateUsOutline = new GameObject ("RateUsOutline");
		
		rateUsTextMesh = rateUsOutline.AddComponent <TextMesh> ();
		rateUsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		rateUsTextMesh.anchor = TextAnchor.MiddleCenter;
		rateUsTextMesh.alignment = TextAlignment.Center;
		rateUsTextMesh.text = LocalizationManager.Instance.GetText ("MenuRateUs");
		rateUsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		rateUsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform rateUsOutlineTransform = rateUsOutline.transform;
		rateUsOutlineTransform.parent = rateUsTransform;
		rateUsOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		rateUsOutlineTransform.localRotation = Quaternion.identity;
		rateUsOutlineTransform.localScale = Vector3.one;
		
		rateUsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		rateUsOutline.GetComponent<Renderer>().receiveShadows = false;
		rateUsOutline.GetComponent<Renderer>().useLightProbes = false;
		rateUsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		rateUsOutlineMaterial = rateUsOutline.GetComponent<Renderer>().material;
		tempColor = rateUsOutlineMaterial.color;
		tempColor.a = 0.0f;
		rateUsOutlineMaterial.color = tempColor;

		rateUsOutline.SetActive (false);

		// create watchUs
		watchUs = new GameObject ("WatchUs");
		
		// The second link button repeats the recipe with the "MenuWatchUs" key.
		TextMesh watchUsTextMesh = watchUs.AddComponent <TextMesh> ();
		watchUsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		watchUsTextMesh.anchor = TextAnchor.MiddleCenter;
		watchUsTextMesh.alignment = TextAlignment.Center;
		watchUsTextMesh.text = LocalizationManager.Instance.GetText ("MenuWatchUs");
		watchUsTextMesh.color = Color.white;
		
		watchUs.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		watchUsTransform = watchUs.transform;
		watchUsTransform.parent = interfaceRoot.transform;
		watchUsTransform.localScale = Vector3.one * 0.0235f;
		
		Bounds watchUsBounds = watchUsTextMesh.GetComponent <Renderer>().bounds;
		watchUsWidth = Mathf.Abs (watchUsBounds.max.x - watchUsBounds.min.x);
		watchUsHeight = Mathf.Abs (watchUsBounds.max.y - watchUsBounds.min.y);
		
		watchUsTransform.localRotation = Quaternion.Euler (30.0f, 205.0f, 0.0f);
		
		BoxCollider watchUsBoxCollider = watchUs.AddComponent <BoxCollider> ();
		watchUsBoxCollider.isTrigger = true;
		watchUsBoxCollider.size = watchUsBoxCollider.size * 1.25f;

		watchUsInstanceID = watchUsBoxCollider.GetInstanceID ();
		
		watchUs.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		watchUs.GetComponent<Renderer>().receiveShadows = false;
		watchUs.GetComponent<Renderer>().useLightProbes = false;
		watchUs.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		watchUsMaterial = watchUs.GetComponent<Renderer>().material;
		tempColor = watchUsMaterial.color;
		tempColor.a = 0.0f;
		watchUsMaterial.color = tempColor;
		
		// It uses the same +0.5 x, -0.5 z displacement from In to Out.
		watchUsInPosition = new Vector3 (-9.13f, -2.72f, -7.3f);
		watchUsOutPosition = new Vector3 (-8.63f, -2.72f, -7.8f);
		watchUsTransform.localPosition = watchUsOutPosition;

		watchUs.SetActive (false);
		
		// create watchUsOutline
		watchUsOutline = new GameObject ("WatchUsOutline");
		
		watchUsTextMesh = watchUsOutline.AddComponent <TextMesh> ();
		watchUsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		watchUsTextMesh.anchor = TextAnchor.MiddleCenter;
		watchUsTextMesh.alignment = TextAlignment.Center;
		watchUsTextMesh.text = LocalizationManager.Instance.GetText ("MenuWatchUs");
		watchUsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		watchUsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform watchUsOutlineTransform = watchUsOutline.transform;
		watchUsOutlineTransform.parent = watchUsTransform;
		watchUsOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		watchUsOutlineTransform.localRotation = Quaternion.identity;
		watchUsOutlineTransform.localScale = Vector3.one;
		
		watchUsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		watchUsOutline.GetComponent<Renderer>().receiveShadows = false;
		watchUsOutline.GetComponent<Renderer>().useLightProbes = false;
		watchUsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		watchUsOutlineMaterial = watchUsOutline.GetComponent<Renderer>().material;
		tempColor = watchUsOutlineMaterial.color;
		tempColor.a = 0.0f;
		watchUsOutlineMaterial.color = tempColor;

		watchUsOutline.SetActive (false);

		// create followUs
		followUs = new GameObject ("Follow Us");
		
		// The GameObject name "Follow Us" contains a space, unlike the other names here, so any
		// lookup by name must include it.
		TextMesh followUsTextMesh = followUs.AddComponent <TextMesh> ();
		followUsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		followUsTextMesh.anchor = TextAnchor.MiddleCenter;
		followUsTextMesh.alignment = TextAlignment.Center;
		followUsTextMesh.text = LocalizationManager.Instance.GetText ("MenuFollowUs");
		followUsTextMesh.color = Color.white;
		
		followUs.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		followUsTransform = followUs.transform;
		followUsTransform.parent = interfaceRoot.transform;
		followUsTransform.localScale = Vector3.one * 0.0235f;
		
		Bounds followUsBounds = followUsTextMesh.GetComponent <Renderer>().bounds;
		followUsWidth = Mathf.Abs (followUsBounds.max.x - followUsBounds.min.x);
		followUsHeight = Mathf.Abs (followUsBounds.max.y - followUsBounds.min.y);
		
		followUsTransform.localRotation = Quaternion.Euler (30.0f, 205.0f, 0.0f);
		
		BoxCollider followUsBoxCollider = followUs.AddComponent <BoxCollider> ();
		followUsBoxCollider.isTrigger = true;
		followUsBoxCollider.size = followUsBoxCollider.size * 1.25f;

		followUsInstanceID = followUsBoxCollider.GetInstanceID ();
		
		followUs.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		followUs.GetComponent<Renderer>().receiveShadows = false;
		followUs.GetComponent<Renderer>().useLightProbes = false;
		followUs.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		followUsMaterial = followUs.GetComponent<Renderer>().material;
		tempColor = followUsMaterial.color;
		tempColor.a = 0.0f;
		followUsMaterial.color = tempColor;
		
		// The +0.5 x, -0.5 z displacement applies here too.
		followUsInPosition = new Vector3 (-10.43f, -2.75f, -6.79f);
		followUsOutPosition = new Vector3 (-9.93f, -2.75f, -7.29f);
		followUsTransform.localPosition = followUsOutPosition;

		followUs.SetActive (false);
		
		// create followUsOutline
		followUsOutline = new GameObject ("FollowUsOutline");
		
		followUsTextMesh = followUsOutline.AddComponent <TextMesh> ();
		followUsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		followUsTextMesh.anchor = TextAnchor.MiddleCenter;
		followUsTextMesh.alignment = TextAlignment.Center;
		followUsTextMesh.text = LocalizationManager.Instance.GetText ("MenuFollowUs");
		followUsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		followUsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform followUsOutlineTransform = followUsOutline.transform;
		followUsOutlineTransform.parent = followUsTransform;
		followUsOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		followUsOutlineTransform.localRotation = Quaternion.identity;
		followUsOutlineTransform.localScale = Vector3.one;
		
		followUsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		followUsOutline.GetComponent<Renderer>().receiveShadows = false;
		followUsOutline.GetComponent<Renderer>().useLightProbes = false;
		followUsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		followUsOutlineMaterial = followUsOutline.GetComponent<Renderer>().material;
		tempColor = followUsOutlineMaterial.color;
		tempColor.a = 0.0f;
		followUsOutlineMaterial.color = tempColor;

		followUsOutline.SetActive (false);

		// create likeUs
		likeUs = new GameObject ("LikeUs");
		
		// The fourth link button repeats the recipe with the "MenuLikeUs" key.
		TextMesh likeUsTextMesh = likeUs.AddComponent <TextMesh> ();
		likeUsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		likeUsTextMesh.anchor = TextAnchor.MiddleCenter;
		likeUsTextMesh.alignment = TextAlignment.Center;
		likeUsTextMesh.text = LocalizationManager.Instance.GetText ("MenuLikeUs");
		likeUsTextMesh.color = Color.white;
		
		likeUs.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		likeUsTransform = likeUs.transform;
		likeUsTransform.parent = interfaceRoot.transform;
		likeUsTransform.localScale = Vector3.one * 0.0235f;
		
		Bounds likeUsBounds = likeUsTextMesh.GetComponent <Renderer>().bounds;
		likeUsWidth = Mathf.Abs (likeUsBounds.max.x - likeUsBounds.min.x);
		likeUsHeight = Mathf.Abs (likeUsBounds.max.y - likeUsBounds.min.y);
		
		likeUsTransform.localRotation = Quaternion.Euler (30.0f, 205.0f, 0.0f);
		
		BoxCollider likeUsBoxCollider = likeUs.AddComponent <BoxCollider> ();
		likeUsBoxCollider.isTrigger = true;
		likeUsBoxCollider.size = likeUsBoxCollider.size * 1.25f;

		likeUsInstanceID = likeUsBoxCollider.GetInstanceID ();
		
		likeUs.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		likeUs.GetComponent<Renderer>().receiveShadows = false;
		likeUs.GetComponent<Renderer>().useLightProbes = false;
		likeUs.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		likeUsMaterial = likeUs.GetComponent<Renderer>().material;
		tempColor = likeUsMaterial.color;
		tempColor.a = 0.0f;
		likeUsMaterial.color = tempColor;
		
		// The +0.5 x, -0.5 z displacement applies here too.
		likeUsInPosition = new Vector3 (-9.085f, -3.115f, -7.19f);
		likeUsOutPosition = new Vector3 (-8.585f, -3.115f, -7.69f);
		likeUsTransform.localPosition = likeUsOutPosition;

		likeUs.SetActive (false);
		
		// create likeUsOutline
		likeUsOutline = new GameObject ("LikeUsOutline");
		
		likeUsTextMesh = likeUsOutline.AddComponent <TextMesh> ();
		likeUsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		likeUsTextMesh.anchor = TextAnchor.MiddleCenter;
		likeUsTextMesh.alignment = TextAlignment.Center;
		likeUsTextMesh.text = LocalizationManager.Instance.GetText ("MenuLikeUs");
		likeUsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		likeUsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform likeUsOutlineTransform = likeUsOutline.transform;
		likeUsOutlineTransform.parent = likeUsTransform;
		likeUsOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		likeUsOutlineTransform.localRotation = Quaternion.identity;
		likeUsOutlineTransform.localScale = Vector3.one;
		
		likeUsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		likeUsOutline.GetComponent<Renderer>().receiveShadows = false;
		likeUsOutline.GetComponent<Renderer>().useLightProbes = false;
		likeUsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		likeUsOutlineMaterial = likeUsOutline.GetComponent<Renderer>().material;
		tempColor = likeUsOutlineMaterial.color;
		tempColor.a = 0.0f;
		likeUsOutlineMaterial.color = tempColor;

		likeUsOutline.SetActive (false);

		// create mailUs
		mailUs = new GameObject ("MailUs");
		
		// The fifth link button repeats the recipe with the "MenuMailUs" key.
		TextMesh mailUsTextMesh = mailUs.AddComponent <TextMesh> ();
		mailUsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		mailUsTextMesh.anchor = TextAnchor.MiddleCenter;
		mailUsTextMesh.alignment = TextAlignment.Center;
		mailUsTextMesh.text = LocalizationManager.Instance.GetText ("MenuMailUs");
		mailUsTextMesh.color = Color.white;
		
		mailUs.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		mailUsTransform = mailUs.transform;
		mailUsTransform.parent = interfaceRoot.transform;
		mailUsTransform.localScale = Vector3.one * 0.0235f;
		
		Bounds mailUsBounds = mailUsTextMesh.GetComponent <Renderer>().bounds;
		mailUsWidth = Mathf.Abs (mailUsBounds.max.x - mailUsBounds.min.x);
		mailUsHeight = Mathf.Abs (mailUsBounds.max.y - mailUsBounds.min.y);
		
		mailUsTransform.localRotation = Quaternion.Euler (30.0f, 205.0f, 0.0f);
		
		BoxCollider mailUsBoxCollider = mailUs.AddComponent <BoxCollider> ();
		mailUsBoxCollider.isTrigger = true;
		mailUsBoxCollider.size = mailUsBoxCollider.size * 1.25f;

		mailUsInstanceID = mailUsBoxCollider.GetInstanceID ();
		
		mailUs.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		mailUs.GetComponent<Renderer>().receiveShadows = false;
		mailUs.GetComponent<Renderer>().useLightProbes = false;
		mailUs.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		mailUsMaterial = mailUs.GetComponent<Renderer>().material;
		tempColor = mailUsMaterial.color;
		tempColor.a = 0.0f;
		mailUsMaterial.color = tempColor;
		
		// The +0.5 x, -0.5 z displacement applies here too.
		mailUsInPosition = new Vector3 (-10.26f, -3.05f, -6.5f);
		mailUsOutPosition = new Vector3 (-9.76f, -3.05f, -7.0f);
		mailUsTransform.localPosition = mailUsOutPosition;
		
		mailUs.SetActive (false);
		
		// create mailUsOutline
		mailUsOutline = new GameObject ("MailUsOutline");
		
		mailUsTextMesh = mailUsOutline.AddComponent <TextMesh> ();
		mailUsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		mailUsTextMesh.anchor = TextAnchor.MiddleCenter;
		mailUsTextMesh.alignment = TextAlignment.Center;
		mailUsTextMesh.text = LocalizationManager.Instance.GetText ("MenuMailUs");
		mailUsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		mailUsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform mailUsOutlineTransform = mailUsOutline.transform;
		mailUsOutlineTransform.parent = mailUsTransform;
		mailUsOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		mailUsOutlineTransform.localRotation = Quaternion.identity;
		mailUsOutlineTransform.localScale = Vector3.one;
		
		mailUsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		mailUsOutline.GetComponent<Renderer>().receiveShadows = false;
		mailUsOutline.GetComponent<Renderer>().useLightProbes = false;
		mailUsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		mailUsOutlineMaterial = mailUsOutline.GetComponent<Renderer>().material;
		tempColor = mailUsOutlineMaterial.color;
		tempColor.a = 0.0f;
		mailUsOutlineMaterial.color = tempColor;
		
		mailUsOutline.SetActive (false);
		
		// create other functions
		creditsButtonScale = rateUsTransform.localScale.x;
		// The credits buttons share a rest scale read from the first link button (0.0235) and a
		// pressed scale of 0.0235 × 0.94 = 0.02209. The music credit text below uses 0.0225, so it
		// does not match this rest value exactly.
		creditsButtonPressedScale = creditsButtonScale * 0.94f;

		// create ixnoRexMusic
		ixnoRexMusic = new GameObject ("JohnRobertCysavelMusic");
		
		// The music credit text is a clickable text button built like the link buttons, with its
		// own localized key.
		TextMesh ixnoRexMusicTextMesh = ixnoRexMusic.AddComponent <TextMesh> ();
		ixnoRexMusicTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		ixnoRexMusicTextMesh.anchor = TextAnchor.MiddleCenter;
		ixnoRexMusicTextMesh.alignment = TextAlignment.Center;
		ixnoRexMusicTextMesh.text = LocalizationManager.Instance.GetText ("MenuJohnRobertCysavelMusic");
		ixnoRexMusicTextMesh.color = Color.white;
		
		ixnoRexMusic.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		ixnoRexMusicTransform = ixnoRexMusic.transform;
		ixnoRexMusicTransform.parent = interfaceRoot.transform;
		// The 0.0225 scale is slightly smaller than the link buttons' 0.0235.
		ixnoRexMusicTransform.localScale = Vector3.one * 0.0225f;
		
		Bounds ixnoRexMusicBounds = ixnoRexMusicTextMesh.GetComponent <Renderer>().bounds;
		ixnoRexMusicWidth = Mathf.Abs (ixnoRexMusicBounds.max.x - ixnoRexMusicBounds.min.x);
		ixnoRexMusicHeight = Mathf.Abs (ixnoRexMusicBounds.max.y - ixnoRexMusicBounds.min.y);
		
		ixnoRexMusicTransform.localRotation = Quaternion.Euler (30.0f, 205.0f, 0.0f);
		
		BoxCollider ixnoRexMusicBoxCollider = ixnoRexMusic.AddComponent <BoxCollider> ();
		ixnoRexMusicBoxCollider.isTrigger = true;
		ixnoRexMusicBoxCollider.size = ixnoRexMusicBoxCollider.size * 1.25f;

		ixnoRexMusicInstanceID = ixnoRexMusicBoxCollider.GetInstanceID ();
		
		ixnoRexMusic.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		ixnoRexMusic.GetComponent<Renderer>().receiveShadows = false;
		ixnoRexMusic.GetComponent<Renderer>().useLightProbes = false;
		ixnoRexMusic.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		ixnoRexMusicMaterial = ixnoRexMusic.GetComponent<Renderer>().material;
		tempColor = ixnoRexMusicMaterial.color;
		tempColor.a = 0.0f;
		ixnoRexMusicMaterial.color = tempColor;
		
		// It uses the same +0.5 x, -0.5 z In/Out displacement as the link buttons.
		ixnoRexMusicInPosition = new Vector3 (-8.9975f, -3.535f, -7.0f);
		ixnoRexMusicOutPosition = new Vector3 (-8.4975f, -3.535f, -7.5f);
		ixnoRexMusicTransform.localPosition = ixnoRexMusicOutPosition;

		ixnoRexMusic.SetActive (false);
		
		// create ixnoRexMusicOutline
		ixnoRexMusicOutline = new GameObject ("JohnRobertCysavelMusicOutline");
		
		ixnoRexMusicTextMesh = ixnoRexMusicOutline.AddComponent <TextMesh> ();
		ixnoRexMusicTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		ixnoRexMusicTextMesh.anchor = TextAnchor.MiddleCenter;
		ixnoRexMusicTextMesh.alignment = TextAlignment.Center;
		ixnoRexMusicTextMesh.text = LocalizationManager.Instance.GetText ("MenuJohnRobertCysavelMusic");
		ixnoRexMusicTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		ixnoRexMusicOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform ixnoRexMusicOutlineTransform = ixnoRexMusicOutline.transform;
		ixnoRexMusicOutlineTransform.parent = ixnoRexMusicTransform;
		ixnoRexMusicOutlineTransform.localPosition = new Vector3 (0.2f, -0.2f, 0.2f);
		ixnoRexMusicOutlineTransform.localRotation = Quaternion.identity;
		ixnoRexMusicOutlineTransform.localScale = Vector3.one;
		
		ixnoRexMusicOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		ixnoRexMusicOutline.GetComponent<Renderer>().receiveShadows = false;
		ixnoRexMusicOutline.GetComponent<Renderer>().useLightProbes = false;
		ixnoRexMusicOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		ixnoRexMusicOutlineMaterial = ixnoRexMusicOutline.GetComponent<Renderer>().material;
		tempColor = ixnoRexMusicOutlineMaterial.color;
		tempColor.a = 0.0f;
		ixnoRexMusicOutlineMaterial.color = tempColor;

		ixnoRexMusicOutline.SetActive (false);

		// create talsazoLogoSmall
		talsazoLogoSmall = Object.Instantiate (modifiedPlane) as GameObject;
		// The small logo plane is a template plane used as a button. Its width and height are
		// fixed constants rather than measured, and its collider is fitted to the plane and then
		// enlarged by a quarter.
		talsazoLogoSmall.name = "TalsazoLogoSmall";
		talsazoLogoSmall.GetComponent<Renderer>().material = Resources.Load("MenuInterface/TalsazoLogoSmall") as Material;
        talsazoLogoSmallTransform = talsazoLogoSmall.transform;
		talsazoLogoSmallTransform.parent = interfaceRoot.transform;
		// The scale of 0.35 by 1.4 gives the same 1:4 ratio as the title logo at half its size.
		talsazoLogoSmallTransform.localScale = new Vector3 (0.35f, 1.4f, 1.0f);
		
		Bounds talsazoLogoSmallBounds = talsazoLogoSmall.GetComponent<Renderer>().bounds;
		talsazoLogoSmallTransform.localRotation = Quaternion.Euler (340.0f, 25.0f, 270.0f);
		// The width and height are hard-coded to 1.375 × 0.3 instead of derived from bounds, so
		// they do not follow changes to this object's scale or rotation.
		talsazoLogoSmallWidth = 1.375f;
		talsazoLogoSmallHeight = 0.3f;

		BoxCollider talsazoLogoSmallBoxCollider = talsazoLogoSmall.AddComponent <BoxCollider> ();
		talsazoLogoSmallBoxCollider.isTrigger = true;
		talsazoLogoSmallBoxCollider.size = talsazoLogoSmallBoxCollider.size * 1.25f;

		// As with the text buttons, the stored ID belongs to the BoxCollider, not the GameObject.
		talsazoLogoSmallInstanceID = talsazoLogoSmallBoxCollider.GetInstanceID ();
		
		talsazoLogoSmallMaterial = talsazoLogoSmall.GetComponent<Renderer>().material;
		tempColor = talsazoLogoSmallMaterial.color;
		tempColor.a = 0.0f;
		talsazoLogoSmallMaterial.color = tempColor;
		
		// Out = In + (0.5, 0, -0.5), matching the link buttons.
		talsazoLogoSmallInPosition = new Vector3 (-10.16f, -3.5f, -6.36f);
		talsazoLogoSmallOutPosition = new Vector3 (-9.66f, -3.5f, -6.86f);
		talsazoLogoSmallTransform.localPosition = talsazoLogoSmallOutPosition;

		talsazoLogoSmall.SetActive (false);
		
		// create creator
		creator = new GameObject ("Creator");
		
		// The text is two localized strings joined with no separator added here, so any spacing or
		// line break must come from the strings themselves. The outline builds the identical
		// concatenation.
		TextMesh creatorTextMesh = creator.AddComponent <TextMesh> ();
		creatorTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		creatorTextMesh.anchor = TextAnchor.UpperLeft;
		creatorTextMesh.alignment = TextAlignment.Left;
		creatorTextMesh.text = LocalizationManager.Instance.GetText ("MenuCreator");
		creatorTextMesh.text += LocalizationManager.Instance.GetText ("MenuCreatorPublisherComputer");
		creatorTextMesh.color = Color.white;
		
		creator.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform creatorTransform = creator.transform;
		creatorTransform.parent = cameraObject.transform;
		// The creator text is placed under the camera with Constant.THREE and (0.025, 0.975). It
		// is the only object here whose scale uses the HEIGHT screen reference instead of WIDTH.
		creatorTransform.localPosition = MultiresolutionUtility.CalculatePosition (Constant.THREE, new Vector2 (0.025f, 0.975f), cameraObject.GetComponent <Camera> ());
		creatorTransform.localRotation = Quaternion.identity;
		creatorTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.HEIGHT, 0.00375f, 0.00375f, 1.0f);
		
		// The creator text gets layer 5 like the other camera-parented visuals.
		creator.layer = 5;
		
		creator.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		creator.GetComponent<Renderer>().receiveShadows = false;
		creator.GetComponent<Renderer>().useLightProbes = false;
		creator.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		creatorMaterial = creator.GetComponent<Renderer>().material;
		tempColor = creatorMaterial.color;
		tempColor.a = 0.0f;
		creatorMaterial.color = tempColor;

		creator.SetActive (false);
		
		// create creatorOutline
		creatorOutline = new GameObject ("CreatorOutline");
		
		creatorTextMesh = creatorOutline.AddComponent <TextMesh> ();
		creatorTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		creatorTextMesh.anchor = TextAnchor.UpperLeft;
		creatorTextMesh.alignment = TextAlignment.Left;
		creatorTextMesh.text = LocalizationManager.Instance.GetText ("MenuCreator");
		creatorTextMesh.text += LocalizationManager.Instance.GetText ("MenuCreatorPublisherComputer");
		creatorTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		creatorOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform creatorOutlineTransform = creatorOutline.transform;
		creatorOutlineTransform.parent = creator.transform;
		// The outline shift here is 0.3 rather than 0.2, in the creator text's
		// resolution-dependent local units.
		creatorOutlineTransform.localPosition = new Vector3 (0.3f, -0.3f, 0.2f);
		creatorOutlineTransform.localRotation = Quaternion.identity;
		creatorOutlineTransform.localScale = Vector3.one;
		
		// A child does not inherit its parent's layer, so this outline needs its own assignment to
		// match the creator text. It is the only outline in this method that sets a layer.
		creatorOutline.layer = 5;
		
		creatorOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		creatorOutline.GetComponent<Renderer>().receiveShadows = false;
		creatorOutline.GetComponent<Renderer>().useLightProbes = false;
		creatorOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		creatorOutlineMaterial = creatorOutline.GetComponent<Renderer>().material;
		tempColor = creatorOutlineMaterial.color;
		tempColor.a = 0.0f;
		creatorOutlineMaterial.color = tempColor;

		creatorOutline.SetActive (false);
		
		// create backCredits
		backCredits = new GameObject ("BackCredits");
		
		TextMesh backCreditsTextMesh = backCredits.AddComponent <TextMesh> ();
		backCreditsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		backCreditsTextMesh.anchor = TextAnchor.MiddleCenter;
		backCreditsTextMesh.alignment = TextAlignment.Center;
		// The credits back button reuses the shared "MenuBackComputer" key.
		backCreditsTextMesh.text = LocalizationManager.Instance.GetText ("MenuBackComputer");
		backCreditsTextMesh.color = Color.white;
		
		backCredits.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		backCreditsTransform = backCredits.transform;
		backCreditsTransform.parent = interfaceRoot.transform;
		backCreditsTransform.localRotation = Quaternion.Euler (30.0f, 205.0f, 0.0f);
		// The credits back button uses scale 0.02, the smallest of the back buttons.
		backCreditsTransform.localScale = Vector3.one * 0.02f;
		
		BoxCollider backCreditsBoxCollider = backCredits.AddComponent <BoxCollider> ();
		backCreditsBoxCollider.isTrigger = true;
		backCreditsBoxCollider.size = backCreditsBoxCollider.size * 1.25f;

		backCreditsInstanceID = backCreditsBoxCollider.GetInstanceID ();
		
		backCredits.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		backCredits.GetComponent<Renderer>().receiveShadows = false;
		backCredits.GetComponent<Renderer>().useLightProbes = false;
		backCredits.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		backCreditsMaterial = backCredits.GetComponent<Renderer>().material;
		tempColor = backCreditsMaterial.color;
		tempColor.a = 0.0f;
		backCreditsMaterial.color = tempColor;
		
		// Out = In + (-0.5, 0, +0.5), the same direction as the credits heading and opposite to
		// the link buttons.
		backCreditsInPosition = new Vector3 (-9.65f, -4.0f, -6.4f);
		backCreditsOutPosition = new Vector3 (-10.15f, -4.0f, -5.9f);
		backCreditsTransform.localPosition = backCreditsOutPosition;

		backCredits.SetActive (false);
		
		// create backCreditsOutline
		backCreditsOutline = new GameObject ("BackCreditsOutline");
		
		backCreditsTextMesh = backCreditsOutline.AddComponent <TextMesh> ();
		backCreditsTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		backCreditsTextMesh.anchor = TextAnchor.MiddleCenter;
		backCreditsTextMesh.alignment = TextAlignment.Center;
		backCreditsTextMesh.text = LocalizationManager.Instance.GetText ("MenuBackComputer");
		backCreditsTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		
		backCreditsOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;

		Transform backCreditsOutlineTransform = backCreditsOutline.transform;
		backCreditsOutlineTransform.parent = backCreditsTransform;
		// The outline shift of 0.3 at scale 0.02 is 0.3 × 0.02 = 0.006 world units per axis.
		backCreditsOutlineTransform.localPosition = new Vector3 (0.3f, -0.3f, 0.2f);
		backCreditsOutlineTransform.localRotation = Quaternion.identity;
		backCreditsOutlineTransform.localScale = Vector3.one;
		
		backCreditsOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		backCreditsOutline.GetComponent<Renderer>().receiveShadows = false;
		backCreditsOutline.GetComponent<Renderer>().useLightProbes = false;
		backCreditsOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		backCreditsOutlineMaterial = backCreditsOutline.GetComponent<Renderer>().material;
		tempColor = backCreditsOutlineMaterial.color;
		tempColor.a = 0.0f;
		backCreditsOutlineMaterial.color = tempColor;

		// This is the last object created. The only step left sets isSwipeAligned, which pairs
		// with clearing isInvitationShown at the start of the method.
		backCreditsOutline.SetActive (false);

		// create other function
		isSwipeAligned = true;
	}
}
