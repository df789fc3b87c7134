/*
 * Runs the main menu scene. Awake sets up the main camera and the overlay camera, builds the hero
 * expression, the menu and popup interfaces, the music and a Matchmaking component, and copies the
 * current graphics and control settings into editable temp fields. Start then launches one of two
 * coroutines, depending on whether the multiplayer manager reports a launch invitation. Each
 * frame, Update keeps the menu music loop going and keeps the invitation banner in step with
 * whether an invitation exists. While input is enabled, it sends the cancel button or Escape to a
 * back-out coroutine chosen by the isIn* screen flags and the popup-created flags.
 */
using UnityEngine;

public partial class MenuActionTrigger : MonoBehaviour 
{
	/// <summary>
	/// Passed to MultiresolutionUtility.CalculateFieldOfView in SceneSetup to get the main camera's
	/// field of view.
	/// </summary>
	private const float CAMERA_MAX_FIELD_OF_VIEW = 36.0F;
	private const float CAMERA_CROSS_FADE_TIME = 0.3F;
	
	private const float HERO_REST_DURATION = 2.0F;
	private const float HERO_WAKE_DURATION = 2.6F;
	
	private const float TITLE_SELECTION_DURATION = 1.5F;
	private const float TITLE_HELP_DURATION = 1.5F;
	private const float TITLE_OPTIONS_DURATION = 1.35F;
	private const float TITLE_GALLERY_DURATION = 0.7F;
	private const float TITLE_CREDITS_DURATION = 0.95F;
	
	private const float HOLD_START_TITLE_DURATION = 1.75F;
	
	private const float HOLD_TO_TITLE_DURATION = 0.3F;
	
	private Animation cameraAnimation;
	private Animation heroAnimation;
	
	private Camera cameraInterface;
	
	private Matchmaking matchmaking;
	
	private HeroExpression heroExpression;
	private MenuInterface menuInterface;
	private TitlePopupInterface titlePopupInterface;
	private OptionsPopupInterface optionsPopupInterface;
	private OtherPopupInterface otherPopupInterface;
	private MenuMusic menuMusic;
	
	private Ray touchRay;
	private RaycastHit touchHit;
	
	/// <summary>
	/// When cancel is pressed with a title popup open, Update tests these flags in order, local
	/// before online, so only the first true one is acted on.
	/// </summary>
	private bool isLocalSpeedracePopupCreated;
	private bool isOnlineSpeedracePopupCreated;
	
	/// <summary>
	/// Update tests these in declaration order, music through language, and closes only the first
	/// popup whose flag is true.
	/// </summary>
	private bool isMusicPopupCreated;
	private bool isSoundPopupCreated;
	private bool isDifficultyPopupCreated;
	private bool isGraphicsPopupCreated;
	private bool isControlsPopupCreated;
	private bool isLanguagePopupCreated;
	
	/// <summary>
	/// Editable copies of the GraphicsState values, taken once in Awake.
	/// </summary>
	private int currentResolutionIndexTemp;
	private bool isFullScreenTemp;
	private bool isBloomOnTemp;
	private bool isCreaseShadingOnTemp;
	private ShadowResolution shadowResolutionTemp;
	private bool isAmbientOcclusionOnTemp;
	
	/// <summary>
	/// Each array has three slots, filled element by element in Awake from ControlsState, so these
	/// are separate arrays and not ControlsState's own.
	/// </summary>
	public KeyCode[] moveUpKeyCodeTemp;
	public KeyCode[] moveRightKeyCodeTemp;
	public KeyCode[] moveDownKeyCodeTemp;
	public KeyCode[] moveLeftKeyCodeTemp;
	public KeyCode[] plantsportationKeyCodeTemp;
	public KeyCode[] plantsportationCancelKeyCodeTemp;
	public KeyCode[] plantsportationUndoKeyCodeTemp;
	
	/// <summary>
	/// Awake never sets this, so input and cancel handling in Update stay off until it becomes
	/// true.
	/// </summary>
	private bool isEnableInput;
	private bool isGetNewKeyCode;
	
	private bool isHeroAnimationPlaying;
	private bool isHeroWake;
	
	private bool isEnteringStage;
	
	private bool isFirstSwipe;
	
