/*
 * Builds and animates the title-screen popups, which all hang under the object tagged
 * CameraInterface. They are a one-line game mode help text with a black shadow copy and a dark
 * backing plane, a local speedrace panel, an online speedrace panel, a lobby status line, a retry
 * label, and a hover highlight that frames the online buttons. CreateInterface must run before
 * anything else: it creates every object inactive (most at alpha zero) and caches their
 * transforms, per-renderer materials, measured sizes and collider instance IDs in fields. The
 * other methods read those fields. The Get...InstanceID methods hand out collider IDs for matching
 * against a hit collider, and the IEnumerator methods are coroutines that fade panels, slide the
 * hover or play a press "twitch". All fades share the tempColor field, and isPopupCreated records
 * whether a panel or the lobby is currently up.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections;

public class TitlePopupInterface
{
	// Constants
	private const float STEP_DURATION    = 0.4f;
	private const float TWITCH_DURATION  = 0.08f;
	private const float MOVE_HOVER_DURATION = 0.05f;

	/// <summary>
	/// Padding added to a button's measured width when sizing the hover: 2% of the screen width,
	/// read once when the class is first initialised, so a later resolution change does not alter
	/// it. At 1920 pixels wide it is 38.4, at 1280 it is 25.6.
	/// </summary>
	private static readonly float HOVER_OFFSET_WIDTH = Screen.width * 0.02f;

	// Title popup
	private GameObject titlePopupRoot;

	// Hover center
	private GameObject hoverCenter;
	/// <summary>
	/// Cached transform of the hover highlight; ShowHoverInOnlineSpeedrace and
	/// MoveHoverInOnlineSpeedrace write its local position, rotation and scale directly, which
	/// works because it shares titlePopupRoot as parent with the buttons it frames.
	/// </summary>
	private Transform  hoverCenterTransform;

	// Game mode info
	private GameObject gameModeInfo;
	private TextMesh   gameModeInfoTextMesh;
	private Material   gameModeInfoMaterial;
	/// <summary>
	/// Help texts indexed by game mode: entry 0 is empty and entries 1 to 3 are localized strings
	/// fetched once in CreateInterface, so a language change after creation is not reflected here.
	/// </summary>
	private string[]   gameModeInfoString;
	/// <summary>
	/// Current index into gameModeInfoString; it is still 0 when CreateInterface builds the text
	/// meshes, so the help line starts out with empty text.
	/// </summary>
	private int        gameModeInfoIndex;
	/// <summary>
	/// White help text's black duplicate; it is a child of gameModeInfo and must always carry the
	/// same string.
	/// </summary>
	private GameObject gameModeInfoOutline;
	private TextMesh   gameModeInfoOutlineTextMesh;
	private Material   gameModeInfoOutlineMaterial;
	/// <summary>
	/// Dark plane drawn behind the help line; it is shown or hidden together with the text, and
	/// hidden on its own when the index is 0.
	/// </summary>
	private GameObject blackDockGameModeInfo;
	private Material   blackDockGameModeInfoMaterial;

	// Local speedrace popup
	private GameObject localSpeedraceTitle;
	private Material   localSpeedraceTitleMaterial;
	private GameObject localSpeedraceDescription;
	private Material   localSpeedraceDescriptionMaterial;

	private GameObject localSpeedraceStart;
	private Transform  localSpeedraceStartTransform;
	/// <summary>
	/// Instance ID of the start button's BoxCollider, not of its GameObject, so it only matches the
	/// ID of the collider component that was hit; it stays 0 until CreateInterface runs.
	/// </summary>
	private int        localSpeedraceStartInstanceID;
	private Material   localSpeedraceStartMaterial;

	private GameObject localSpeedraceBack;
	private Transform  localSpeedraceBackTransform;
	private int        localSpeedraceBackInstanceID;
	private Material   localSpeedraceBackMaterial;

	// Online speedrace popup
	private GameObject onlineSpeedraceTitle;
	private Material   onlineSpeedraceTitleMaterial;
	private GameObject onlineSpeedraceDescription;
	private Material   onlineSpeedraceDescriptionMaterial;

	private GameObject onlineSpeedraceQuickGame;
	private Transform  onlineSpeedraceQuickGameTransform;
	private int        onlineSpeedraceQuickGameInstanceID;
	/// <summary>
	/// World-space width and height of the quick game label's renderer bounds, measured once at
	/// creation; the hover uses them as its own x and y scale, so a later change to the label text
	/// or scale leaves these stale.
	/// </summary>
	private float      onlineSpeedraceQuickGameWidth;
	private float      onlineSpeedraceQuickGameHeight;
	private Material   onlineSpeedraceQuickGameMaterial;

	private GameObject onlineSpeedraceInviteFriend;
	private Transform  onlineSpeedraceInviteFriendTransform;
	private int        onlineSpeedraceInviteFriendInstanceID;
	private float      onlineSpeedraceInviteFriendWidth;
	private float      onlineSpeedraceInviteFriendHeight;
	private Material   onlineSpeedraceInviteFriendMaterial;

	private GameObject onlineSpeedraceAcceptInvite;
	private Transform  onlineSpeedraceAcceptInviteTransform;
	private int        onlineSpeedraceAcceptInviteInstanceID;
	private float      onlineSpeedraceAcceptInviteWidth;
	private float      onlineSpeedraceAcceptInviteHeight;
	private Material   onlineSpeedraceAcceptInviteMaterial;

	private GameObject onlineSpeedraceBack;
	private Transform  onlineSpeedraceBackTransform;
	private int        onlineSpeedraceBackInstanceID;
	private Material   onlineSpeedraceBackMaterial;

	private GameObject retryOnline;
	private GameObject onlineStatus;

	/// <summary>
	/// Resting uniform scale of every popup button, copied from the local start button's x scale
	/// after creation; every twitch coroutine shrinks from and returns to this value.
	/// </summary>
	private float titlePopupButtonScale;
	/// <summary>
	/// Scale at the bottom of a press twitch, 92.5% of rest; for example a rest scale of 0.01
	/// becomes 0.00925.
	/// </summary>
	private float titlePopupButtonPressedScale;

	// Temp
	private Vector3    targetHoverPosition;
	/// <summary>
	/// Start and end poses for MoveHoverInOnlineSpeedrace, kept in fields so they survive the
	/// coroutine's yields between frames.
	/// </summary>
	private Quaternion targetHoverRotation;
	private float      targetHoverWidth;
	private float      targetHoverHeight;
	private Vector3    tempHoverPosition;
	private Quaternion tempHoverRotation;
	private Vector3    tempHoverScale;
	/// <summary>
	/// Scratch colour shared by every fade. Each read, alpha change and write-back completes before
	/// the next yield, so fades interleaved on the main thread never see each other's half-written
	/// value.
	/// </summary>
	private Color      tempColor;

	/// <summary>
	/// True while a local or online panel or the lobby is shown. ShowLocalSpeedracePopup, ShowLobby
	/// and ShowOnlineSpeedracePopup without onlyMenu set it; the two Hide panel methods clear it at
	/// the end of their fade, the online one only without onlyMenu.
	/// </summary>
	private bool isPopupCreated = false;

	/// <summary>
	/// Builds the whole popup hierarchy once and leaves it hidden. It needs a GameObject tagged
	/// CameraInterface carrying a Camera, because every position is computed from that camera and
	/// every object is parented under it; if no such object exists the first parent assignment
	/// throws. Each text element follows one recipe: TextMesh with the selected language font,
	/// renderer given the font material, placed and scaled through MultiresolutionUtility, shadows
	/// and probes off, then its own material instance cached and alpha set to 0 before
	/// deactivation. Calling it again builds a second set and the fields switch to it.
	/// </summary>
	public void CreateInterface()
	{
		// Get game object for plane
		GameObject planePrefab = (GameObject)Resources.Load("Geometry/ModifiedPlane");

		// Get camera interface
		GameObject cameraInterface = GameObject.FindGameObjectWithTag("CameraInterface");

		// Create title popup root
		titlePopupRoot = new GameObject("TitlePopupRoot");
		// Parenting under the camera interface keeps the popup fixed in front of that camera;
		// resetting the local transform leaves each child's computed placement as the only offset.
		titlePopupRoot.transform.parent        = cameraInterface.transform;
		titlePopupRoot.transform.localPosition = Vector3.zero;
		titlePopupRoot.transform.localRotation = Quaternion.identity;
		titlePopupRoot.transform.localScale    = Vector3.one;
		// Every object built here is put on layer 5, the same as this root.
		titlePopupRoot.layer                   = 5;
		titlePopupRoot.SetActive(true);

		// Create hover center
		hoverCenter = (GameObject)Object.Instantiate(Resources.Load("Effect/HoverCenter"));
		hoverCenter.name                  = "HoverCenterTitlePopup";
		hoverCenterTransform              = hoverCenter.transform;
		hoverCenterTransform.parent       = titlePopupRoot.transform;
		hoverCenterTransform.localPosition = Vector3.zero;
		hoverCenterTransform.localRotation = Quaternion.identity;
		// Zero scale means the hover is invisible until ShowHoverInOnlineSpeedrace gives it a real
		// size, even if something activates it earlier.
		hoverCenterTransform.localScale    = Vector3.zero;
		hoverCenter.layer                  = 5;
		hoverCenter.SetActive(false);

		// Create game mode info
		gameModeInfoString       = new string[4];
		// Entry 0 stays empty on purpose: ChangeGameModeInfo(0) blanks the line and hides the
		// backing plane.
		gameModeInfoString[0]    = string.Empty;
		gameModeInfoString[1]    = LocalizationManager.Instance.GetText("MenuSinglePlayerInfo");
		gameModeInfoString[2]    = LocalizationManager.Instance.GetText("MenuLocalSpeedraceInfo");
		gameModeInfoString[3]    = LocalizationManager.Instance.GetText("MenuOnlineSpeedraceInfo");

		gameModeInfo             = new GameObject("GameModeInfo");
		gameModeInfoTextMesh     = gameModeInfo.AddComponent<TextMesh>();
		gameModeInfoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		// MiddleLeft anchor makes the help line extend rightwards from its fixed left-side point
		// whatever the length of the text.
		gameModeInfoTextMesh.anchor = TextAnchor.MiddleLeft;
		gameModeInfoTextMesh.alignment = TextAlignment.Center;
		gameModeInfoTextMesh.text = gameModeInfoString[gameModeInfoIndex];
		gameModeInfoTextMesh.color = Color.white;

		Renderer textRenderer = gameModeInfoTextMesh.GetComponent<Renderer>();
		// Assigning the shared font material and then reading renderer.material gives this
		// renderer its own material instance, so changing its alpha does not fade other text drawn
		// with the same font.
		textRenderer.material      = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform gameModeInfoTransform       = gameModeInfo.transform;
		gameModeInfoTransform.parent        = titlePopupRoot.transform;
		gameModeInfoTransform.localPosition = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.025f, 0.05f), cameraInterface.GetComponent<Camera>());
		gameModeInfoTransform.localRotation = Quaternion.identity;
		gameModeInfoTransform.localScale    = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00225f, 0.00225f, 1.0f);
		gameModeInfo.layer                  = 5;
		textRenderer.shadowCastingMode      = ShadowCastingMode.Off;
		textRenderer.receiveShadows         = false;
		textRenderer.useLightProbes         = false;
		textRenderer.reflectionProbeUsage   = ReflectionProbeUsage.Off;
		// The instance read back here is the one every later fade of the help text modifies.
		gameModeInfoMaterial                = textRenderer.material;
		// Starting at alpha 0 lets ShowGameModeInfo ramp it up from invisible on its first run.
		tempColor                           = gameModeInfoMaterial.color;
		tempColor.a                         = 0.0f;
		gameModeInfoMaterial.color          = tempColor;
		gameModeInfo.SetActive(false);

		gameModeInfoOutline                 = new GameObject("GameModeInfoOutline");
		gameModeInfoOutlineTextMesh         = gameModeInfoOutline.AddComponent<TextMesh>();
		gameModeInfoOutlineTextMesh.font    = LocalizationManager.Instance.GetSelectedLanguageFont();
		gameModeInfoOutlineTextMesh.anchor  = TextAnchor.MiddleLeft;
		gameModeInfoOutlineTextMesh.alignment = TextAlignment.Center;
		// Must match the white text; ChangeGameModeInfo copies the string across on every change.
		gameModeInfoOutlineTextMesh.text    = gameModeInfoString[gameModeInfoIndex];
		gameModeInfoOutlineTextMesh.color   = Color.black;

		Renderer textOutlineRenderer        = gameModeInfoOutline.GetComponent<Renderer>();
		textOutlineRenderer.material        = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform gameModeInfoOutlineTransform = gameModeInfoOutline.transform;
		// Parented to the help text rather than the root, so it follows that text's position and
		// scale, is hidden whenever the text is, and the offset below is in the text's local
		// units.
		gameModeInfoOutlineTransform.parent   = gameModeInfo.transform;
		// Small fixed offset so the black copy shows as a shadow next to the white text rather
		// than directly under it.
		gameModeInfoOutlineTransform.localPosition = new Vector3(0.3f, -0.4f, 0.2f);
		gameModeInfoOutlineTransform.localRotation = Quaternion.identity;
		gameModeInfoOutlineTransform.localScale    = Vector3.one;
		gameModeInfoOutline.layer             = 5;
		textOutlineRenderer.shadowCastingMode = ShadowCastingMode.Off;
		textOutlineRenderer.receiveShadows    = false;
		textOutlineRenderer.useLightProbes    = false;
		textOutlineRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
		gameModeInfoOutlineMaterial           = textOutlineRenderer.material;
		tempColor                             = gameModeInfoOutlineMaterial.color;
		tempColor.a                           = 0.0f;
		gameModeInfoOutlineMaterial.color     = tempColor;
		gameModeInfoOutline.SetActive(false);

		// Backing plane built from the plane prefab; unlike the texts it uses a material loaded
		// from Resources instead of the font material.
		blackDockGameModeInfo               = Object.Instantiate(planePrefab);
		blackDockGameModeInfo.name          = "BlackDockGameModeInfo";
		Renderer blackDockRenderer          = blackDockGameModeInfo.GetComponent<Renderer>();
		blackDockRenderer.material          = (Material)Resources.Load("Effect/BlackDockGameModeInfo");
		Transform blackDockTransform        = blackDockGameModeInfo.transform;
		blackDockTransform.parent           = titlePopupRoot.transform;
		// The plane is placed with a different first argument than the text items (9.0 against
		// 1.0) and scaled through the both-screen-reference helper instead of width only.
		blackDockTransform.localPosition    = MultiresolutionUtility.CalculatePosition(9.0f, new Vector2(0.0f, 0.05f), cameraInterface.GetComponent<Camera>());
		blackDockTransform.localRotation    = Quaternion.Euler(180.0f, 0.0f, 90.0f);
		blackDockTransform.localScale       = MultiresolutionUtility.CalculateScaleBothScreenReference(0.05f, 1.0f, 1.0f);
		blackDockGameModeInfo.layer         = 5;
		// The per-renderer copy is cached so fades of the backing do not change the loaded
		// material asset.
		blackDockGameModeInfoMaterial       = blackDockRenderer.material;
		tempColor                           = blackDockGameModeInfoMaterial.color;
		tempColor.a                         = 0.0f;
		blackDockGameModeInfoMaterial.color  = tempColor;
		blackDockGameModeInfo.SetActive(false);

		// Create local speedrace title
		localSpeedraceTitle               = new GameObject("LocalSpeedraceTitle");
		// Local speedrace heading; it uses the same placement and scale arguments as the online
		// heading, so the two panels occupy the same area of the screen.
		TextMesh localSpeedraceTitleTextMesh = localSpeedraceTitle.AddComponent<TextMesh>();
		localSpeedraceTitleTextMesh.font   = LocalizationManager.Instance.GetSelectedLanguageFont();
		localSpeedraceTitleTextMesh.anchor = TextAnchor.MiddleCenter;
		localSpeedraceTitleTextMesh.alignment = TextAlignment.Center;
		localSpeedraceTitleTextMesh.text   = LocalizationManager.Instance.GetText("MenuLocalSpeedraceTitle");
		localSpeedraceTitleTextMesh.color  = Color.white;

		Renderer localSpeedraceTitleRenderer             = localSpeedraceTitle.GetComponent<Renderer>();
		localSpeedraceTitleRenderer.material             = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform localSpeedraceTitleTransform            = localSpeedraceTitle.transform;
		localSpeedraceTitleTransform.parent               = titlePopupRoot.transform;
		// Same placement as the online speedrace title; a maintainer moving one panel's heading
		// should expect the other not to follow.
		localSpeedraceTitleTransform.localPosition        = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.5f, 0.8f), cameraInterface.GetComponent<Camera>());
		localSpeedraceTitleTransform.localRotation        = Quaternion.identity;
		localSpeedraceTitleTransform.localScale           = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1.0f);
		localSpeedraceTitle.layer                         = 5;
		localSpeedraceTitleRenderer.shadowCastingMode     = ShadowCastingMode.Off;
		localSpeedraceTitleRenderer.receiveShadows        = false;
		localSpeedraceTitleRenderer.useLightProbes        = false;
		localSpeedraceTitleRenderer.reflectionProbeUsage  = ReflectionProbeUsage.Off;
		localSpeedraceTitleMaterial                       = localSpeedraceTitleRenderer.material;
		tempColor                                         = localSpeedraceTitleMaterial.color;
		tempColor.a                                       = 0.0f;
		localSpeedraceTitleMaterial.color                 = tempColor;
		localSpeedraceTitle.SetActive(false);

		// Create local speedrace description
		localSpeedraceDescription               = new GameObject("LocalSpeedraceDescription");
		TextMesh localSpeedraceDescriptionTextMesh = localSpeedraceDescription.AddComponent<TextMesh>();
		localSpeedraceDescriptionTextMesh.font   = LocalizationManager.Instance.GetSelectedLanguageFont();
		localSpeedraceDescriptionTextMesh.anchor = TextAnchor.MiddleCenter;
		localSpeedraceDescriptionTextMesh.alignment = TextAlignment.Center;
		localSpeedraceDescriptionTextMesh.text   = LocalizationManager.Instance.GetText("MenuLocalSpeedraceDescription");
		localSpeedraceDescriptionTextMesh.color  = Color.white;

		Renderer localSpeedraceDescriptionRenderer             = localSpeedraceDescription.GetComponent<Renderer>();
		localSpeedraceDescriptionRenderer.material             = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform localSpeedraceDescriptionTransform            = localSpeedraceDescription.transform;
		localSpeedraceDescriptionTransform.parent               = titlePopupRoot.transform;
		// Description sits below the title; both fade together with the buttons in
		// ShowLocalSpeedracePopup.
		localSpeedraceDescriptionTransform.localPosition        = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.5f, 0.6f), cameraInterface.GetComponent<Camera>());
		localSpeedraceDescriptionTransform.localRotation        = Quaternion.identity;
		localSpeedraceDescriptionTransform.localScale           = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00275f, 0.00275f, 1.0f);
		localSpeedraceDescription.layer                         = 5;
		localSpeedraceDescriptionRenderer.shadowCastingMode     = ShadowCastingMode.Off;
		localSpeedraceDescriptionRenderer.receiveShadows        = false;
		localSpeedraceDescriptionRenderer.useLightProbes        = false;
		localSpeedraceDescriptionRenderer.reflectionProbeUsage  = ReflectionProbeUsage.Off;
		localSpeedraceDescriptionMaterial                       = localSpeedraceDescriptionRenderer.material;
		tempColor                                               = localSpeedraceDescriptionMaterial.color;
		tempColor.a                                             = 0.0f;
		localSpeedraceDescriptionMaterial.color                 = tempColor;
		localSpeedraceDescription.SetActive(false);

		// Create local speedrace start
		localSpeedraceStart               = new GameObject("LocalSpeedraceStart");
		TextMesh localSpeedraceStartTextMesh = localSpeedraceStart.AddComponent<TextMesh>();
		localSpeedraceStartTextMesh.font   = LocalizationManager.Instance.GetSelectedLanguageFont();
		localSpeedraceStartTextMesh.anchor = TextAnchor.MiddleCenter;
		localSpeedraceStartTextMesh.alignment = TextAlignment.Center;
		localSpeedraceStartTextMesh.text   = LocalizationManager.Instance.GetText("MenuStart");
		localSpeedraceStartTextMesh.color  = Color.white;

		Renderer localSpeedraceStartRenderer             = localSpeedraceStart.GetComponent<Renderer>();
		localSpeedraceStartRenderer.material             = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		localSpeedraceStartTransform                     = localSpeedraceStart.transform;
		localSpeedraceStartTransform.parent               = titlePopupRoot.transform;
		// Start sits just above the back button, which is placed with 0.2 in the same slot.
		localSpeedraceStartTransform.localPosition        = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.5f, 0.26f), cameraInterface.GetComponent<Camera>());
		localSpeedraceStartTransform.localRotation        = Quaternion.identity;
		localSpeedraceStartTransform.localScale           = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.003f, 0.003f, 1.0f);
		// A BoxCollider added to an object that already renders fits the text bounds; it is then
		// made a trigger and enlarged 25% on every axis so the label is easier to hit.
		BoxCollider localSpeedraceStartCollider           = localSpeedraceStart.AddComponent<BoxCollider>();
		localSpeedraceStartCollider.isTrigger             = true;
		localSpeedraceStartCollider.size                  *= 1.25f;
		// The collider's ID, not the GameObject's, is what GetLocalSpeedraceStartInstanceID hands
		// out.
		localSpeedraceStartInstanceID                     = localSpeedraceStartCollider.GetInstanceID();
		localSpeedraceStart.layer                         = 5;
		localSpeedraceStartRenderer.shadowCastingMode     = ShadowCastingMode.Off;
		localSpeedraceStartRenderer.receiveShadows        = false;
		localSpeedraceStartRenderer.useLightProbes        = false;
		localSpeedraceStartRenderer.reflectionProbeUsage  = ReflectionProbeUsage.Off;
		localSpeedraceStartMaterial                       = localSpeedraceStartRenderer.material;
		tempColor                                         = localSpeedraceStartMaterial.color;
		tempColor.a                                       = 0.0f;
		localSpeedraceStartMaterial.color                 = tempColor;
		localSpeedraceStart.SetActive(false);

		// Create local speedrace back
		localSpeedraceBack               = new GameObject("LocalSpeedraceBack");
		TextMesh localSpeedraceBackTextMesh = localSpeedraceBack.AddComponent<TextMesh>();
		localSpeedraceBackTextMesh.font   = LocalizationManager.Instance.GetSelectedLanguageFont();
		localSpeedraceBackTextMesh.anchor = TextAnchor.MiddleCenter;
		localSpeedraceBackTextMesh.alignment = TextAlignment.Center;
		// Both back buttons share the MenuBackComputer text key.
		localSpeedraceBackTextMesh.text   = LocalizationManager.Instance.GetText("MenuBackComputer");
		localSpeedraceBackTextMesh.color  = Color.white;

		Renderer localSpeedraceBackRenderer             = localSpeedraceBack.GetComponent<Renderer>();
		localSpeedraceBackRenderer.material             = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		localSpeedraceBackTransform                     = localSpeedraceBack.transform;
		localSpeedraceBackTransform.parent               = titlePopupRoot.transform;
		localSpeedraceBackTransform.localPosition        = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.5f, 0.2f), cameraInterface.GetComponent<Camera>());
		localSpeedraceBackTransform.localRotation        = Quaternion.identity;
		localSpeedraceBackTransform.localScale           = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.003f, 0.003f, 1.0f);
		BoxCollider localSpeedraceBackCollider           = localSpeedraceBack.AddComponent<BoxCollider>();
		localSpeedraceBackCollider.isTrigger             = true;
		localSpeedraceBackCollider.size                  *= 1.25f;
		localSpeedraceBackInstanceID                     = localSpeedraceBackCollider.GetInstanceID();
		localSpeedraceBack.layer                         = 5;
		localSpeedraceBackRenderer.shadowCastingMode     = ShadowCastingMode.Off;
		localSpeedraceBackRenderer.receiveShadows        = false;
		localSpeedraceBackRenderer.useLightProbes        = false;
		localSpeedraceBackRenderer.reflectionProbeUsage  = ReflectionProbeUsage.Off;
		localSpeedraceBackMaterial                       = localSpeedraceBackRenderer.material;
		tempColor                                        = localSpeedraceBackMaterial.color;
		tempColor.a                                      = 0.0f;
		localSpeedraceBackMaterial.color                 = tempColor;
		localSpeedraceBack.SetActive(false);

		// Cache
		titlePopupButtonScale        = localSpeedraceStartTransform.localScale.x;
		titlePopupButtonPressedScale = titlePopupButtonScale * 0.925f;

		// Create online speedrace title
		onlineSpeedraceTitle               = new GameObject("OnlineSpeedraceTitle");
		TextMesh onlineSpeedraceTitleTextMesh = onlineSpeedraceTitle.AddComponent<TextMesh>();
		onlineSpeedraceTitleTextMesh.font   = LocalizationManager.Instance.GetSelectedLanguageFont();
		onlineSpeedraceTitleTextMesh.anchor = TextAnchor.MiddleCenter;
		onlineSpeedraceTitleTextMesh.alignment = TextAlignment.Center;
		onlineSpeedraceTitleTextMesh.text   = LocalizationManager.Instance.GetText("MenuOnlineSpeedraceTitle");
		onlineSpeedraceTitleTextMesh.color  = Color.white;

		Renderer onlineSpeedraceTitleRenderer             = onlineSpeedraceTitle.GetComponent<Renderer>();
		onlineSpeedraceTitleRenderer.material             = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform onlineSpeedraceTitleTransform            = onlineSpeedraceTitle.transform;
		onlineSpeedraceTitleTransform.parent               = titlePopupRoot.transform;
		// Same slot as the local title, so only one of the two panels is meant to be visible at a
		// time.
		onlineSpeedraceTitleTransform.localPosition        = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.5f, 0.8f), cameraInterface.GetComponent<Camera>());
		onlineSpeedraceTitleTransform.localRotation        = Quaternion.identity;
		onlineSpeedraceTitleTransform.localScale           = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1.0f);
		onlineSpeedraceTitle.layer                         = 5;
		onlineSpeedraceTitleRenderer.shadowCastingMode     = ShadowCastingMode.Off;
		onlineSpeedraceTitleRenderer.receiveShadows        = false;
		onlineSpeedraceTitleRenderer.useLightProbes        = false;
		onlineSpeedraceTitleRenderer.reflectionProbeUsage  = ReflectionProbeUsage.Off;
		onlineSpeedraceTitleMaterial                       = onlineSpeedraceTitleRenderer.material;
		tempColor                                          = onlineSpeedraceTitleMaterial.color;
		tempColor.a                                        = 0.0f;
		onlineSpeedraceTitleMaterial.color                 = tempColor;
		onlineSpeedraceTitle.SetActive(false);

		// Create online speedrace description
		onlineSpeedraceDescription               = new GameObject("OnlineSpeedraceDescription");
		TextMesh onlineSpeedraceDescriptionTextMesh = onlineSpeedraceDescription.AddComponent<TextMesh>();
		onlineSpeedraceDescriptionTextMesh.font   = LocalizationManager.Instance.GetSelectedLanguageFont();
		onlineSpeedraceDescriptionTextMesh.anchor = TextAnchor.MiddleCenter;
		onlineSpeedraceDescriptionTextMesh.alignment = TextAlignment.Center;
		onlineSpeedraceDescriptionTextMesh.text   = LocalizationManager.Instance.GetText("MenuOnlineSpeedraceDescription");
		onlineSpeedraceDescriptionTextMesh.color  = Color.white;

		Renderer onlineSpeedraceDescriptionRenderer             = onlineSpeedraceDescription.GetComponent<Renderer>();
		onlineSpeedraceDescriptionRenderer.material             = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform onlineSpeedraceDescriptionTransform            = onlineSpeedraceDescription.transform;
		onlineSpeedraceDescriptionTransform.parent               = titlePopupRoot.transform;
		onlineSpeedraceDescriptionTransform.localPosition        = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.5f, 0.6f), cameraInterface.GetComponent<Camera>());
		onlineSpeedraceDescriptionTransform.localRotation        = Quaternion.identity;
		onlineSpeedraceDescriptionTransform.localScale           = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00275f, 0.00275f, 1.0f);
		onlineSpeedraceDescription.layer                         = 5;
		onlineSpeedraceDescriptionRenderer.shadowCastingMode     = ShadowCastingMode.Off;
		onlineSpeedraceDescriptionRenderer.receiveShadows        = false;
		onlineSpeedraceDescriptionRenderer.useLightProbes        = false;
		onlineSpeedraceDescriptionRenderer.reflectionProbeUsage  = ReflectionProbeUsage.Off;
		onlineSpeedraceDescriptionMaterial                       = onlineSpeedraceDescriptionRenderer.material;
		tempColor                                                = onlineSpeedraceDescriptionMaterial.color;
		tempColor.a                                              = 0.0f;
		onlineSpeedraceDescriptionMaterial.color                 = tempColor;
		onlineSpeedraceDescription.SetActive(false);

		// Create online speedrace quick game
		onlineSpeedraceQuickGame               = new GameObject("OnlineSpeedraceQuickGame");
		TextMesh onlineSpeedraceQuickGameTextMesh = onlineSpeedraceQuickGame.AddComponent<TextMesh>();
		onlineSpeedraceQuickGameTextMesh.font   = LocalizationManager.Instance.GetSelectedLanguageFont();
		onlineSpeedraceQuickGameTextMesh.anchor = TextAnchor.MiddleCenter;
		onlineSpeedraceQuickGameTextMesh.alignment = TextAlignment.Center;
		onlineSpeedraceQuickGameTextMesh.text   = LocalizationManager.Instance.GetText("MenuQuickGame");
		onlineSpeedraceQuickGameTextMesh.color  = Color.white;

		Renderer onlineSpeedraceQuickGameRenderer             = onlineSpeedraceQuickGame.GetComponent<Renderer>();
		onlineSpeedraceQuickGameRenderer.material             = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		onlineSpeedraceQuickGameTransform                     = onlineSpeedraceQuickGame.transform;
		onlineSpeedraceQuickGameTransform.parent               = titlePopupRoot.transform;
		// The online buttons are stacked top to bottom at 0.4, 0.34, 0.28 and 0.2 in the second
		// placement argument, with back sharing the local back button's slot.
		onlineSpeedraceQuickGameTransform.localPosition        = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.5f, 0.4f), cameraInterface.GetComponent<Camera>());
		onlineSpeedraceQuickGameTransform.localRotation        = Quaternion.identity;
		onlineSpeedraceQuickGameTransform.localScale           = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.003f, 0.003f, 1.0f);
		// Bounds are read while the object is still active, after its scale is set and before the
		// collider is added, so width and height are the scaled text's world-space size used for
		// the hover.
		Bounds onlineSpeedraceQuickGameBound                   = onlineSpeedraceQuickGame.GetComponent<Renderer>().bounds;
		// Mathf.Abs keeps the size positive regardless of how max and min come back.
		onlineSpeedraceQuickGameWidth                          = Mathf.Abs(onlineSpeedraceQuickGameBound.max.x - onlineSpeedraceQuickGameBound.min.x);
		onlineSpeedraceQuickGameHeight                         = Mathf.Abs(onlineSpeedraceQuickGameBound.max.y - onlineSpeedraceQuickGameBound.min.y);
		// Same enlarged trigger collider as the local buttons; the hover size above comes from the
		// unenlarged text bounds.
		BoxCollider onlineSpeedraceQuickGameCollider           = onlineSpeedraceQuickGame.AddComponent<BoxCollider>();
		onlineSpeedraceQuickGameCollider.isTrigger             = true;
		onlineSpeedraceQuickGameCollider.size                  *= 1.25f;
		onlineSpeedraceQuickGameInstanceID                     = onlineSpeedraceQuickGameCollider.GetInstanceID();
		onlineSpeedraceQuickGame.layer                         = 5;
		onlineSpeedraceQuickGameRenderer.shadowCastingMode     = ShadowCastingMode.Off;
		onlineSpeedraceQuickGameRenderer.receiveShadows        = false;
		onlineSpeedraceQuickGameRenderer.useLightProbes        = false;
		onlineSpeedraceQuickGameRenderer.reflectionProbeUsage  = ReflectionProbeUsage.Off;
		onlineSpeedraceQuickGameMaterial                       = onlineSpeedraceQuickGameRenderer.material;
		tempColor                                              = onlineSpeedraceQuickGameMaterial.color;
		tempColor.a                                            = 0.0f;
		onlineSpeedraceQuickGameMaterial.color                 = tempColor;
		onlineSpeedraceQuickGame.SetActive(false);

		// Create online speedrace invite friend
		onlineSpeedraceInviteFriend               = new GameObject("OnlineSpeedraceInviteFriend");
		TextMesh onlineSpeedraceInviteFriendTextMesh = onlineSpeedraceInviteFriend.AddComponent<TextMesh>();
		onlineSpeedraceInviteFriendTextMesh.font   = LocalizationManager.Instance.GetSelectedLanguageFont();
		onlineSpeedraceInviteFriendTextMesh.anchor = TextAnchor.MiddleCenter;
		onlineSpeedraceInviteFriendTextMesh.alignment = TextAlignment.Center;
		onlineSpeedraceInviteFriendTextMesh.text   = LocalizationManager.Instance.GetText("MenuInviteFriend");
		onlineSpeedraceInviteFriendTextMesh.color  = Color.white;

		Renderer onlineSpeedraceInviteFriendRenderer             = onlineSpeedraceInviteFriend.GetComponent<Renderer>();
		onlineSpeedraceInviteFriendRenderer.material             = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		onlineSpeedraceInviteFriendTransform                     = onlineSpeedraceInviteFriend.transform;
		onlineSpeedraceInviteFriendTransform.parent               = titlePopupRoot.transform;
		onlineSpeedraceInviteFriendTransform.localPosition        = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.5f, 0.34f), cameraInterface.GetComponent<Camera>());
		onlineSpeedraceInviteFriendTransform.localRotation        = Quaternion.identity;
		onlineSpeedraceInviteFriendTransform.localScale           = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.003f, 0.003f, 1.0f);
		// Measured the same way as quick game so the hover frames each online button at its own
		// width.
		Bounds onlineSpeedraceInviteFriendBound                   = onlineSpeedraceInviteFriend.GetComponent<Renderer>().bounds;
		onlineSpeedraceInviteFriendWidth                          = Mathf.Abs(onlineSpeedraceInviteFriendBound.max.x - onlineSpeedraceInviteFriendBound.min.x);
		onlineSpeedraceInviteFriendHeight                         = Mathf.Abs(onlineSpeedraceInviteFriendBound.max.y - onlineSpeedraceInviteFriendBound.min.y);
		BoxCollider onlineSpeedraceInviteFriendCollider           = onlineSpeedraceInviteFriend.AddComponent<BoxCollider>();
		onlineSpeedraceInviteFriendCollider.isTrigger             = true;
		onlineSpeedraceInviteFriendCollider.size                  *= 1.25f;
		onlineSpeedraceInviteFriendInstanceID                     = onlineSpeedraceInviteFriendCollider.GetInstanceID();
		onlineSpeedraceInviteFriend.layer                         = 5;
		onlineSpeedraceInviteFriendRenderer.shadowCastingMode     = ShadowCastingMode.Off;
		onlineSpeedraceInviteFriendRenderer.receiveShadows        = false;
		onlineSpeedraceInviteFriendRenderer.useLightProbes        = false;
		onlineSpeedraceInviteFriendRenderer.reflectionProbeUsage  = ReflectionProbeUsage.Off;
		onlineSpeedraceInviteFriendMaterial                       = onlineSpeedraceInviteFriendRenderer.material;
		tempColor                                                 = onlineSpeedraceInviteFriendMaterial.color;
		tempColor.a                                               = 0.0f;
		onlineSpeedraceInviteFriendMaterial.color                 = tempColor;
		onlineSpeedraceInviteFriend.SetActive(false);

		// Create online speedrace accept invite
		onlineSpeedraceAcceptInvite               = new GameObject("OnlineSpeedraceAcceptInvite");
		TextMesh onlineSpeedraceAcceptInviteTextMesh = onlineSpeedraceAcceptInvite.AddComponent<TextMesh>();
		onlineSpeedraceAcceptInviteTextMesh.font   = LocalizationManager.Instance.GetSelectedLanguageFont();
		onlineSpeedraceAcceptInviteTextMesh.anchor = TextAnchor.MiddleCenter;
		onlineSpeedraceAcceptInviteTextMesh.alignment = TextAlignment.Center;
		onlineSpeedraceAcceptInviteTextMesh.text   = LocalizationManager.Instance.GetText("MenuAcceptInvite");
		onlineSpeedraceAcceptInviteTextMesh.color  = Color.white;

		Renderer onlineSpeedraceAcceptInviteRenderer             = onlineSpeedraceAcceptInvite.GetComponent<Renderer>();
		onlineSpeedraceAcceptInviteRenderer.material             = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		onlineSpeedraceAcceptInviteTransform                     = onlineSpeedraceAcceptInvite.transform;
		onlineSpeedraceAcceptInviteTransform.parent               = titlePopupRoot.transform;
		onlineSpeedraceAcceptInviteTransform.localPosition        = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.5f, 0.28f), cameraInterface.GetComponent<Camera>());
		onlineSpeedraceAcceptInviteTransform.localRotation        = Quaternion.identity;
		onlineSpeedraceAcceptInviteTransform.localScale           = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.003f, 0.003f, 1.0f);
		// Measured even though the button may never be shown; the hover needs the size whenever
		// its ID is passed.
		Bounds onlineSpeedraceAcceptInviteBound                   = onlineSpeedraceAcceptInvite.GetComponent<Renderer>().bounds;
		onlineSpeedraceAcceptInviteWidth                          = Mathf.Abs(onlineSpeedraceAcceptInviteBound.max.x - onlineSpeedraceAcceptInviteBound.min.x);
		onlineSpeedraceAcceptInviteHeight                         = Mathf.Abs(onlineSpeedraceAcceptInviteBound.max.y - onlineSpeedraceAcceptInviteBound.min.y);
		BoxCollider onlineSpeedraceAcceptInviteCollider           = onlineSpeedraceAcceptInvite.AddComponent<BoxCollider>();
		onlineSpeedraceAcceptInviteCollider.isTrigger             = true;
		onlineSpeedraceAcceptInviteCollider.size                  *= 1.25f;
		onlineSpeedraceAcceptInviteInstanceID                     = onlineSpeedraceAcceptInviteCollider.GetInstanceID();
		onlineSpeedraceAcceptInvite.layer                         = 5;
		onlineSpeedraceAcceptInviteRenderer.shadowCastingMode     = ShadowCastingMode.Off;
		onlineSpeedraceAcceptInviteRenderer.receiveShadows        = false;
		onlineSpeedraceAcceptInviteRenderer.useLightProbes        = false;
		onlineSpeedraceAcceptInviteRenderer.reflectionProbeUsage  = ReflectionProbeUsage.Off;
		onlineSpeedraceAcceptInviteMaterial                       = onlineSpeedraceAcceptInviteRenderer.material;
		tempColor                                                 = onlineSpeedraceAcceptInviteMaterial.color;
		tempColor.a                                               = 0.0f;
		onlineSpeedraceAcceptInviteMaterial.color                 = tempColor;
		onlineSpeedraceAcceptInvite.SetActive(false);

		// Create online speedrace back
		onlineSpeedraceBack               = new GameObject("OnlineSpeedraceBack");
		TextMesh onlineSpeedraceBackTextMesh = onlineSpeedraceBack.AddComponent<TextMesh>();
		onlineSpeedraceBackTextMesh.font   = LocalizationManager.Instance.GetSelectedLanguageFont();
		onlineSpeedraceBackTextMesh.anchor = TextAnchor.MiddleCenter;
		onlineSpeedraceBackTextMesh.alignment = TextAlignment.Center;
		onlineSpeedraceBackTextMesh.text   = LocalizationManager.Instance.GetText("MenuBackComputer");
		onlineSpeedraceBackTextMesh.color  = Color.white;

		Renderer onlineSpeedraceBackRenderer             = onlineSpeedraceBack.GetComponent<Renderer>();
		onlineSpeedraceBackRenderer.material             = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		onlineSpeedraceBackTransform                     = onlineSpeedraceBack.transform;
		onlineSpeedraceBackTransform.parent               = titlePopupRoot.transform;
		onlineSpeedraceBackTransform.localPosition        = MultiresolutionUtility.CalculatePosition(1.0f, new Vector2(0.5f, 0.2f), cameraInterface.GetComponent<Camera>());
		onlineSpeedraceBackTransform.localRotation        = Quaternion.identity;
		onlineSpeedraceBackTransform.localScale           = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.003f, 0.003f, 1.0f);
		// The online back button gets a collider and ID but no measured size, so the hover methods
		// never frame it.
		BoxCollider onlineSpeedraceBackCollider           = onlineSpeedraceBack.AddComponent<BoxCollider>();
		onlineSpeedraceBackCollider.isTrigger             = true;
		onlineSpeedraceBackCollider.size                  *= 1.25f;
		onlineSpeedraceBackInstanceID                     = onlineSpeedraceBackCollider.GetInstanceID();
		onlineSpeedraceBack.layer                         = 5;
		onlineSpeedraceBackRenderer.shadowCastingMode     = ShadowCastingMode.Off;
		onlineSpeedraceBackRenderer.receiveShadows        = false;
		onlineSpeedraceBackRenderer.useLightProbes        = false;
		onlineSpeedraceBackRenderer.reflectionProbeUsage  = ReflectionProbeUsage.Off;
		onlineSpeedraceBackMaterial                       = onlineSpeedraceBackRenderer.material;
		tempColor                                        = onlineSpeedraceBackMaterial.color;
		tempColor.a                                      = 0.0f;
		onlineSpeedraceBackMaterial.color                 = tempColor;
		onlineSpeedraceBack.SetActive(false);

		// Create retry online
		retryOnline           = new GameObject("RetryOnline");
		retryOnline.transform.parent        = cameraInterface.transform;
		retryOnline.transform.localScale    = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.003f, 0.003f, 1.0f);
		retryOnline.transform.localPosition = MultiresolutionUtility.CalculatePosition(9.0f, new Vector2(0.5f, 0.48f), cameraInterface.GetComponent<Camera>());
		retryOnline.layer      = 5;

		TextMesh retryTextMesh = retryOnline.AddComponent<TextMesh>();
		// UpperCenter anchor makes the retry label hang below its point while the status line,
		// anchored LowerCenter slightly higher, extends upwards, so the two stack without
		// overlapping.
		retryTextMesh.anchor   = TextAnchor.UpperCenter;
		retryTextMesh.color    = Color.white;
		retryTextMesh.font     = LocalizationManager.Instance.GetSelectedLanguageFont();
		// Text is set before the collider is added so the auto-fitted box covers the actual label.
		retryTextMesh.text     = LocalizationManager.Instance.GetText("OnlineLobbyTryAgain");

		BoxCollider buttonCollider        = retryOnline.AddComponent<BoxCollider>();
		// Enlarged by 25% after fitting, the same as the popup buttons.
		buttonCollider.size               = 1.25f * buttonCollider.size;
		buttonCollider.isTrigger          = true;

		Renderer renderer                 = retryOnline.GetComponent<Renderer>();
		// Only configured when the TextMesh has produced a renderer; the later lobby methods make
		// the same check.
		if (renderer != null)
		{
			// Retry keeps the font material's colour and is not set to alpha 0; FadeOutLobby saves
			// and restores that colour around its fade.
			renderer.material               = retryTextMesh.font.material;
			renderer.reflectionProbeUsage   = ReflectionProbeUsage.Off;
			renderer.shadowCastingMode      = ShadowCastingMode.Off;
			renderer.receiveShadows         = false;
			renderer.useLightProbes         = false;
		}
		// Stays hidden until ShowLobbyRetry activates it.
		retryOnline.SetActive(false);

		// Create online status
		onlineStatus           = new GameObject("OnlineStatus");
		onlineStatus.transform.parent        = cameraInterface.transform;
		onlineStatus.transform.localScale    = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00275f, 0.00275f, 1.0f);
		onlineStatus.transform.localPosition = MultiresolutionUtility.CalculatePosition(9.0f, new Vector2(0.5f, 0.5f), cameraInterface.GetComponent<Camera>());
		onlineStatus.layer      = 5;

		TextMesh statusMesh    = onlineStatus.AddComponent<TextMesh>();
		statusMesh.anchor      = TextAnchor.LowerCenter;
		statusMesh.color       = Color.white;
		// No text is set here; SetLobbyStatus supplies it.
		statusMesh.font        = LocalizationManager.Instance.GetSelectedLanguageFont();

		Renderer statusRenderer = onlineStatus.GetComponent<Renderer>();
		if (statusRenderer != null)
		{
			// The colour is read from the shared font material before assignment; the renderer's
			// own copy then gets the same RGB with alpha 0, so ShowLobby or FadeInLobby can fade
			// it up from invisible.
			Color materialColor            = retryTextMesh.font.material.color;
			statusRenderer.material        = retryTextMesh.font.material;
			statusRenderer.material.color  = new Color(materialColor.r, materialColor.g, materialColor.b, 0.0f);
			statusRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
			statusRenderer.shadowCastingMode    = ShadowCastingMode.Off;
			statusRenderer.receiveShadows       = false;
			statusRenderer.useLightProbes       = false;
		}
		onlineStatus.SetActive(false);
	}

	/// <summary>
	/// Returns the cached collider ID; it is 0 before CreateInterface because the field is never
	/// assigned earlier.
	/// </summary>
	public int GetLocalSpeedraceStartInstanceID()
	{
		return localSpeedraceStartInstanceID;
	}

	public int GetLocalSpeedraceBackInstanceID()
	{
		return localSpeedraceBackInstanceID;
	}

	public int GetOnlineSpeedraceQuickGameInstanceID()
	{
		return onlineSpeedraceQuickGameInstanceID;
	}

	public int GetOnlineSpeedraceInviteFriendInstanceID()
	{
		return onlineSpeedraceInviteFriendInstanceID;
	}

	public int GetOnlineSpeedraceAcceptInviteInstanceID()
	{
		return onlineSpeedraceAcceptInviteInstanceID;
	}

	public int GetOnlineSpeedraceBackInstanceID()
	{
		return onlineSpeedraceBackInstanceID;
	}

	/// <summary>
	/// Looked up on every call instead of cached; returns 0 when the retry object or its collider
	/// is missing, for example before CreateInterface.
	/// </summary>
	public int GetRetryOnlineInstanceID()
	{
		int instanceID = 0;

		if (retryOnline != null)
		{
			Collider collider = retryOnline.GetComponent<Collider>();
			if (collider != null)
			{
				instanceID = collider.GetInstanceID();
			}
		}

		return instanceID;
	}

	/// <summary>
	/// Snaps the hover highlight onto an online button without animation and activates it. Quick
	/// game is the default target, so any ID other than invite friend or accept invite, the back
	/// button's included, frames quick game. Scale x becomes the button's measured width plus
	/// HOVER_OFFSET_WIDTH, scale y its measured height and z is fixed at 1.
	/// </summary>
	public void ShowHoverInOnlineSpeedrace(int instanceID)
	{
		Transform tempTarget = onlineSpeedraceQuickGameTransform;
		float tempHeight = onlineSpeedraceQuickGameHeight;
		float tempWidth = onlineSpeedraceQuickGameWidth;

		if (instanceID == onlineSpeedraceInviteFriendInstanceID)
		{
			tempWidth = onlineSpeedraceInviteFriendWidth;
			tempHeight = onlineSpeedraceInviteFriendHeight;
			tempTarget = onlineSpeedraceInviteFriendTransform;
		}
		else if (instanceID == onlineSpeedraceAcceptInviteInstanceID)
		{
			tempWidth = onlineSpeedraceAcceptInviteWidth;
			tempHeight = onlineSpeedraceAcceptInviteHeight;
			tempTarget = onlineSpeedraceAcceptInviteTransform;
		}

		// Copying local values works because the hover and the buttons share the same parent.
		hoverCenterTransform.localPosition = tempTarget.localPosition;
		hoverCenterTransform.localRotation = tempTarget.localRotation;
		hoverCenterTransform.localScale = new Vector3(tempWidth + HOVER_OFFSET_WIDTH, tempHeight, 1.0f);
		hoverCenter.SetActive(true);
	}

	/// <summary>
	/// Slides the hover from its current pose to the online button with this collider ID. The
	/// starting pose is read from the hover transform when the coroutine begins, so calling
	/// ShowHoverInOnlineSpeedrace first gives it a sensible origin.
	/// </summary>
	public IEnumerator MoveHoverInOnlineSpeedrace(int instanceID)
	{
		tempHoverPosition = hoverCenterTransform.localPosition;
		tempHoverRotation = hoverCenterTransform.localRotation;
		tempHoverScale    = hoverCenterTransform.localScale;

		if (instanceID == onlineSpeedraceQuickGameInstanceID)
		{
			targetHoverPosition = onlineSpeedraceQuickGameTransform.localPosition;
			targetHoverRotation = onlineSpeedraceQuickGameTransform.localRotation;
			targetHoverWidth    = onlineSpeedraceQuickGameWidth;
			targetHoverHeight   = onlineSpeedraceQuickGameHeight;
		}
		else if (instanceID == onlineSpeedraceInviteFriendInstanceID)
		{
			targetHoverPosition = onlineSpeedraceInviteFriendTransform.localPosition;
			targetHoverRotation = onlineSpeedraceInviteFriendTransform.localRotation;
			targetHoverWidth    = onlineSpeedraceInviteFriendWidth;
			targetHoverHeight   = onlineSpeedraceInviteFriendHeight;
		}
		else if (instanceID == onlineSpeedraceAcceptInviteInstanceID)
		{
			targetHoverPosition = onlineSpeedraceAcceptInviteTransform.localPosition;
			targetHoverRotation = onlineSpeedraceAcceptInviteTransform.localRotation;
			targetHoverWidth    = onlineSpeedraceAcceptInviteWidth;
			targetHoverHeight   = onlineSpeedraceAcceptInviteHeight;
		}

		// Same padding as ShowHoverInOnlineSpeedrace, so a snapped and a slid hover end at the
		// same width.
		targetHoverWidth += HOVER_OFFSET_WIDTH;

		float time = 0.0f;
		// time runs from 0 to 1 at 20 per second of frame time, roughly 0.05 s; at 60 fps each
		// step adds about 0.33, giving three or four updates before the final snap.
		while (time < 1.0f)
		{
			// Each axis is eased separately with Mathfx.EaseOutCubic between the captured start
			// and the target.
			hoverCenterTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, time), Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, time), Mathfx.EaseOutCubic(tempHoverPosition.z, targetHoverPosition.z, time));
			hoverCenterTransform.localRotation = Quaternion.Slerp(tempHoverRotation, targetHoverRotation, time);
			// Only the width eases; height jumps to the target on the first step, and z keeps
			// whatever the hover already had.
			hoverCenterTransform.localScale    = new Vector3(Mathfx.EaseOutBack(tempHoverScale.x, targetHoverWidth, time), targetHoverHeight, hoverCenterTransform.localScale.z);

			// Waits at least 0.01 s but then advances by the resuming frame's Time.deltaTime, not
			// by the time actually waited, so the pace follows frame time.
			yield return new WaitForSeconds(0.01f);
			time += Time.deltaTime * 20.0f;
		}

		// The loop exits before time reaches exactly 1, so the final pose is written directly.
		hoverCenterTransform.localPosition = targetHoverPosition;
		hoverCenterTransform.localRotation = targetHoverRotation;
		hoverCenterTransform.localScale    = new Vector3(targetHoverWidth, targetHoverHeight, hoverCenterTransform.localScale.z);
	}

	/// <summary>
	/// This fades in the help line, its shadow and its backing together. Pass isInTitle while the title
	/// highlight is still moving, so the text appears after it settles.
	/// </summary>
	public IEnumerator ShowGameModeInfo(bool isInTitle)
	{
		if (isInTitle)
		{
			// Wait until hover finish placing
			yield return new WaitForSeconds(0.6f);
		}

		// All three pieces are activated before the loop, the backing included whatever the
		// current index, so the alpha ramp is visible.
		gameModeInfo.SetActive(true);
		gameModeInfoOutline.SetActive(true);
		blackDockGameModeInfo.SetActive(true);

		float time = 0.0f;
		// time runs from 0 to 1 at 2.5 per second of frame time, about 0.4 s; each step writes the
		// same Mathfx.Linear alpha to the text, its shadow and the backing.
		while (time < 1.0f)
		{
			tempColor        = gameModeInfoMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			gameModeInfoMaterial.color = tempColor;

			tempColor        = gameModeInfoOutlineMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			gameModeInfoOutlineMaterial.color = tempColor;

			tempColor        = blackDockGameModeInfoMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			blackDockGameModeInfoMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
			time += Time.deltaTime * 2.5f;
		}

		// The last in-loop alpha is below 1, so full opacity is written explicitly after the loop.
		tempColor        = gameModeInfoMaterial.color;
		tempColor.a      = 1.0f;
		gameModeInfoMaterial.color = tempColor;

		tempColor        = gameModeInfoOutlineMaterial.color;
		tempColor.a      = 1.0f;
		gameModeInfoOutlineMaterial.color = tempColor;

		tempColor        = blackDockGameModeInfoMaterial.color;
		tempColor.a      = 1.0f;
		blackDockGameModeInfoMaterial.color = tempColor;
	}

	/// <summary>
	/// Fades the help text, its shadow and the backing out together over about 0.4 s and then
	/// deactivates them. The ramp always starts from 1, whatever alpha they currently have.
	/// </summary>
	public IEnumerator HideGameModeInfo()
	{
		float time = 0.0f;
		while (time < 1.0f)
		{
			tempColor        = gameModeInfoMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			gameModeInfoMaterial.color = tempColor;

			tempColor        = gameModeInfoOutlineMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			gameModeInfoOutlineMaterial.color = tempColor;

			tempColor        = blackDockGameModeInfoMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			blackDockGameModeInfoMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
			time += Time.deltaTime * 2.5f;
		}

		// Alpha is forced to exactly 0 before deactivation so the next ShowGameModeInfo starts
		// from invisible.
		tempColor        = gameModeInfoMaterial.color;
		tempColor.a      = 0.0f;
		gameModeInfoMaterial.color = tempColor;

		tempColor        = gameModeInfoOutlineMaterial.color;
		tempColor.a      = 0.0f;
		gameModeInfoOutlineMaterial.color = tempColor;
		
		tempColor        = blackDockGameModeInfoMaterial.color;
		tempColor.a      = 0.0f;
		blackDockGameModeInfoMaterial.color = tempColor;

		gameModeInfo.SetActive(false);
		gameModeInfoOutline.SetActive(false);
		blackDockGameModeInfo.SetActive(false);
	}

	/// <summary>
	/// Swaps the help text at once, with no fade. The index must be 0 to 3 to fit
	/// gameModeInfoString, otherwise the array access throws IndexOutOfRangeException; the
	/// parameter shares the field's name, hence this. on the assignment.
	/// </summary>
	public void ChangeGameModeInfo(int gameModeInfoIndex)
	{
		this.gameModeInfoIndex             = gameModeInfoIndex;
		gameModeInfoTextMesh.text          = gameModeInfoString[gameModeInfoIndex];
		// The shadow copy takes the new string too so the two texts never differ.
		gameModeInfoOutlineTextMesh.text   = gameModeInfoTextMesh.text;

		// Index 0 is the empty string, so the backing is hidden with it; any other index shows the
		// backing, even if the text pieces are currently inactive.
		if (gameModeInfoIndex == 0)
		{
			blackDockGameModeInfo.SetActive(false);
		}
		else
		{
			blackDockGameModeInfo.SetActive(true);
		}
	}

	/// <summary>
	/// Deactivates the hover instantly; its last position and scale remain and are overwritten by
	/// the next ShowHoverInOnlineSpeedrace.
	/// </summary>
	public void HideHoverCenter()
	{
		hoverCenter.SetActive(false);
	}

	/// <summary>
	/// Marks a popup as created immediately, before the fade finishes, then activates the local
	/// title, description, start and back and fades all four from 0 to 1 over about 0.4 s with the
	/// same stepping as the other fades.
	/// </summary>
	public IEnumerator ShowLocalSpeedracePopup()
	{
		isPopupCreated = true;

		// Show title popup of local speedrace
		localSpeedraceTitle.SetActive(true);
		localSpeedraceDescription.SetActive(true);
		localSpeedraceStart.SetActive(true);
		localSpeedraceBack.SetActive(true);

		float time = 0.0f;
		while (time < 1.0f)
		{
			tempColor        = localSpeedraceTitleMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			localSpeedraceTitleMaterial.color = tempColor;

			tempColor        = localSpeedraceDescriptionMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			localSpeedraceDescriptionMaterial.color = tempColor;

			tempColor        = localSpeedraceStartMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			localSpeedraceStartMaterial.color = tempColor;

			tempColor        = localSpeedraceBackMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			localSpeedraceBackMaterial.color = tempColor;
						
			yield return new WaitForSeconds(0.01f);
			time += Time.deltaTime * 2.5f;
		}

		// Ensure alpha is correct at the end
		tempColor       = localSpeedraceTitleMaterial.color;
		tempColor.a     = 1.0f;
		localSpeedraceTitleMaterial.color = tempColor;

		tempColor        = localSpeedraceDescriptionMaterial.color;
		tempColor.a      = 1.0f;
		localSpeedraceDescriptionMaterial.color = tempColor;

		tempColor        = localSpeedraceStartMaterial.color;
		tempColor.a      = 1.0f;
		localSpeedraceStartMaterial.color = tempColor;

		tempColor        = localSpeedraceBackMaterial.color;
		tempColor.a      = 1.0f;
		localSpeedraceBackMaterial.color = tempColor;
	}

	/// <summary>
	/// Fades the four local pieces from 1 to 0 over about 0.4 s, deactivates them, and only then
	/// clears isPopupCreated, so IsPopupCreated stays true for the whole fade-out.
	/// </summary>
	public IEnumerator HideLocalSpeedracePopup()
	{
		float time = 0.0f;
		while (time < 1.0f)
		{
			tempColor        = localSpeedraceTitleMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			localSpeedraceTitleMaterial.color = tempColor;

			tempColor        = localSpeedraceDescriptionMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			localSpeedraceDescriptionMaterial.color = tempColor;

			tempColor        = localSpeedraceStartMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			localSpeedraceStartMaterial.color = tempColor;

			tempColor        = localSpeedraceBackMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			localSpeedraceBackMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
			time += Time.deltaTime * 2.5f;
		}

		tempColor        = localSpeedraceTitleMaterial.color;
		tempColor.a      = 0.0f;
		localSpeedraceTitleMaterial.color = tempColor;

		tempColor        = localSpeedraceDescriptionMaterial.color;
		tempColor.a      = 0.0f;
		localSpeedraceDescriptionMaterial.color = tempColor;

		tempColor        = localSpeedraceStartMaterial.color;
		tempColor.a      = 0.0f;
		localSpeedraceStartMaterial.color = tempColor;

		tempColor        = localSpeedraceBackMaterial.color;
		tempColor.a      = 0.0f;
		localSpeedraceBackMaterial.color = tempColor;

		// Deactivated after alpha reaches 0 so the next ShowLocalSpeedracePopup starts from
		// invisible.
		localSpeedraceTitle.SetActive(false);
		localSpeedraceDescription.SetActive(false);
		localSpeedraceStart.SetActive(false);
		localSpeedraceBack.SetActive(false);

		isPopupCreated = false;
	}

	/// <summary>
	/// Shows the online panel. With onlyMenu the back button is neither activated nor faded and
	/// isPopupCreated is left unchanged; showAccept decides whether the accept invite button is
	/// activated.
	/// </summary>
	public IEnumerator ShowOnlineSpeedracePopup(bool showAccept, bool onlyMenu)
	{
		if (!onlyMenu)
		{
			isPopupCreated = true;
		}

		// Show title popup of online speedrace
		onlineSpeedraceTitle.SetActive(true);
		onlineSpeedraceDescription.SetActive(true);
		onlineSpeedraceQuickGame.SetActive(true);
		onlineSpeedraceInviteFriend.SetActive(true);
		if (showAccept)
		{
			onlineSpeedraceAcceptInvite.SetActive(true);
		}
		if (!onlyMenu)
		{
			onlineSpeedraceBack.SetActive(true);
		}
		
		float time = 0.0f;
		while (time < 1.0f)
		{
			tempColor        = onlineSpeedraceTitleMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			onlineSpeedraceTitleMaterial.color = tempColor;

			tempColor        = onlineSpeedraceDescriptionMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			onlineSpeedraceDescriptionMaterial.color = tempColor;

			tempColor        = onlineSpeedraceQuickGameMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			onlineSpeedraceQuickGameMaterial.color = tempColor;

			tempColor        = onlineSpeedraceInviteFriendMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			onlineSpeedraceInviteFriendMaterial.color = tempColor;

			// Accept invite's alpha rises even when showAccept left it inactive, so a later
			// ShowAccept makes it appear at full opacity.
			tempColor        = onlineSpeedraceAcceptInviteMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			onlineSpeedraceAcceptInviteMaterial.color = tempColor;

			// The back alpha is computed on every step but written only when the back button is
			// part of this popup; with onlyMenu its material keeps whatever alpha it already had.
			tempColor        = onlineSpeedraceBackMaterial.color;
			tempColor.a      = Mathfx.Linear(0.0f, 1.0f, time);
			if (!onlyMenu)
			{
				onlineSpeedraceBackMaterial.color = tempColor;
			}

			yield return new WaitForSeconds(0.01f);
			time += Time.deltaTime * 2.5f;
		}

		// The loop stops below 1, so each material, accept invite included, gets exactly full
		// alpha here.
		tempColor        = onlineSpeedraceTitleMaterial.color;
		tempColor.a      = 1.0f;
		onlineSpeedraceTitleMaterial.color = tempColor;

		tempColor        = onlineSpeedraceDescriptionMaterial.color;
		tempColor.a      = 1.0f;
		onlineSpeedraceDescriptionMaterial.color = tempColor;

		tempColor        = onlineSpeedraceQuickGameMaterial.color;
		tempColor.a      = 1.0f;
		onlineSpeedraceQuickGameMaterial.color = tempColor;

		tempColor        = onlineSpeedraceInviteFriendMaterial.color;
		tempColor.a      = 1.0f;
		onlineSpeedraceInviteFriendMaterial.color = tempColor;
		
		tempColor        = onlineSpeedraceAcceptInviteMaterial.color;
		tempColor.a      = 1.0f;
		onlineSpeedraceAcceptInviteMaterial.color = tempColor;

		tempColor        = onlineSpeedraceBackMaterial.color;
		tempColor.a      = 1.0f;
		if (!onlyMenu)
		{
			onlineSpeedraceBackMaterial.color = tempColor;
		}
	}

	/// <summary>
	/// Fades the online panel out over about 0.4 s. Accept invite is faded and deactivated whether
	/// or not it was shown, while the back button is left untouched when onlyMenu is true.
	/// </summary>
	public IEnumerator HideOnlineSpeedracePopup(bool onlyMenu)
	{
		float time = 0.0f;
		while (time < 1.0f)
		{
			tempColor        = onlineSpeedraceTitleMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			onlineSpeedraceTitleMaterial.color = tempColor;

			tempColor        = onlineSpeedraceDescriptionMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			onlineSpeedraceDescriptionMaterial.color = tempColor;

			tempColor        = onlineSpeedraceQuickGameMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			onlineSpeedraceQuickGameMaterial.color = tempColor;

			tempColor        = onlineSpeedraceInviteFriendMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			onlineSpeedraceInviteFriendMaterial.color = tempColor;

			tempColor        = onlineSpeedraceAcceptInviteMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			onlineSpeedraceAcceptInviteMaterial.color = tempColor;
			
			tempColor        = onlineSpeedraceBackMaterial.color;
			tempColor.a      = Mathfx.Linear(1.0f, 0.0f, time);
			if (!onlyMenu)
			{
				onlineSpeedraceBackMaterial.color = tempColor;
			}

			yield return new WaitForSeconds(0.01f);
			time += Time.deltaTime * 2.5f;
		}

		tempColor        = onlineSpeedraceTitleMaterial.color;
		tempColor.a      = 0.0f;
		onlineSpeedraceTitleMaterial.color = tempColor;

		tempColor        = onlineSpeedraceDescriptionMaterial.color;
		tempColor.a      = 0.0f;
		onlineSpeedraceDescriptionMaterial.color = tempColor;

		tempColor        = onlineSpeedraceQuickGameMaterial.color;
		tempColor.a      = 0.0f;
		onlineSpeedraceQuickGameMaterial.color = tempColor;

		tempColor        = onlineSpeedraceInviteFriendMaterial.color;
		tempColor.a      = 0.0f;
		onlineSpeedraceInviteFriendMaterial.color = tempColor;

		tempColor        = onlineSpeedraceAcceptInviteMaterial.color;
		tempColor.a      = 0.0f;
		onlineSpeedraceAcceptInviteMaterial.color = tempColor;
		
		tempColor        = onlineSpeedraceBackMaterial.color;
		tempColor.a      = 0.0f;
		if (!onlyMenu)
		{
			onlineSpeedraceBackMaterial.color = tempColor;
		}

		// Deactivated only after the alphas are 0, matching the state CreateInterface leaves them
		// in.
		onlineSpeedraceTitle.SetActive(false);
		onlineSpeedraceDescription.SetActive(false);
		onlineSpeedraceQuickGame.SetActive(false);
		onlineSpeedraceInviteFriend.SetActive(false);
		onlineSpeedraceAcceptInvite.SetActive(false);
		if (!onlyMenu)
		{
			onlineSpeedraceBack.SetActive(false);
		}

		// Cleared under the same condition that set it in ShowOnlineSpeedracePopup.
		if (!onlyMenu)
		{
			isPopupCreated = false;
		}
	}

	/// <summary>
	/// Shows the lobby status line with the online back button and marks a popup as created. Unlike
	/// the 0-to-1 fades, time here is real seconds clamped to STEP_DURATION and alpha is time /
	/// STEP_DURATION; after 0.1 s alpha is 0.25, and the last step writes exactly 1, so no closing
	/// assignment is needed.
	/// </summary>
	public IEnumerator ShowLobby()
	{
		isPopupCreated = true;

		onlineStatus.SetActive(true);
		onlineSpeedraceBack.SetActive(true);

		Material backMaterial = null;
		Material statusMaterial = null;

		// Fetched through the renderer each time; for the back button this returns the same
		// instance already cached as onlineSpeedraceBackMaterial.
		Renderer backRenderer = onlineSpeedraceBack.GetComponent<Renderer>();
		if (backRenderer != null)
		{
			backMaterial = backRenderer.material;
		}

		Renderer statusRenderer = onlineStatus.GetComponent<Renderer>();
		if (statusRenderer != null)
		{
			statusMaterial = statusRenderer.material;
		}

		float time = 0.0f;
		while (time < STEP_DURATION)
		{
			time += Time.deltaTime;
			// Clamping makes the final step's alpha exactly 1 and ends the loop on that step.
			if (time > STEP_DURATION)
			{
				time = STEP_DURATION;
			}

			if (statusMaterial != null)
			{
				Color oldColor = statusMaterial.color;
				Color newColor = new Color(oldColor.r, oldColor.g, oldColor.b, time / STEP_DURATION);
				statusMaterial.color = newColor;
			}
			
			if (backMaterial != null)
			{
				Color oldColor = backMaterial.color;
				Color newColor = new Color(oldColor.r, oldColor.g, oldColor.b, time / STEP_DURATION);
				backMaterial.color = newColor;
			}

			// Same 0.01 s wait as the other fades, but here time was advanced by Time.deltaTime
			// before the wait rather than after.
			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// Fades only the status line back in over STEP_DURATION; unlike ShowLobby it does not touch
	/// the back button or isPopupCreated.
	/// </summary>
	public IEnumerator FadeInLobby()
	{
		onlineStatus.SetActive(true);

		Material statusMaterial = null;

		Renderer statusRenderer = onlineStatus.GetComponent<Renderer>();
		if (statusRenderer != null)
		{
			statusMaterial = statusRenderer.material;
		}

		float time = 0.0f;
		while (time < STEP_DURATION)
		{
			time += Time.deltaTime;
			if (time > STEP_DURATION)
			{
				time = STEP_DURATION;
			}

			if (statusMaterial != null)
			{
				Color oldColor = statusMaterial.color;
				Color newColor = new Color(oldColor.r, oldColor.g, oldColor.b, time / STEP_DURATION);
				statusMaterial.color = newColor;
			}

			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// Fades the status line, and the retry label while it is shown, from 1 to 0 over
	/// STEP_DURATION, then deactivates retry and status. The back button is also deactivated unless
	/// onlyStatus is true; isPopupCreated is not changed.
	/// </summary>
	public IEnumerator FadeOutLobby(bool onlyStatus)
	{
		Material backMaterial = null;
		Material retryMaterial = null;
		Material statusMaterial = null;

		Renderer backRenderer = onlineSpeedraceBack.GetComponent<Renderer>();
		if (backRenderer != null)
		{
			backMaterial = backRenderer.material;
		}

		Renderer retryRenderer = retryOnline.GetComponent<Renderer>();
		if (retryRenderer != null)
		{
			retryMaterial = retryRenderer.material;
		}

		Renderer statusRenderer = onlineStatus.GetComponent<Renderer>();
		if (statusRenderer != null)
		{
			statusMaterial = statusRenderer.material;
		}

		// Retry's colour before fading, or white if it has no material; it is restored after the
		// fade because ShowLobbyRetry only activates the label and would otherwise show it at
		// alpha 0.
		Color originalRetry = Color.white;
		if (retryMaterial != null)
		{
			originalRetry = retryMaterial.color;
		}

		float time = 0.0f;
		while (time < STEP_DURATION)
		{
			time += Time.deltaTime;
			if (time > STEP_DURATION)
			{
				time = STEP_DURATION;
			}

			// Retry is only faded while active; an inactive retry keeps its colour as it is.
			if (retryMaterial != null && retryOnline.activeSelf)
			{
				Color oldColor = retryMaterial.color;
				Color newColor = new Color(oldColor.r, oldColor.g, oldColor.b, 1 - (time / STEP_DURATION));
				retryMaterial.color = newColor;
			}
			
			if (statusMaterial != null)
			{
				Color oldColor = statusMaterial.color;
				Color newColor = new Color(oldColor.r, oldColor.g, oldColor.b, 1 - (time / STEP_DURATION));
				statusMaterial.color = newColor;
			}
			
			if (backMaterial != null)
			{
				Color oldColor = backMaterial.color;
				Color newColor = new Color(oldColor.r, oldColor.g, oldColor.b, 1 - (time / STEP_DURATION));
				if (!backMaterial)
				{
					backMaterial.color = newColor;
				}
			}

			yield return new WaitForSeconds(0.01f);
		}

		// Restored under the same condition the fade used, so an untouched retry is not rewritten.
		if (retryOnline.activeSelf && retryMaterial != null)
		{
			retryMaterial.color = originalRetry;
		}

		// Retry and status are always hidden at the end, even when onlyStatus keeps the back
		// button.
		retryOnline.SetActive(false);
		onlineStatus.SetActive(false);
		if (!onlyStatus)
		{
			onlineSpeedraceBack.SetActive(false);
		}
	}

	/// <summary>
	/// Replaces the status text immediately and also works while the line is hidden, so text can be
	/// set before a fade-in; nothing happens if the TextMesh is missing.
	/// </summary>
	public void SetLobbyStatus(string status)
	{
		TextMesh statusTextMesh = onlineStatus.GetComponent<TextMesh>();
		if (statusTextMesh != null)
		{
			statusTextMesh.text = status;
		}
	}

	/// <summary>
	/// Activates accept invite with no fade; it appears at whatever alpha its material holds, which
	/// is 1 after a completed online show and 0 after a completed hide.
	/// </summary>
	public void ShowAccept()
    {
        onlineSpeedraceAcceptInvite.SetActive(true);
    }

    public void HideAccept()
    {
        onlineSpeedraceAcceptInvite.SetActive(false);
    }

    /// <summary>
    /// Activates the retry label with no fade; its colour is whatever FadeOutLobby last restored or
    /// the font colour from creation.
    /// </summary>
    public void ShowLobbyRetry()
    {
        retryOnline.SetActive(true);
    }

    public void HideLobbyRetry()
    {
        retryOnline.SetActive(false);
    }

    /// <summary>
    /// activeSelf reports the retry object's own flag, not whether the camera interface above it is
    /// active.
    /// </summary>
    public bool IsLobbyRetryShown()
    {
        return retryOnline.activeSelf;
    }

    public bool IsPopupCreated()
    {
        return isPopupCreated;
    }

    /// <summary>
    /// Plays a press on the local start button when isStart is true, otherwise on the local back
    /// button: it shrinks to the pressed scale, grows back, then snaps to rest. Each half runs time
    /// from 0 to 1 at 12.5 per second of frame time, about 0.08 s, so the whole twitch takes about
    /// 0.16 s.
    /// </summary>
    public IEnumerator TwitchLocalSpeedraceSelect(bool isStart)
	{
		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			if (isStart)
			{
				// Multiplying Vector3.one by the eased scalar keeps x, y and z equal, all starting
				// from the shared rest scale.
				localSpeedraceStartTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(titlePopupButtonScale, titlePopupButtonPressedScale, time);
			}
			else
			{
				localSpeedraceBackTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(titlePopupButtonScale, titlePopupButtonPressedScale, time);
			}

			yield return new WaitForSeconds(0.01f);
		}

		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			if (isStart)
			{
				// The return half uses Mathfx.EaseInQuad from the pressed scale back to rest.
				localSpeedraceStartTransform.localScale = Vector3.one * Mathfx.EaseInQuad(titlePopupButtonPressedScale, titlePopupButtonScale, time);
			}
			else
			{
				localSpeedraceBackTransform.localScale = Vector3.one * Mathfx.EaseInQuad(titlePopupButtonPressedScale, titlePopupButtonScale, time);
			}

			yield return new WaitForSeconds(0.01f);
		}

		// The second loop ends before time reaches 1, so the exact rest scale is written here.
		if (isStart)
		{
			localSpeedraceStartTransform.localScale = Vector3.one * titlePopupButtonScale;
		}
		else
		{
			localSpeedraceBackTransform.localScale = Vector3.one * titlePopupButtonScale;
		}
	}

	/// <summary>
	/// Same two-half press on the quick game button, ending at the shared rest scale.
	/// </summary>
	public IEnumerator TwitchOnlineSpeedraceQuickGame()
	{
		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			onlineSpeedraceQuickGameTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(titlePopupButtonScale, titlePopupButtonPressedScale, time);
			yield return new WaitForSeconds(0.01f);
		}

		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			onlineSpeedraceQuickGameTransform.localScale = Vector3.one * Mathfx.EaseInQuad(titlePopupButtonPressedScale, titlePopupButtonScale, time);
			yield return new WaitForSeconds(0.01f);
		}

		onlineSpeedraceQuickGameTransform.localScale = Vector3.one * titlePopupButtonScale;
	}

	/// <summary>
	/// Same press on the invite friend button, shrinking to titlePopupButtonPressedScale and
	/// returning to titlePopupButtonScale.
	/// </summary>
	public IEnumerator TwitchOnlineSpeedraceInviteFriend()
	{
		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			onlineSpeedraceInviteFriendTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(titlePopupButtonScale, titlePopupButtonPressedScale, time);
			yield return new WaitForSeconds(0.01f);
		}

		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			onlineSpeedraceInviteFriendTransform.localScale = Vector3.one * Mathfx.EaseInQuad(titlePopupButtonPressedScale, titlePopupButtonScale, time);
			yield return new WaitForSeconds(0.01f);
		}

		onlineSpeedraceInviteFriendTransform.localScale = Vector3.one * titlePopupButtonScale;
	}

	/// <summary>
	/// Same press on the accept invite button; it runs even while the button is inactive, changing
	/// only its scale.
	/// </summary>
	public IEnumerator TwitchOnlineSpeedraceAcceptInvite()
	{
		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			onlineSpeedraceAcceptInviteTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(titlePopupButtonScale, titlePopupButtonPressedScale, time);
			yield return new WaitForSeconds(0.01f);
		}

		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			onlineSpeedraceAcceptInviteTransform.localScale = Vector3.one * Mathfx.EaseInQuad(titlePopupButtonPressedScale, titlePopupButtonScale, time);
			yield return new WaitForSeconds(0.01f);
		}

		onlineSpeedraceAcceptInviteTransform.localScale = Vector3.one * titlePopupButtonScale;
	}

	/// <summary>
	/// Same press on the online back button, which ShowLobby also shows, so the twitch applies in
	/// the lobby as well as on the panel.
	/// </summary>
	public IEnumerator TwitchOnlineSpeedraceBack()
	{
		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			onlineSpeedraceBackTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(titlePopupButtonScale, titlePopupButtonPressedScale, time);
			yield return new WaitForSeconds(0.01f);
		}

		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			onlineSpeedraceBackTransform.localScale = Vector3.one * Mathfx.EaseInQuad(titlePopupButtonPressedScale, titlePopupButtonScale, time);
			yield return new WaitForSeconds(0.01f);
		}

		onlineSpeedraceBackTransform.localScale = Vector3.one * titlePopupButtonScale;
	}

	/// <summary>
	/// Same press on the retry label; it sits under the camera interface rather than the popup root
	/// but was created with the same scale arguments, so the shared rest scale fits it.
	/// </summary>
	public IEnumerator TwitchRetryOnline()
	{
		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			retryOnline.transform.localScale = Vector3.one * Mathfx.EaseOutCubic(titlePopupButtonScale, titlePopupButtonPressedScale, time);
			yield return new WaitForSeconds(0.01f);
		}

		for (float time = 0.0f; time < 1.0f; time += Time.deltaTime * 12.5f)
		{
			retryOnline.transform.localScale = Vector3.one * Mathfx.EaseInQuad(titlePopupButtonPressedScale, titlePopupButtonScale, time);
			yield return new WaitForSeconds(0.01f);
		}

		retryOnline.transform.localScale = Vector3.one * titlePopupButtonScale;
	}
}