	private bool isInTitle;
	
	private bool isInSelection;
	
	private bool isInHelp;
	
	private bool isInLobby;
	
	private bool isInOptions;
	
	private bool isInGallery;
	
	private bool isInCredits;
	
	private bool isInvited;
	
	private float currentHeroWakeTime;
	
	private int currentHoverInstanceID;
	
	/// <summary>
	/// Sets the language before any interface is created. Orthographic size is half the screen
	/// height, so one unit maps to one pixel: a screen 1080 high gives size 540, which spans 1080
	/// units. The "Hero" tag must exist, or GetComponent on the null result throws.
	/// </summary>
	public void Awake()
	{
		SceneSetup();
		Cursor.visible = true;
		
		LocalizationManager.Instance.SetLanguage(PlayerState.Instance.language);
		
		StageSetting.Instance.ReadStageSettingConfig();
		GallerySetting.Instance.ReadGallerySettingConfig();
		
		cameraAnimation = Camera.main.GetComponent<Animation>();
		cameraInterface = ((GameObject) Instantiate(Resources.Load("Camera/CameraInterface"))).GetComponent<Camera>();
		cameraInterface.name = "CameraInterface";
		cameraInterface.orthographicSize = Screen.height * 0.5F;
		
		GameObject heroParent = GameObject.FindGameObjectWithTag("Hero");
		heroAnimation = heroParent.GetComponent<Animation>();
		heroExpression = new HeroExpression();
		heroExpression.CreateExpression(heroParent.transform);
		menuInterface = new MenuInterface();
		menuInterface.CreateInterface();
		titlePopupInterface = new TitlePopupInterface();
		titlePopupInterface.CreateInterface();
		optionsPopupInterface = new OptionsPopupInterface();
		optionsPopupInterface.CreateInterface();
		otherPopupInterface = new OtherPopupInterface();
		otherPopupInterface.CreateInterface();
		
		menuMusic = new MenuMusic();
		menuMusic.CreateMusic();
	
		matchmaking = gameObject.AddComponent<Matchmaking>();
		
		currentResolutionIndexTemp = GraphicsState.Instance.currentResolutionIndex;
		isFullScreenTemp = GraphicsState.Instance.isFullScreen;
		isBloomOnTemp = GraphicsState.Instance.isBloomOn;
		isCreaseShadingOnTemp = GraphicsState.Instance.isCreaseShadingOn;
		shadowResolutionTemp = GraphicsState.Instance.shadowResolution;
		isAmbientOcclusionOnTemp = GraphicsState.Instance.isAmbientOcclusionOn;
		
		moveUpKeyCodeTemp = new KeyCode[3];
		moveRightKeyCodeTemp = new KeyCode[3];
		moveDownKeyCodeTemp = new KeyCode[3];
		moveLeftKeyCodeTemp = new KeyCode[3];
		plantsportationKeyCodeTemp = new KeyCode[3];
		plantsportationCancelKeyCodeTemp = new KeyCode[3];
		plantsportationUndoKeyCodeTemp = new KeyCode[3];
		// The bound 2 matches the three-slot arrays created just above.
		for (int i = 0; i <= 2; i++)
		{
			moveUpKeyCodeTemp[i] = ControlsState.Instance.moveUpKeyCode[i];
			moveRightKeyCodeTemp[i] = ControlsState.Instance.moveRightKeyCode[i];
			moveDownKeyCodeTemp[i] = ControlsState.Instance.moveDownKeyCode[i];
			moveLeftKeyCodeTemp[i] = ControlsState.Instance.moveLeftKeyCode[i];
			plantsportationKeyCodeTemp[i] = ControlsState.Instance.plantsportationKeyCode[i];
			plantsportationCancelKeyCodeTemp[i] = ControlsState.Instance.plantsportationCancelKeyCode[i];
			plantsportationUndoKeyCodeTemp[i] = ControlsState.Instance.plantsportationUndoKeyCode[i];
		}
		
		// The cancel branch in Update checks isInTitle first, so the menu starts by treating
		// cancel as a title-screen action.
		isInTitle = true;
		isFirstSwipe = true;
	}
	
	private void SceneSetup()
	{
		Camera.main.renderingPath = RenderingPath.DeferredShading;
		
		GraphicsEffectManager.Instance.SetEffect(Camera.main);
		
		// Setting the shadow distance to the far clip plane lets shadows reach as far as the
		// camera renders.
		QualitySettings.shadowDistance = Camera.main.farClipPlane;
		
		Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW, Camera.main);
	}

	/// <summary>
	/// With a launch invitation the menu starts StartOnlineVersus instead of StartTitle.
	/// </summary>
	public void Start() 
	{
		if (MultiplayerManager.Instance.GetLaunchInvitation() != null)
		{
			StartCoroutine(StartOnlineVersus());
		}
		else
		{
			StartCoroutine(StartTitle());
		}
	}
	
	public void OnApplicationPause(bool isPause) 
	{
	}
	
	public void Update() 
	{
		if (!menuMusic.IsHandleLoopDone())
		{
			menuMusic.TriggerLoop();
		}
	
		// Acts only when the banner's shown state differs from whether an invitation exists, so
		// Show and Hide run once per change rather than every frame. The accept button is shown
		// only while the online speedrace popup is open, but hiding always removes it.
		if (menuInterface.IsInvitationShown() != (MultiplayerManager.Instance.GetInvitation() != null))
		{
			if (MultiplayerManager.Instance.GetInvitation() != null)
			{
				menuInterface.ShowInvitation();
				if (isOnlineSpeedracePopupCreated)
				{
					titlePopupInterface.ShowAccept();
				}
			}
			else
			{
				menuInterface.HideInvitation();
				titlePopupInterface.HideAccept();
			}
		}
		
		if (isEnableInput) 
		{
			HandleInput();
			
			// Cancel comes from controller 0 or the Escape key.
			if (ControlsManager.Instance.GetCancelButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
			{
				if (isInTitle)
				{
					// An open title popup wins over the other popup. In the lobby, cancel does
					// nothing once matchmaking reports play has started. isInvited decides whether
					// backing out returns to the title or to online versus.
					if (titlePopupInterface.IsPopupCreated())
					{
						if (isLocalSpeedracePopupCreated)
						{
							StartCoroutine(TouchLocalSpeedraceSelect(false));
						}
						else if (isOnlineSpeedracePopupCreated)
						{
							StartCoroutine(TouchOnlineSpeedraceSelectBack());
						}
						else if (isInLobby && !matchmaking.HasStartedPlaying())
						{
							if (isInvited)
							{	
								StartCoroutine(LobbyToTitle());
							}
							else
							{	
								StartCoroutine(LobbyToOnlineVersus());
							}
						}
					}
					else if (otherPopupInterface.IsPopupCreated())
					{
						StartCoroutine(TouchNo());
					}
					else
					{
						StartCoroutine(TouchEscape());
					}
				}
				else if (isInSelection)
				{
					// Both coroutines start in the same frame and run side by side, one for the
					// menu and one for the hero.
					StartCoroutine(SelectionToTitle());
					StartCoroutine(HeroSelectionToTitle());
				}
				else if (isInHelp)
				{
					StartCoroutine(HelpToTitle());
				}
				else if (isInOptions)
				{
					if (optionsPopupInterface.IsPopupCreated())
					{
						if (isMusicPopupCreated)
						{
							StartCoroutine(TouchCloseMusicPopup());
						}
						else if (isSoundPopupCreated)
						{
							StartCoroutine(TouchCloseSoundPopup());
						}
						else if (isDifficultyPopupCreated)
						{
							StartCoroutine(TouchCloseDifficultyPopup());
						}
						else if (isGraphicsPopupCreated)
						{
							StartCoroutine(TouchCloseGraphicsPopup());
						}
						else if (isControlsPopupCreated)
						{
							StartCoroutine(TouchCloseControlsPopup());
						}
						else if (isLanguagePopupCreated)
						{
							StartCoroutine(TouchCloseLanguagePopup());
						}
					}
					else
					{
						StartCoroutine(OptionsToTitle());
					}
				}
				else if (isInGallery)
				{
					StartCoroutine(GalleryToTitle());
				}
				else if (isInCredits)
				{
					StartCoroutine(CreditsToTitle());
				}
			}
		}
	}
}
