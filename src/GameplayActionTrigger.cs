/*
 * Runs one gameplay scene. Awake builds the stage, cameras, interface, heroes, undo managers,
 * music and an optional online link according to PlayerState's game mode, then hands them to
 * GameplayState. Every later step reads and writes GameplayState's flags. Each frame, Update sends
 * input either to the overlay menus (help, pause, death, victory) or to the hero controls, and it
 * watches the heroes for help, death or victory to start the matching screen coroutine. The screen
 * coroutines switch GameplayState input flags off at their start and back on at their end, so
 * Update never steers a hero or reopens a screen while a transition is running. Menu choices end
 * in scene loads through Transition.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The per-hero arrays hold one entry in single player and online speedrace and two in local
/// speedrace, indexed through the Hero enum. Update reads them directly, so Awake has to allocate
/// them first.
/// </summary>
public class GameplayActionTrigger : MonoBehaviour
{
	/// <summary>
	/// Victory timing in seconds. The camera holds 6.2 s before switching to the victory view, then
	/// waits 8.1 s more before the black layer, so the result screen starts 14.3 s after the
	/// victory is detected.
	/// </summary>
	private const float HOLD_CAMERA_VICTORY_DURATION					= 6.2f;
	private const float HOLD_SHOW_VICTORY_SCREEN						= 8.1f;
	/// <summary>
	/// Length of each half of the undo transition. ShowHideUndoScreen waits it once before undoing
	/// and once after, so that player's input stays off for 1.2 s.
	/// </summary>
	private const float FADE_UNDO_DURATION								= 0.6f;
	/// <summary>
	/// Stick thresholds on ControlsManager axis values. A cardinal direction needs one axis beyond
	/// 0.5 in magnitude and a diagonal needs both. Diagonals are tested first, so (0.6, 0.7) reads
	/// as a diagonal while (0.4, 0.8) reads as north.
	/// </summary>
	private const float GAMEPAD_ANALOG_DEADZONE							= 0.5f;
	private const float GAMEPAD_ANALOG_DIAGONAL_DEADZONE				= 0.5f;
	/// <summary>
	/// Maximum field-of-view inputs for MultiresolutionUtility: index 0 for single player and
	/// online speedrace, index 1 for the local speedrace layout.
	/// </summary>
	private static readonly float[] CAMERA_MAX_FIELD_OF_VIEW			= {48f, 56f};
	/// <summary>
	/// Orthographic camera that draws the overlay interface. HandleInputScreenInterface casts rays
	/// through it to find the menu collider under the mouse.
	/// </summary>
	private Camera cameraInterface										= null;
	/// <summary>
	/// HeroAction components added in Awake, one per hero. They report help, death and victory, and
	/// they carry out runs, plantsportation, undo and idle.
	/// </summary>
	private HeroAction[] heroAction										= null;
	private GameplayInterface gameplayInterface							= null;
	private OtherPopupInterface otherPopupInterface						= null;
	private CameraGameplayFollow[] cameraGameplayFollow					= null;
	private PlantsportationHelper plantsportationHelper					= null;
	/// <summary>
	/// One slot per hero. In single player below stage index 3 the slot stays null, and
	/// HandleInputSideTopInterface checks the stage index before it touches the slot.
	/// </summary>
	private UndoManager[] undoManager									= null;
	private GameplayMusic gameplayMusic									= null;
	private WorldShatterController worldShatterController				= null;
	/// <summary>
	/// Added only when MultiplayerManager had opponent data during Awake. The paths that use it
	/// test that condition or null first.
	/// </summary>
	private OnlineMultiplayer onlineMultiplayer							= null;
	/// <summary>
	/// Particle systems under each gameplay camera. PauseAnimation and ResumeAnimation freeze and
	/// restart them around menus and undo.
	/// </summary>
	private ParticleSystem[] fireflyParticle							= null;
	/// <summary>
	/// Kept as fields and reused by the interface raycast every frame.
	/// </summary>
	private Ray touchRay												= new Ray();
	private RaycastHit touchHit											= new RaycastHit();
	/// <summary>
	/// Guards that make each screen coroutine start only once. Update tests them before starting
	/// help, death or victory, and the coroutines set them at their start, before any animation.
	/// </summary>
	private bool isHelpScreenCalled										= false;
	private bool[] isDeathScreenCalled									= null;
	private bool isVictoryScreenCalled									= false;
	/// <summary>
	/// Per-player stick state: the direction last read from the stick, the raw and camera-space
	/// cardinal steps chosen from a diagonal, and whether the next diagonal is a fresh one whose
	/// leaning axis should be recorded.
	/// </summary>
	private Direction[] gamepadAnalogDirection							= null;
	private Direction[] diagonalDirection								= null;
	private Direction[] runDiagonalDirection							= null;
	private bool isActionButtonPressed									= false;
	private bool isCancelButtonPressed									= false;
	/// <summary>
	/// Awake leaves every entry false. Only a frame in which the stick gives no direction sets an
	/// entry to true.
	/// </summary>
	private bool[] isFirstTouchDiagonal									= null;
	private bool isFirstSwipe											= false;
	/// <summary>
	/// Says which overlay currently owns confirm and up/down navigation in
	/// HandleInputScreenInterface. Each flag becomes true only after its show coroutine finishes
	/// and is cleared when that overlay is left.
	/// </summary>
	private bool isInHelp												= false;
	private bool isInPause												= false;
	private bool isInDeath												= false;
	private bool isInVictory											= false;
	private bool isEnableRatePopup										= false;
	/// <summary>
	/// Instance ID of the menu collider that carries the hover marker. Mouse movement and up/down
	/// presses change it, and confirm acts on it. Each show coroutine sets it to its own default
	/// item.
	/// </summary>
	private int currentHoverInstanceID									= 0;

	/// <summary>
	/// Builds the scene in dependency order: cameras and stage first, then the interface and
	/// background effects that use those cameras, then heroes, helpers and music.
	/// GameplayState.SetReference comes only after that, so it receives every object. The game mode
	/// decides whether one or two of each per-hero object exist.
	/// </summary>
	public void Awake()
	{
		SceneSetup();
		Cursor.visible = false;
		// The stage object is kept only through GameplayState.SetReference further down.
		Stage stage = new Stage();
		stage.CreateStage();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// The main camera follows the first hero. In local speedrace the camera tagged
			// CameraHeroOther follows the second hero.
			cameraGameplayFollow = new CameraGameplayFollow[1];
			cameraGameplayFollow[0] = Camera.main.GetComponent<CameraGameplayFollow>();
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			cameraGameplayFollow = new CameraGameplayFollow[2];
			cameraGameplayFollow[0] = Camera.main.GetComponent<CameraGameplayFollow>();
			cameraGameplayFollow[1] = GameObject.FindGameObjectWithTag("CameraHeroOther").GetComponent<CameraGameplayFollow>();
		}
		// Loads the interface camera prefab from Resources. Its orthographic size is half the
		// screen height, so one world unit equals one pixel: at 1080 pixels high the size is 540
		// and the view spans 1080 units. Depth 4 draws it after cameras with a lower depth.
		cameraInterface = ((GameObject)Instantiate(Resources.Load("Camera/CameraInterface"))).GetComponent<Camera>();
		cameraInterface.name = "CameraInterface";
		cameraInterface.orthographicSize = Screen.height * 0.5f;
		cameraInterface.depth = 4f;
		gameplayInterface = new GameplayInterface();
		gameplayInterface.CreateInterface();
		BackgroundEffect backgroundEffect = new BackgroundEffect();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// Each gameplay camera is paired with its own background camera, so local speedrace
			// builds the effect twice.
			backgroundEffect.CreateEffect(Camera.main, GameObject.FindGameObjectWithTag("CameraBackground").GetComponent<Camera>());
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			backgroundEffect.CreateEffect(Camera.main, GameObject.FindGameObjectWithTag("CameraBackground").GetComponent<Camera>());
			backgroundEffect.CreateEffect(GameObject.FindGameObjectWithTag("CameraHeroOther").GetComponent<Camera>(), GameObject.FindGameObjectWithTag("CameraBackgroundOther").GetComponent<Camera>());
		}
		worldShatterController = GameObject.FindGameObjectWithTag("WorldShatterController").GetComponent<WorldShatterController>();
		Transform[] heroTransform = null;
		HeroStatus[] heroStatus = null;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			heroTransform = new Transform[1];
			heroAction = new HeroAction[1];
			heroStatus = new HeroStatus[1];
			heroTransform[0] = GameObject.FindGameObjectWithTag("Hero").transform;
			// HeroAction is added at runtime to each tagged hero object. HeroStatus objects are
			// plain instances handed to GameplayState together with the transforms.
			heroAction[0] = heroTransform[0].gameObject.AddComponent<HeroAction>();
			heroStatus[0] = new HeroStatus();
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			heroTransform = new Transform[2];
			heroAction = new HeroAction[2];
			heroStatus = new HeroStatus[2];
			heroTransform[0] = GameObject.FindGameObjectWithTag("Hero").transform;
			heroAction[0] = heroTransform[0].gameObject.AddComponent<HeroAction>();
			heroTransform[1] = GameObject.FindGameObjectWithTag("HeroOther").transform;
			heroAction[1] = heroTransform[1].gameObject.AddComponent<HeroAction>();
			// Reallocates the status array just sized above, then fills both entries.
			heroStatus = new HeroStatus[2];
			heroStatus[0] = new HeroStatus();
			heroStatus[1] = new HeroStatus();
		}
		// The plantsportation target helper exists only on stage index 1, the only stage where
		// HideHelpScreen asks it to show.
		if (PlayerState.Instance.indexStage == 1)
		{
			plantsportationHelper = new PlantsportationHelper();
			plantsportationHelper.CreateHelper();
		}
		// Single player gets an undo manager only from stage index 3 on. Both speedrace modes
		// always get one per hero.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			undoManager = new UndoManager[1];
			if (PlayerState.Instance.indexStage >= 3)
			{
				undoManager[0] = new UndoManager();
				undoManager[0].CreateManager();
			}
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			undoManager = new UndoManager[2];
			undoManager[0] = new UndoManager();
			undoManager[0].CreateManager();
			undoManager[1] = new UndoManager();
			undoManager[1].CreateManager();
		}
		else if (PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			undoManager = new UndoManager[1];
			undoManager[0] = new UndoManager();
			undoManager[0].CreateManager();
		}
		gameplayMusic = new GameplayMusic();
		gameplayMusic.CreateMusic();
		// Online play is detected from MultiplayerManager's opponent data, not from the game mode.
		// Every online branch later in the file depends on this component being present.
		if (MultiplayerManager.Instance.HasOpponentData())
		{
			onlineMultiplayer = gameObject.AddComponent<OnlineMultiplayer>();
		}
		// GameplayState is reset before SetReference. Swapping the two calls would let Reset act
		// on the references just stored.
		SoundManager.Instance.ResetState();
		GameplayState.Instance.Reset();
		GameplayState.Instance.SetReference(stage, cameraGameplayFollow, cameraInterface, gameplayInterface, plantsportationHelper, undoManager, gameplayMusic, worldShatterController, heroTransform, heroStatus);
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			fireflyParticle = new ParticleSystem[1];
			// GetComponentInChildren returns the first ParticleSystem under each gameplay camera.
			// That system is the one paused and resumed with menus.
			fireflyParticle[0] = Camera.main.GetComponentInChildren<ParticleSystem>();
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			fireflyParticle = new ParticleSystem[2];
			fireflyParticle[0] = Camera.main.GetComponentInChildren<ParticleSystem>();
			fireflyParticle[1] = GameObject.FindGameObjectWithTag("CameraHeroOther").GetComponentInChildren<ParticleSystem>();
			SoundManager.Instance.InitializeLocalSpeedrace();
		}
		// The debug flag skips the opening stage number and name display.
		if (!GameState.Instance.isDebug)
		{
			StartCoroutine(gameplayInterface.ShowHideBeginningStageNumberName());
		}
		// Per-player input arrays get the same size as the hero arrays, so a player index is valid
		// in both.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			isDeathScreenCalled = new bool[1];
			gamepadAnalogDirection = new Direction[1];
			diagonalDirection = new Direction[1];
			runDiagonalDirection = new Direction[1];
			isFirstTouchDiagonal = new bool[1];
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			isDeathScreenCalled = new bool[2];
			gamepadAnalogDirection = new Direction[2];
			diagonalDirection = new Direction[2];
			runDiagonalDirection = new Direction[2];
			isFirstTouchDiagonal = new bool[2];
		}
		// The Steam leaderboard callback is set up only when the Steam manager reports itself
		// initialized.
		if (SteamManager.Initialized)
		{
			LeaderboardReportManager.Instance.InitializeSteamCallback();
		}
		isFirstSwipe = true;
	}

	/// <summary>
	/// Called at the top of Awake, before anything reads the cameras. It switches the main camera
	/// to deferred shading, applies graphics effects to each gameplay camera, sets the shadow
	/// distance to the main camera's far clip plane, and computes a field of view for the current
	/// resolution.
	/// </summary>
	private void SceneSetup()
	{
		Camera.main.renderingPath = RenderingPath.DeferredShading;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			GraphicsEffectManager.Instance.SetEffect(Camera.main);
			QualitySettings.shadowDistance = Camera.main.farClipPlane;
			Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW[0], Camera.main);
			// Background cameras copy the main camera's field of view so the background lines up
			// with the stage. In local speedrace both halves and both backgrounds share one value.
			GameObject.FindGameObjectWithTag("CameraBackground").GetComponent<Camera>().fieldOfView = Camera.main.fieldOfView;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			GraphicsEffectManager.Instance.SetEffect(Camera.main);
			GraphicsEffectManager.Instance.SetEffect(GameObject.FindGameObjectWithTag("CameraHeroOther").GetComponent<Camera>());
			QualitySettings.shadowDistance = Camera.main.farClipPlane;
			Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW[1], Camera.main);
			GameObject.FindGameObjectWithTag("CameraHeroOther").GetComponent<Camera>().fieldOfView = Camera.main.fieldOfView;
			GameObject.FindGameObjectWithTag("CameraBackground").GetComponent<Camera>().fieldOfView = Camera.main.fieldOfView;
			GameObject.FindGameObjectWithTag("CameraBackgroundOther").GetComponent<Camera>().fieldOfView = Camera.main.fieldOfView;
		}
	}

	public void OnApplicationPause(bool isPause)
	{
		if (!isPause)
		{
		}
	}

	/// <summary>
	/// Per-frame dispatcher, and the order of its steps matters. Music looping runs even while auto
	/// start blocks everything else. After that come online headlines and victory input. Then
	/// either the overlay menus take input, or hero state is checked for a screen to open; opening
	/// a screen returns at once, so that frame sends no hero input. Death or victory stops
	/// everything after that check, including escape. Escape and cancel are handled before undo,
	/// and undo before triggers and movement.
	/// </summary>
	public void Update()
	{
		// The music loop check sits above the auto start return, so music keeps looping while the
		// rest of Update is blocked.
		if (!gameplayMusic.IsHandleLoopDone())
		{
			gameplayMusic.TriggerLoop();
		}
		if (GameplayState.Instance.isAutoStartAction)
		{
			return ;
		}
		if (onlineMultiplayer != null)
		{
			// A null headline means nothing new. Each non-null read starts its own popup
			// coroutine.
			string headline = onlineMultiplayer.ReadHeadline();
			if (headline != null)
			{
				StartCoroutine(PopupHeadline(headline));
			}
		}
		if (GameplayState.Instance.isEnableInputVictoryScreen)
		{
			HandleInputVictoryScreen();
		}
		// While an overlay accepts input, the hero checks are skipped. The else-if chain keeps the
		// two apart within a single frame.
		if (GameplayState.Instance.isEnableInputScreenInterface)
		{
			HandleInputScreenInterface();
		}
		else if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Single player checks in priority order: help first, then death, then victory. Each
			// check is skipped once its guard flag is set, so each screen starts once.
			if (heroAction[(int)Hero.CURRENT].IsShowHelp() && !isHelpScreenCalled)
			{
				StartCoroutine(ShowHelpScreen());
				return ;
			}
			else if (heroAction[(int)Hero.CURRENT].IsHeroDeath() && !isDeathScreenCalled[(int)Hero.CURRENT])
			{
				StartCoroutine(ShowDeathScreen());
				return ;
			}
			else if (heroAction[(int)Hero.CURRENT].IsHeroVictory() && !isVictoryScreenCalled)
			{
				StartCoroutine(ShowVictoryScreen());
				return ;
			}
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			// Local speedrace checks both heroes every frame. The outcome rules are in
			// UpdateVictoryDeathLocalSpeedrace.
			for (int i = 0; i <= 1; i++)
			{
				UpdateVictoryDeathLocalSpeedrace(i);				
			}
		}
		else if (MultiplayerManager.Instance.HasOpponentData())
		{
			if (heroAction[(int)Hero.CURRENT].IsHeroDeath() && !isDeathScreenCalled[(int)Hero.CURRENT])
			{
				StartCoroutine(ShowOnlineDeathScreen());
				return ;
			}
			else if (heroAction[(int)Hero.CURRENT].IsHeroVictory() && !isVictoryScreenCalled)
			{
				StartCoroutine(ShowOnlineVictoryScreen());
				return ;
			}
		}
		// Once death or victory is set, pause, undo and movement input all stop for the rest of
		// the scene.
		if (GameplayState.Instance.isGameDeath || GameplayState.Instance.isGameVictory)
		{
			return ;
		}
		// Escape comes from the first player's controls or the keyboard. In single player and
		// online, opening pause needs the side top input to be enabled. Online, escape leaves to
		// the menu before the match is ready; once it is ready, pause opens only if the online
		// session allows skipping. If side input is off and pause is showing, escape closes it.
		if (ControlsManager.Instance.GetEscapeButtonDown((int)Player.FIRST) || Input.GetKeyDown(KeyCode.Escape))
		{
			if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
			{
				if (GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT])
				{
					if (MultiplayerManager.Instance.HasOpponentData() && !onlineMultiplayer.IsGameReady())
					{
						StartCoroutine(TouchExitToMenu());
					}
					else if (!MultiplayerManager.Instance.HasOpponentData() || onlineMultiplayer.IsSkipAvailable())
					{
						StartCoroutine(ShowPauseScreen());
					}
				}
				else if (isInPause)
				{
					StartCoroutine(HidePauseScreen());
				}
			}
			else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
			{
				// Local speedrace opens pause only when both players' side top input is enabled,
				// so neither player can pause during the other's undo.
				if (GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT] && GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.OTHER])
				{
					StartCoroutine(ShowPauseScreen());
				}
				else if (isInPause)
				{
					StartCoroutine(HidePauseScreen());
				}
			}
		}
		// Cancel never opens pause. It closes an open pause, or leaves to the menu while an online
		// match is not yet ready.
		if (ControlsManager.Instance.GetCancelButtonDown((int)Player.FIRST))
		{
			if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
			{
				if (GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT])
				{
					if (MultiplayerManager.Instance.HasOpponentData() && !onlineMultiplayer.IsGameReady())
					{
						StartCoroutine(TouchExitToMenu());
					}
				}
				else if (isInPause)
				{
					StartCoroutine(HidePauseScreen());
				}
			}
			else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
			{
				// Local cancel closes pause whenever either side's top input is off and the pause
				// menu is up.
				if (!(GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT] && GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.OTHER]))
				{
					if (isInPause)
					{
						StartCoroutine(HidePauseScreen());
					}
				}
			}
		}
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			if (GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT])
			{
				HandleInputSideTopInterface();
			}
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			// In local speedrace each player's undo input is handled separately, according to that
			// player's own enable flag.
			for (int i = 0; i < GameplayState.Instance.isEnableInputSideTopInterface.Length; i++)
			{
				if (GameplayState.Instance.isEnableInputSideTopInterface[i])
				{
					HandleInputSideTopInterfaceLocalSpeedrace(i);
				}
			}
		}
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			// When HandleTrigger reports true, the rest of the frame is skipped, so
			// plantsportation and movement wait while a trigger is handled.
			if (heroAction[(int)Hero.CURRENT].HandleTrigger())
			{
				return ;
			}
			if (GameplayState.Instance.isEnableInputSideBottomInterface[(int)Hero.CURRENT])
			{
				HandleInputSideBottomInterface();
			}
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i <= 1; i++)
			{
				UpdateSideBottomInterfaceLocalSpeedrace(i);
			}
		}
	}

	/// <summary>
	/// While the victory sequence accepts it, any click, key or first-player button sets
	/// GameplayState.isInputVictoryScreen. This method only ever sets the flag.
	/// </summary>
	private void HandleInputVictoryScreen()
	{
		if (Input.GetMouseButtonDown(0) || Input.anyKeyDown || ControlsManager.Instance.GetAnyButtonDown((int)Player.FIRST))
		{
			GameplayState.Instance.isInputVictoryScreen = true;
		}
	}

	/// <summary>
	/// Handles menu input for the help, pause, death and victory overlays. A ray from the interface
	/// camera, up to 400 units long, finds the collider under the mouse. A click acts on it at
	/// once, and plain mouse movement moves the hover marker onto it if it is not already there. On
	/// a controller, confirm acts on the hovered item, up and down step the hover along an order
	/// set by the overlay and mode, and left and right turn help pages. Items are matched by
	/// collider instance ID.
	/// </summary>
	private void HandleInputScreenInterface()
	{
		touchRay = cameraInterface.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		if (Physics.Raycast(touchRay, out touchHit, 400.0f))
		{
			if (Input.GetMouseButtonDown(0))
			{
				if (touchHit.collider.GetInstanceID() == gameplayInterface.GetResumeInstanceID())
				{
					StartCoroutine(HidePauseScreen());
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetRestartStageInstanceID())
				{
					StartCoroutine(TouchRestartStage());
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetExitToMenuInstanceID())
				{
					StartCoroutine(TouchExitToMenu());
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetNextStageInstanceID())
				{
					// Online, the next item can be disabled, for example after the opponent
					// leaves. Clicks and hover then ignore it. Without opponent data it is always
					// accepted.
					if (!MultiplayerManager.Instance.HasOpponentData() || !gameplayInterface.IsNextStageDisabled())
					{
						StartCoroutine(TouchNextStage());
					}
				}
			}
			else if (MouseHelper.Instance.IsMouseMove())
			{
				if (touchHit.collider.GetInstanceID() == gameplayInterface.GetResumeInstanceID() && currentHoverInstanceID != gameplayInterface.GetResumeInstanceID())
				{
					StartCoroutine(gameplayInterface.MoveHoverInScreen(gameplayInterface.GetResumeInstanceID()));
					currentHoverInstanceID = gameplayInterface.GetResumeInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetRestartStageInstanceID() && currentHoverInstanceID != gameplayInterface.GetRestartStageInstanceID())
				{
					StartCoroutine(gameplayInterface.MoveHoverInScreen(gameplayInterface.GetRestartStageInstanceID()));
					currentHoverInstanceID = gameplayInterface.GetRestartStageInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetExitToMenuInstanceID() && currentHoverInstanceID != gameplayInterface.GetExitToMenuInstanceID())
				{
					StartCoroutine(gameplayInterface.MoveHoverInScreen(gameplayInterface.GetExitToMenuInstanceID()));
					currentHoverInstanceID = gameplayInterface.GetExitToMenuInstanceID();
				}
				else if (touchHit.collider.GetInstanceID() == gameplayInterface.GetNextStageInstanceID() && currentHoverInstanceID != gameplayInterface.GetNextStageInstanceID())
				{
					if (!MultiplayerManager.Instance.HasOpponentData() || !gameplayInterface.IsNextStageDisabled())
					{
						StartCoroutine(gameplayInterface.MoveHoverInScreen(gameplayInterface.GetNextStageInstanceID()));
						currentHoverInstanceID = gameplayInterface.GetNextStageInstanceID();
					}
				}
			}
		}
		if (ControlsManager.Instance.GetConfirmButtonDown((int)Player.FIRST))
		{
			// Confirm closes help only on its last page: with three parts, the align index must be
			// 2. On earlier pages the first branch fails, and the pause/death/victory branch does
			// nothing because no such flag is set during help.
			if (isInHelp && gameplayInterface.GetCurrentHelpAlignIndex() == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount() - 1)
			{
				StartCoroutine(HideHelpScreen());
			}
			else if (isInPause || isInDeath || isInVictory)
			{
				if (currentHoverInstanceID == gameplayInterface.GetResumeInstanceID())
				{
					StartCoroutine(HidePauseScreen());
				}
				else if (currentHoverInstanceID == gameplayInterface.GetRestartStageInstanceID())
				{
					StartCoroutine(TouchRestartStage());
				}
				else if (currentHoverInstanceID == gameplayInterface.GetExitToMenuInstanceID())
				{
					StartCoroutine(TouchExitToMenu());
				}
				else if (currentHoverInstanceID == gameplayInterface.GetNextStageInstanceID())
				{
					if (!MultiplayerManager.Instance.HasOpponentData() || !gameplayInterface.IsNextStageDisabled())
					{
						StartCoroutine(TouchNextStage());
					}
				}
			}
		}
		else if (ControlsManager.Instance.GetUpButtonDown((int)Player.FIRST))
		{
			int newHoverInstanceId = currentHoverInstanceID;
			if (isInPause)
			{
				if (newHoverInstanceId == gameplayInterface.GetRestartStageInstanceID())
				{
					if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
					{
						newHoverInstanceId = gameplayInterface.GetResumeInstanceID();
					}
					else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
					{
						newHoverInstanceId = gameplayInterface.GetNextStageInstanceID();
					}
				}
				else if (newHoverInstanceId == gameplayInterface.GetNextStageInstanceID())
				{
					newHoverInstanceId = gameplayInterface.GetResumeInstanceID();
				}
				else if (newHoverInstanceId == gameplayInterface.GetExitToMenuInstanceID())
				{
					if (!MultiplayerManager.Instance.HasOpponentData())
					{
						newHoverInstanceId = gameplayInterface.GetRestartStageInstanceID();
					}
					else if (gameplayInterface.IsNextStageDisabled())
					{
						newHoverInstanceId = gameplayInterface.GetResumeInstanceID();
					}
					else
					{
						newHoverInstanceId = gameplayInterface.GetNextStageInstanceID();
					}
				}
			}
			else if (isInDeath)
			{
				// Up in death: only local has a Next item above Restart. From Exit, single player
				// and local go to Restart, and online goes to Next unless next is disabled, in
				// which case the hover stays.
				if (newHoverInstanceId == gameplayInterface.GetRestartStageInstanceID() && PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
				{
					newHoverInstanceId = gameplayInterface.GetNextStageInstanceID();
				}
				else if (newHoverInstanceId == gameplayInterface.GetExitToMenuInstanceID())
				{
					if (!MultiplayerManager.Instance.HasOpponentData())
					{
						newHoverInstanceId = gameplayInterface.GetRestartStageInstanceID();
					}
					else if (!gameplayInterface.IsNextStageDisabled())
					{
						newHoverInstanceId = gameplayInterface.GetNextStageInstanceID();
					}
				}
			}
			else if (isInVictory)
			{
				// Up in victory: Restart goes to Next. Exit goes to Restart without opponent data,
				// or online to Next when next is enabled.
				if (newHoverInstanceId == gameplayInterface.GetRestartStageInstanceID())
				{
					newHoverInstanceId = gameplayInterface.GetNextStageInstanceID();
				}
				else if (newHoverInstanceId == gameplayInterface.GetExitToMenuInstanceID())
				{
					if (!MultiplayerManager.Instance.HasOpponentData())
					{
						newHoverInstanceId = gameplayInterface.GetRestartStageInstanceID();
					}
					else if (!gameplayInterface.IsNextStageDisabled())
					{
						newHoverInstanceId = gameplayInterface.GetNextStageInstanceID();
					}
				}
			}
			// The marker moves only when the target changed, so up on the top item plays no
			// animation.
			if (newHoverInstanceId != currentHoverInstanceID)
			{
				StartCoroutine(gameplayInterface.MoveHoverInScreen(newHoverInstanceId));
				currentHoverInstanceID = newHoverInstanceId;
			}
		}
		else if (ControlsManager.Instance.GetRightButtonDown((int)Player.FIRST))
		{
			// Help pages turn only when the previous swipe has settled, so repeated presses cannot
			// stack page moves. +1 moves forward and -1 back.
			if (isInHelp && gameplayInterface.IsSwipeAligned())
			{
				StartCoroutine(gameplayInterface.AlignHelp(Vector2.zero, 1));
			}
		}
		else if (ControlsManager.Instance.GetDownButtonDown((int)Player.FIRST))
		{
			int newHoverInstanceId = currentHoverInstanceID;
			if (isInPause)
			{
				// Down from Resume in pause: single player goes to Restart and local to Next.
				// Online goes to Exit when next is disabled, otherwise to Next.
				if (newHoverInstanceId == gameplayInterface.GetResumeInstanceID())
				{
					if (!MultiplayerManager.Instance.HasOpponentData())
					{
						if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
						{
							newHoverInstanceId = gameplayInterface.GetRestartStageInstanceID();
						}
						else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
						{
							newHoverInstanceId = gameplayInterface.GetNextStageInstanceID();
						}
					}
					else if (gameplayInterface.IsNextStageDisabled())
					{
						newHoverInstanceId = gameplayInterface.GetExitToMenuInstanceID();
					}
					else
					{
						newHoverInstanceId = gameplayInterface.GetNextStageInstanceID();
					}
				}
				else if (newHoverInstanceId == gameplayInterface.GetRestartStageInstanceID())
				{
					newHoverInstanceId = gameplayInterface.GetExitToMenuInstanceID();
				}
				else if (newHoverInstanceId == gameplayInterface.GetNextStageInstanceID())
				{
					// The Next item sits above Restart in local speedrace and directly above Exit
					// online.
					if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
					{
						newHoverInstanceId = gameplayInterface.GetRestartStageInstanceID();
					}
					else if (PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
					{
						newHoverInstanceId = gameplayInterface.GetExitToMenuInstanceID();
					}
				}
			}
			else if (isInDeath)
			{
				// Down in death: Restart goes to Exit. The mode checks that follow look only for
				// Next, so a Restart hover moves once per press.
				if (newHoverInstanceId == gameplayInterface.GetRestartStageInstanceID())
				{
					newHoverInstanceId = gameplayInterface.GetExitToMenuInstanceID();
				}
				if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
				{
					if (newHoverInstanceId == gameplayInterface.GetNextStageInstanceID())
					{
						newHoverInstanceId = gameplayInterface.GetRestartStageInstanceID();
					}
				}
				else if (PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
				{
					if (newHoverInstanceId == gameplayInterface.GetNextStageInstanceID())
					{
						newHoverInstanceId = gameplayInterface.GetExitToMenuInstanceID();
					}
				}
			}
			else if (isInVictory)
			{
				// Down in victory: Next goes to Restart without opponent data, or online to Exit
				// when next is enabled. Restart goes to Exit.
				if (newHoverInstanceId == gameplayInterface.GetNextStageInstanceID())
				{
					if (!MultiplayerManager.Instance.HasOpponentData())
					{
						newHoverInstanceId = gameplayInterface.GetRestartStageInstanceID();
					}
					else if (!gameplayInterface.IsNextStageDisabled())
					{
						newHoverInstanceId = gameplayInterface.GetExitToMenuInstanceID();
					}
				}
				else if (newHoverInstanceId == gameplayInterface.GetRestartStageInstanceID())
				{
					newHoverInstanceId = gameplayInterface.GetExitToMenuInstanceID();
				}
			}
			if (newHoverInstanceId != currentHoverInstanceID)
			{
				StartCoroutine(gameplayInterface.MoveHoverInScreen(newHoverInstanceId));
				currentHoverInstanceID = newHoverInstanceId;
			}
		}
		else if (ControlsManager.Instance.GetLeftButtonDown((int)Player.FIRST))
		{
			if (isInHelp && gameplayInterface.IsSwipeAligned())
			{
				StartCoroutine(gameplayInterface.AlignHelp(Vector2.zero, -1));
			}
		}
	}

	/// <summary>
	/// Undo for single player and online. It is allowed from stage index 4, or on stage 3 once its
	/// help is done, and only when the undo manager says an undo is available. The stage test comes
	/// first because single player stages below 3 have no undo manager.
	/// </summary>
	private void HandleInputSideTopInterface()
	{
		if (ControlsManager.Instance.GetPlantsportationUndoSinglePlayButtonDown((int)Player.FIRST))
		{
			if (PlayerState.Instance.indexStage > 3 || PlayerState.Instance.indexStage == 3 && GameplayState.Instance.isHelpDone)
			{
				if (undoManager[(int)Hero.CURRENT].IsEnableUndo())
				{
					StartCoroutine(ShowHideUndoScreen());
				}
			}
		}
	}

	private void HandleInputSideTopInterfaceLocalSpeedrace(int playerIndex)
	{
		if (playerIndex == (int)Hero.CURRENT)
		{
			if (ControlsManager.Instance.GetPlantsportationUndoLocalMultiplay1ButtonDown((int)Player.FIRST) && undoManager[(int)Hero.CURRENT].IsEnableUndo())
			{
				StartCoroutine(ShowHideUndoScreen(playerIndex));
			}
		}
		else if (playerIndex == (int)Hero.OTHER)
		{
			// The second local player's undo binding is accepted from controller index 0 or 1.
			if (ControlsManager.Instance.GetPlantsportationUndoLocalMultiplay2ButtonDown(0) || ControlsManager.Instance.GetPlantsportationUndoLocalMultiplay2ButtonDown(1))
			{
				if (undoManager[(int)Hero.OTHER].IsEnableUndo())
				{
					StartCoroutine(ShowHideUndoScreen(playerIndex));
				}
			}
		}
	}

	/// <summary>
	/// Bottom-side hero controls for single player and online. Plantsportation runs first, then
	/// cancel, then one movement source per frame, with no input setting the hero idle.
	/// </summary>
	private void HandleInputSideBottomInterface()
	{
		// Plantsportation is allowed above stage index 1, or on stage 1 after its help. When the
		// run action is handled or refused, the frame's input ends, so the hero does not also
		// start moving.
		if (ControlsManager.Instance.GetPlantsportationSinglePlayButtonDown((int)Player.FIRST) && (PlayerState.Instance.indexStage > 1 || PlayerState.Instance.indexStage == 1 && GameplayState.Instance.isHelpDone))
		{
			if (heroAction[(int)Hero.CURRENT].HandleRunAction())
			{
				return ;
			}
			if (heroAction[(int)Hero.CURRENT].HandleRunActionUnable())
			{
				return ;
			}
		}
		else if (ControlsManager.Instance.GetPlantsportationCancelSinglePlayButtonDown((int)Player.FIRST))
		{
			heroAction[(int)Hero.CURRENT].HandleRunCancelAction();
		}
		// Digital directions win over the stick and are checked north, east, south, west, so
		// holding up and right runs north. The first argument is the direction turned into camera
		// space and the second is the raw direction.
		if (ControlsManager.Instance.GetUpSinglePlayButton((int)Player.FIRST))
		{
			heroAction[(int)Hero.CURRENT].HandleRun(ConvertToCameraDirection(Direction.NORTH), Direction.NORTH);
		}
		else if (ControlsManager.Instance.GetRightSinglePlayButton((int)Player.FIRST))
		{
			heroAction[(int)Hero.CURRENT].HandleRun(ConvertToCameraDirection(Direction.EAST), Direction.EAST);
		}
		else if (ControlsManager.Instance.GetDownSinglePlayButton((int)Player.FIRST))
		{
			heroAction[(int)Hero.CURRENT].HandleRun(ConvertToCameraDirection(Direction.SOUTH), Direction.SOUTH);
		}
		else if (ControlsManager.Instance.GetLeftSinglePlayButton((int)Player.FIRST))
		{
			heroAction[(int)Hero.CURRENT].HandleRun(ConvertToCameraDirection(Direction.WEST), Direction.WEST);
		}
		else if (CalculateGamepadAnalogDirection())
		{
			// A diagonal stick is reduced to one cardinal step twice: once from the raw diagonal
			// and once from its camera-space version. If the camera-space step is not a valid move
			// on the stage, the leaning flag is flipped and both are recomputed. Example: the flag
			// is false, so north-east gives EAST; if east is blocked the flag turns true and NORTH
			// is taken when that is a valid move.
			diagonalDirection[(int)Hero.CURRENT] = ConvertDiagonalDirection(gamepadAnalogDirection[(int)Hero.CURRENT]);
			runDiagonalDirection[0] = ConvertDiagonalDirection(ConvertToCameraDirection(gamepadAnalogDirection[(int)Hero.CURRENT]));
			if (!GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[(int)Hero.CURRENT].localPosition, runDiagonalDirection[(int)Hero.CURRENT]))
			{
				GameplayState.Instance.isCurrentUpperDiagonal[(int)Hero.CURRENT] = !GameplayState.Instance.isCurrentUpperDiagonal[(int)Hero.CURRENT];
				diagonalDirection[(int)Hero.CURRENT] = ConvertDiagonalDirection(gamepadAnalogDirection[(int)Hero.CURRENT]);
				runDiagonalDirection[(int)Hero.CURRENT] = ConvertDiagonalDirection(ConvertToCameraDirection(gamepadAnalogDirection[(int)Hero.CURRENT]));
			}
			heroAction[(int)Hero.CURRENT].HandleRun(runDiagonalDirection[(int)Hero.CURRENT], diagonalDirection[(int)Hero.CURRENT]);
		}
		else
		{
			// With no input, the run delay goes back to its full value before idling, so the next
			// press waits the whole delay again.
			GameplayState.Instance.currentRunDurationDelay[(int)Hero.CURRENT] = Constant.RUN_DELAY_DURATION;
			heroAction[(int)Hero.CURRENT].HandleIdle();
		}
	}

	/// <summary>
	/// Reads one player's stick into gamepadAnalogDirection and returns whether any direction
	/// passed the dead zone, with diagonals tested before cardinals. On the first frame of a
	/// diagonal it records whether the stick leans to the leading component: the vertical one for
	/// north-east and north-west, the horizontal one for south-east and south-west. Example:
	/// vertical 0.9 and horizontal 0.6 give NORTH_EAST with the flag true; equal values give false.
	/// </summary>
	private bool CalculateGamepadAnalogDirection(int playerIndex = (int)Player.FIRST)
	{
		if (ControlsManager.Instance.GetVerticalAxis(playerIndex) > GAMEPAD_ANALOG_DIAGONAL_DEADZONE && ControlsManager.Instance.GetHorizontalAxis(playerIndex) > GAMEPAD_ANALOG_DIAGONAL_DEADZONE)
		{
			if (isFirstTouchDiagonal[playerIndex])
			{
				GameplayState.Instance.isUpperDiagonalFirst[playerIndex] = ControlsManager.Instance.GetVerticalAxis(playerIndex) > ControlsManager.Instance.GetHorizontalAxis(playerIndex);
				GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] = GameplayState.Instance.isUpperDiagonalFirst[playerIndex];
				isFirstTouchDiagonal[playerIndex] = false;
			}
			GameplayState.Instance.isRunDiagonal[playerIndex] = true;
			gamepadAnalogDirection[playerIndex] = Direction.NORTH_EAST;
			return true;
		}
		else if (ControlsManager.Instance.GetVerticalAxis(playerIndex) > GAMEPAD_ANALOG_DIAGONAL_DEADZONE && ControlsManager.Instance.GetHorizontalAxis(playerIndex) < -GAMEPAD_ANALOG_DIAGONAL_DEADZONE)
		{
			if (isFirstTouchDiagonal[playerIndex])
			{
				GameplayState.Instance.isUpperDiagonalFirst[playerIndex] = ControlsManager.Instance.GetVerticalAxis(playerIndex) > ControlsManager.Instance.GetHorizontalAxis(playerIndex) * -1.0f;
				GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] = GameplayState.Instance.isUpperDiagonalFirst[playerIndex];
				isFirstTouchDiagonal[playerIndex] = false;
			}
			GameplayState.Instance.isRunDiagonal[playerIndex] = true;
			gamepadAnalogDirection[playerIndex] = Direction.NORTH_WEST;
			return true;
		}
		else if (ControlsManager.Instance.GetHorizontalAxis(playerIndex) > GAMEPAD_ANALOG_DIAGONAL_DEADZONE && ControlsManager.Instance.GetVerticalAxis(playerIndex) < -GAMEPAD_ANALOG_DIAGONAL_DEADZONE)
		{
			if (isFirstTouchDiagonal[playerIndex])
			{
				// For south-east the flag compares the horizontal value with the vertical
				// magnitude. Vertical -0.6 and horizontal 0.9 compare 0.6 < 0.9, so the flag is
				// true and ConvertDiagonalDirection prefers EAST.
				GameplayState.Instance.isUpperDiagonalFirst[playerIndex] = ControlsManager.Instance.GetVerticalAxis(playerIndex) * -1.0f < ControlsManager.Instance.GetHorizontalAxis(playerIndex);
				GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] = GameplayState.Instance.isUpperDiagonalFirst[playerIndex];
				isFirstTouchDiagonal[playerIndex] = false;
			}
			GameplayState.Instance.isRunDiagonal[playerIndex] = true;
			gamepadAnalogDirection[playerIndex] = Direction.SOUTH_EAST;
			return true;
		}
		else if (ControlsManager.Instance.GetHorizontalAxis(playerIndex) < -GAMEPAD_ANALOG_DIAGONAL_DEADZONE && ControlsManager.Instance.GetVerticalAxis(playerIndex) < -GAMEPAD_ANALOG_DIAGONAL_DEADZONE)
		{
			if (isFirstTouchDiagonal[playerIndex])
			{
				// Both axes are negative here, so vertical > horizontal means the horizontal
				// magnitude is larger. For example -0.6 > -0.9 gives true, and WEST is preferred.
				GameplayState.Instance.isUpperDiagonalFirst[playerIndex] = ControlsManager.Instance.GetVerticalAxis(playerIndex) > ControlsManager.Instance.GetHorizontalAxis(playerIndex);
				GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] = GameplayState.Instance.isUpperDiagonalFirst[playerIndex];
				isFirstTouchDiagonal[playerIndex] = false;
			}
			GameplayState.Instance.isRunDiagonal[playerIndex] = true;
			gamepadAnalogDirection[playerIndex] = Direction.SOUTH_WEST;
			return true;
		}
		else if (ControlsManager.Instance.GetVerticalAxis(playerIndex) > GAMEPAD_ANALOG_DEADZONE)
		{
			GameplayState.Instance.isRunDiagonal[playerIndex] = false;
			gamepadAnalogDirection[playerIndex] = Direction.NORTH;
			return true;
		}
		else if (ControlsManager.Instance.GetHorizontalAxis(playerIndex) > GAMEPAD_ANALOG_DEADZONE)
		{
			GameplayState.Instance.isRunDiagonal[playerIndex] = false;
			gamepadAnalogDirection[playerIndex] = Direction.EAST;
			return true;
		}
		else if (ControlsManager.Instance.GetVerticalAxis(playerIndex) < -GAMEPAD_ANALOG_DEADZONE)
		{
			GameplayState.Instance.isRunDiagonal[playerIndex] = false;
			gamepadAnalogDirection[playerIndex] = Direction.SOUTH;
			return true;
		}
		else if (ControlsManager.Instance.GetHorizontalAxis(playerIndex) < -GAMEPAD_ANALOG_DEADZONE)
		{
			GameplayState.Instance.isRunDiagonal[playerIndex] = false;
			gamepadAnalogDirection[playerIndex] = Direction.WEST;
			return true;
		}
		// With no direction, the fresh-diagonal flag goes back to true, so the next diagonal
		// records its leaning axis again.
		GameplayState.Instance.isRunDiagonal[playerIndex] = false;
		isFirstTouchDiagonal[playerIndex] = true;
		return false;
	}

	/// <summary>
	/// Decides the local speedrace outcome for one hero. The first hero to die, while neither is
	/// flagged dead and the other has not won, gets only a camera fall and a black half screen.
	/// When the second hero dies after that, the full death screen opens. A hero who wins while the
	/// other has not opens the victory screen and blacks out the other half, unless that hero
	/// already fell.
	/// </summary>
	private void UpdateVictoryDeathLocalSpeedrace(int playerIndex)
	{
		if (playerIndex == (int)Hero.CURRENT)
		{
			if (heroAction[(int)Hero.CURRENT].IsHeroDeath() && !isDeathScreenCalled[(int)Hero.CURRENT] && !isDeathScreenCalled[(int)Hero.OTHER] && !heroAction[(int)Hero.OTHER].IsHeroVictory())
			{
				StartCoroutine(ShowBlackScreenSide((int)Hero.CURRENT, true));
			}
			else if (heroAction[(int)Hero.CURRENT].IsHeroDeath() && !isDeathScreenCalled[(int)Hero.CURRENT] && isDeathScreenCalled[(int)Hero.OTHER])
			{
				StartCoroutine(ShowDeathScreen(playerIndex));
			}
			else if (heroAction[(int)Hero.CURRENT].IsHeroVictory() && !heroAction[(int)Hero.OTHER].IsHeroVictory() && !isVictoryScreenCalled)
			{
				StartCoroutine(ShowVictoryScreen(playerIndex));
				if (!isDeathScreenCalled[(int)Hero.OTHER])
				{
					StartCoroutine(ShowBlackScreenSide((int)Hero.OTHER, false));
				}
			}
		}
		else if (playerIndex == (int)Hero.OTHER)
		{
			if (heroAction[(int)Hero.OTHER].IsHeroDeath() && !isDeathScreenCalled[(int)Hero.CURRENT] && !isDeathScreenCalled[(int)Hero.OTHER] && !heroAction[(int)Hero.CURRENT].IsHeroVictory())
			{
				StartCoroutine(ShowBlackScreenSide((int)Hero.OTHER, true));
			}
			else if (heroAction[(int)Hero.OTHER].IsHeroDeath() && isDeathScreenCalled[(int)Hero.CURRENT] && !isDeathScreenCalled[(int)Hero.OTHER])
			{
				StartCoroutine(ShowDeathScreen(playerIndex));
			}
			else if (heroAction[(int)Hero.OTHER].IsHeroVictory() && !heroAction[(int)Hero.CURRENT].IsHeroVictory() && !isVictoryScreenCalled)
			{
				StartCoroutine(ShowVictoryScreen(playerIndex));
				if (!isDeathScreenCalled[(int)Hero.CURRENT])
				{
					StartCoroutine(ShowBlackScreenSide((int)Hero.CURRENT, false));
				}
			}
		}
	}

	/// <summary>
	/// Local counterpart of the trigger and bottom-input step in Update. Each hero's trigger
	/// consumes only that hero's input for the frame.
	/// </summary>
	private void UpdateSideBottomInterfaceLocalSpeedrace(int playerIndex)
	{
		if (heroAction[playerIndex].HandleTrigger())
		{
			return ;
		}
		if (GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex])
		{
			HandleInputMovementActionLocalSpeedrace(playerIndex);
		}
	}

	/// <summary>
	/// Same order as HandleInputSideBottomInterface, split by player. The first player reads its
	/// bindings on the first player's controls. The second accepts its bindings from controller
	/// index 0 or 1, and its stick and diagonal choices use player index 1.
	/// </summary>
	private void HandleInputMovementActionLocalSpeedrace(int playerIndex)
	{
		if (playerIndex == (int)Hero.CURRENT)
		{
			if (ControlsManager.Instance.GetPlantsportationLocalMultiplay1ButtonDown((int)Player.FIRST))
			{
				if (heroAction[(int)Hero.CURRENT].HandleRunAction())
				{
					return ;
				}
				if (heroAction[(int)Hero.CURRENT].HandleRunActionUnable())
				{
					return ;
				}
			}
			else if (ControlsManager.Instance.GetPlantsportationCancelLocalMultiplay1ButtonDown((int)Player.FIRST))
			{
				heroAction[(int)Hero.CURRENT].HandleRunCancelAction();
			}
			if (ControlsManager.Instance.GetUpLocalMultiplay1Button((int)Player.FIRST))
			{
				heroAction[(int)Hero.CURRENT].HandleRun(ConvertToCameraDirection(Direction.NORTH), Direction.NORTH);
			}
			else if (ControlsManager.Instance.GetRightLocalMultiplay1Button((int)Player.FIRST))
			{
				heroAction[(int)Hero.CURRENT].HandleRun(ConvertToCameraDirection(Direction.EAST), Direction.EAST);
			}
			else if (ControlsManager.Instance.GetDownLocalMultiplay1Button((int)Player.FIRST))
			{
				heroAction[(int)Hero.CURRENT].HandleRun(ConvertToCameraDirection(Direction.SOUTH), Direction.SOUTH);
			}
			else if (ControlsManager.Instance.GetLeftLocalMultiplay1Button((int)Player.FIRST))
			{
				heroAction[(int)Hero.CURRENT].HandleRun(ConvertToCameraDirection(Direction.WEST), Direction.WEST);
			}
			else if (CalculateGamepadAnalogDirection())
			{
				diagonalDirection[(int)Hero.CURRENT] = ConvertDiagonalDirection(gamepadAnalogDirection[(int)Hero.CURRENT]);
				runDiagonalDirection[0] = ConvertDiagonalDirection(ConvertToCameraDirection(gamepadAnalogDirection[(int)Hero.CURRENT]));
				if (!GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[(int)Hero.CURRENT].localPosition, runDiagonalDirection[(int)Hero.CURRENT]))
				{
					GameplayState.Instance.isCurrentUpperDiagonal[(int)Hero.CURRENT] = !GameplayState.Instance.isCurrentUpperDiagonal[(int)Hero.CURRENT];
					diagonalDirection[(int)Hero.CURRENT] = ConvertDiagonalDirection(gamepadAnalogDirection[(int)Hero.CURRENT]);
					runDiagonalDirection[(int)Hero.CURRENT] = ConvertDiagonalDirection(ConvertToCameraDirection(gamepadAnalogDirection[(int)Hero.CURRENT]));
				}
				heroAction[(int)Hero.CURRENT].HandleRun(runDiagonalDirection[(int)Hero.CURRENT], diagonalDirection[(int)Hero.CURRENT]);
			}
			else
			{
				GameplayState.Instance.currentRunDurationDelay[(int)Hero.CURRENT] = Constant.RUN_DELAY_DURATION;
				heroAction[(int)Hero.CURRENT].HandleIdle();
			}
		}
		else if (playerIndex == (int)Hero.OTHER)
		{
			if (ControlsManager.Instance.GetPlantsportationLocalMultiplay2ButtonDown(0) || ControlsManager.Instance.GetPlantsportationLocalMultiplay2ButtonDown(1))
			{
				if (heroAction[(int)Hero.OTHER].HandleRunAction())
				{
					return ;
				}
				if (heroAction[(int)Hero.OTHER].HandleRunActionUnable())
				{
					return ;
				}
			}
			else if (ControlsManager.Instance.GetPlantsportationCancelLocalMultiplay2ButtonDown(0) || ControlsManager.Instance.GetPlantsportationCancelLocalMultiplay2ButtonDown(1))
			{
				heroAction[(int)Hero.OTHER].HandleRunCancelAction();
			}
			if (ControlsManager.Instance.GetUpLocalMultiplay2Button(0) || ControlsManager.Instance.GetUpLocalMultiplay2Button(1))
			{
				heroAction[(int)Hero.OTHER].HandleRun(ConvertToCameraDirection(Direction.NORTH), Direction.NORTH);
			}
			else if (ControlsManager.Instance.GetRightLocalMultiplay2Button(0) || ControlsManager.Instance.GetRightLocalMultiplay2Button(1))
			{
				heroAction[(int)Hero.OTHER].HandleRun(ConvertToCameraDirection(Direction.EAST), Direction.EAST);
			}
			else if (ControlsManager.Instance.GetDownLocalMultiplay2Button(0) || ControlsManager.Instance.GetDownLocalMultiplay2Button(1))
			{
				heroAction[(int)Hero.OTHER].HandleRun(ConvertToCameraDirection(Direction.SOUTH), Direction.SOUTH);
			}
			else if (ControlsManager.Instance.GetLeftLocalMultiplay2Button(0) || ControlsManager.Instance.GetLeftLocalMultiplay2Button(1))
			{
				heroAction[(int)Hero.OTHER].HandleRun(ConvertToCameraDirection(Direction.WEST), Direction.WEST);
			}
			else if (CalculateGamepadAnalogDirection(1))
			{
				diagonalDirection[(int)Hero.OTHER] = ConvertDiagonalDirection(gamepadAnalogDirection[(int)Hero.OTHER], 1);
				runDiagonalDirection[(int)Hero.OTHER] = ConvertDiagonalDirection(ConvertToCameraDirection(gamepadAnalogDirection[(int)Hero.OTHER]), 1);
				if (!GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[(int)Hero.OTHER].localPosition, runDiagonalDirection[(int)Hero.OTHER]))
				{
					GameplayState.Instance.isCurrentUpperDiagonal[(int)Hero.OTHER] = !GameplayState.Instance.isCurrentUpperDiagonal[(int)Hero.OTHER];
					diagonalDirection[(int)Hero.OTHER] = ConvertDiagonalDirection(gamepadAnalogDirection[(int)Hero.OTHER], 1);
					runDiagonalDirection[(int)Hero.OTHER] = ConvertDiagonalDirection(ConvertToCameraDirection(gamepadAnalogDirection[(int)Hero.OTHER]), 1);
				}
				heroAction[(int)Hero.OTHER].HandleRun(runDiagonalDirection[(int)Hero.OTHER], diagonalDirection[(int)Hero.OTHER]);
			}
			else
			{
				GameplayState.Instance.currentRunDurationDelay[(int)Hero.OTHER] = Constant.RUN_DELAY_DURATION;
				heroAction[(int)Hero.OTHER].HandleIdle();
			}
		}
	}

	/// <summary>
	/// Turns a screen-relative direction into a stage direction. When the stage's up direction is
	/// EAST, every direction turns a quarter turn clockwise: NORTH gives EAST, WEST gives NORTH,
	/// NORTH_EAST gives SOUTH_EAST. Any value not listed, NORTH_WEST included, gives NORTH_EAST.
	/// Other stages return the input unchanged.
	/// </summary>
	private Direction ConvertToCameraDirection(Direction direction)
	{
		if (StageSetting.Instance.stageUpDirection[PlayerState.Instance.indexStage] == Direction.EAST)
		{
			return (direction == Direction.NORTH ? Direction.EAST : (direction == Direction.EAST ? Direction.SOUTH : (direction == Direction.SOUTH ? Direction.WEST : (direction == Direction.WEST ? Direction.NORTH : (direction == Direction.NORTH_EAST ? Direction.SOUTH_EAST : (direction == Direction.SOUTH_EAST ? Direction.SOUTH_WEST : (direction == Direction.SOUTH_WEST ? Direction.NORTH_WEST : Direction.NORTH_EAST)))))));
		}
		return direction;
	}

	/// <summary>
	/// Reduces a diagonal to the single cardinal step to run. When the leaning flag is set and that
	/// step is a valid move from the hero's local position, it picks NORTH for north-east and
	/// north-west, EAST for south-east and WEST for south-west; otherwise it picks the other
	/// component. It also marks a diagonal run in GameplayState.
	/// </summary>
	private Direction ConvertDiagonalDirection(Direction direction, int playerIndex = (int)Player.FIRST)
	{
		// On a fresh diagonal, the current choice restarts from the recorded first choice.
		if (isFirstTouchDiagonal[playerIndex])
		{
			GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] = GameplayState.Instance.isUpperDiagonalFirst[playerIndex];
		}
		GameplayState.Instance.isRunDiagonal[playerIndex] = true;
		if (direction == Direction.NORTH_EAST)
		{
			return (GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] && GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[playerIndex].localPosition, Direction.NORTH) ? Direction.NORTH : Direction.EAST);
		}
		else if (direction == Direction.NORTH_WEST)
		{
			return (GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] && GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[playerIndex].localPosition, Direction.NORTH) ? Direction.NORTH : Direction.WEST);
		}
		else if (direction == Direction.SOUTH_EAST)
		{
			return (GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] && GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[playerIndex].localPosition, Direction.EAST) ? Direction.EAST : Direction.SOUTH);
		}
		else if (direction == Direction.SOUTH_WEST)
		{
			return (GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] && GameplayState.Instance.stage.IsValidMove(GameplayState.Instance.heroTransform[playerIndex].localPosition, Direction.WEST) ? Direction.WEST : Direction.SOUTH);
		}
		// A cardinal input is returned unchanged, and the diagonal-run flag is cleared.
		GameplayState.Instance.isRunDiagonal[playerIndex] = false;
		return direction;
	}

	/// <summary>
	/// Opens help. Player input goes off and the guard is set first, so Update starts it once. The
	/// game is paused, fireflies frozen and sounds stopped. The side interface is hidden except on
	/// stage index 0. The black layer and help are shown in turn, and menu input is enabled last,
	/// so confirm cannot close help during the animation.
	/// </summary>
	private IEnumerator ShowHelpScreen()
	{
		GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT] = false;
		GameplayState.Instance.isEnableInputSideBottomInterface[(int)Hero.CURRENT] = false;
		isHelpScreenCalled = true;
		GameplayState.Instance.isGamePause = true;
		PauseAnimation((int)Hero.CURRENT);
		SoundManager.Instance.StopAll();
		if (PlayerState.Instance.indexStage != 0)
		{
			StartCoroutine(gameplayInterface.HideSideInterface());
		}
		yield return StartCoroutine(gameplayInterface.ShowBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowHelp());
		isInHelp = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;		
	}

	/// <summary>
	/// Closes help in roughly the reverse order. Menu input goes off first, the pause is lifted,
	/// the help count is saved and the side interface comes back. Hero input is re-enabled only
	/// after the interface is shown and any stage-specific hint has been started.
	/// </summary>
	private IEnumerator HideHelpScreen()
	{
		GameplayState.Instance.isEnableInputScreenInterface = false;
		isInHelp = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0, 0);
		yield return StartCoroutine(gameplayInterface.TwitchToContinue());
		yield return StartCoroutine(gameplayInterface.HideHelp());
		GameplayState.Instance.isGamePause = false;
		ResumeAnimation((int)Hero.CURRENT);
		heroAction[(int)Hero.CURRENT].SetShowHelpFalse();
		isHelpScreenCalled = false;
		// isHelpDone unlocks plantsportation on stage 1 and undo on stage 3 in the input handlers.
		GameplayState.Instance.isHelpDone = true;
		// Sums the part counts of every stage's help up to and including this one, skipping stages
		// without help. Example: index 1, where stage 0 has 2 parts and stage 1 has 3, gives 5.
		// helpCompleted is only raised, never lowered.
		int totalHelpPrevious = 0;
		for (int i = 0; i <= PlayerState.Instance.indexStage; i++)
		{
			if (StageSetting.Instance.helpData[i] != null)
			{
				totalHelpPrevious += StageSetting.Instance.helpData[i].GetPartCount();
			}
		}
		if (PlayerState.Instance.helpCompleted < totalHelpPrevious)
		{
			PlayerState.Instance.helpCompleted = totalHelpPrevious;
		}
		// Idle is forced only when the hero reports that no move-cell animation was paused.
		if (!heroAction[(int)Hero.CURRENT].IsPauseWhileInMoveCellAnimation())
		{
			heroAction[(int)Hero.CURRENT].HandleIdle();
		}
		StartCoroutine(gameplayInterface.HideBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowSideInterface());
		// Extra hints follow the help on stages 0, 1 and 3. The two numbers are passed to the
		// interface as its timing arguments.
		if (PlayerState.Instance.indexStage == 0)
		{
			StartCoroutine(gameplayInterface.ShowHideAdditionalHelp(2.0f, 10.0f, LocalizationManager.Instance.GetText("AdditionalHelpMove")));
		}
		else if (PlayerState.Instance.indexStage == 1)
		{
			StartCoroutine(gameplayInterface.ShowHideAdditionalHelp(8.0f, 15.0f, LocalizationManager.Instance.GetText("AdditionalHelpPlantsportation")));
		}
		else if (PlayerState.Instance.indexStage == 3)
		{
			StartCoroutine(gameplayInterface.ShowHideAdditionalHelp(2.0f, 10.0f, LocalizationManager.Instance.GetText("AdditionalHelpUndo")));
		}
		if (PlayerState.Instance.indexStage == 1)
		{
			StartCoroutine(plantsportationHelper.ShowPlantsportationTargetHelper());
		}
		GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT] = true;
		GameplayState.Instance.isEnableInputSideBottomInterface[(int)Hero.CURRENT] = true;
	}

	/// <summary>
	/// Opens pause. It switches off input for the current hero (both heroes in local), pauses the
	/// game and the fireflies, plays the tap, then mutes all sound and builds the menu. The hover
	/// starts on Resume, and menu input is enabled only after Exit has finished appearing.
	/// </summary>
	private IEnumerator ShowPauseScreen()
	{
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT] = false;
			GameplayState.Instance.isEnableInputSideBottomInterface[(int)Hero.CURRENT] = false;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i < GameplayState.Instance.isEnableInputSideTopInterface.Length; i++)
			{
				GameplayState.Instance.isEnableInputSideTopInterface[i] = false;
				GameplayState.Instance.isEnableInputSideBottomInterface[i] = false;
			}
		}
		GameplayState.Instance.isGamePause = true;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			PauseAnimation((int)Hero.CURRENT);
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i <= 1; i++)
			{
				PauseAnimation(i);
			}
		}
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0, 0);
		// The tap plays before this short wait and the volume drops to zero after it.
		yield return new WaitForSeconds(0.08f);
		Cursor.visible = true;
		SoundManager.Instance.SetVolumeAll(0f);
		StartCoroutine(gameplayInterface.HideSideInterface());
		StartCoroutine(gameplayInterface.ShowBlackLayer());
		if (MultiplayerManager.Instance.HasOpponentData())
		{
			StartCoroutine(gameplayInterface.ShowOnlineOpponent());
		}
		yield return StartCoroutine(gameplayInterface.ShowPauseTitle());
		// Challenges show as locked unless this stage is completed and its recorded difficulty is
		// HARD. Example: index 4 with stageCompleted 4 is locked. Unlocked challenges start 0.05 s
		// apart, so the fourth starts at 0.15 s.
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			if (PlayerState.Instance.stageCompleted <= PlayerState.Instance.indexStage || PlayerState.Instance.stageDifficultyCompleted[PlayerState.Instance.indexStage] != Difficulty.HARD)
			{
				StartCoroutine(gameplayInterface.ShowChallengeLocked());
			}
			else
			{
				for (int i = 0; i < StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]; i++)
				{
					StartCoroutine(gameplayInterface.ShowChallengeUnlocked(i, false, i * 0.05f));					
				}
			}
		}
		// Online, next is disabled with the opponent-left text when the opponent is no longer
		// playing.
		if (MultiplayerManager.Instance.HasOpponentData() && !onlineMultiplayer.IsOpponentPlaying())
		{
			gameplayInterface.DisableNextStage(LocalizationManager.Instance.GetText("GameplayOnlineOpponentLeft"));
		}
		StartCoroutine(gameplayInterface.ShowResume());
		if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			StartCoroutine(gameplayInterface.ShowNextStage());
		}
		// Online shows the online next item where the other modes show Restart. Local speedrace
		// shows Next as well.
		StartCoroutine(MultiplayerManager.Instance.HasOpponentData() ? gameplayInterface.ShowOnlineNextStage() : gameplayInterface.ShowRestartStage());
		yield return StartCoroutine(gameplayInterface.ShowExitToMenu());
		gameplayInterface.ShowHoverInPause();
		currentHoverInstanceID = gameplayInterface.GetResumeInstanceID();
		isInPause = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}

	/// <summary>
	/// Closes pause. Menu input and the pause flag are cleared first and the volume is restored
	/// before the tap plays. The items are hidden, then the game is unpaused and the heroes are
	/// resumed. Side input is re-enabled only after the side interface has been shown again.
	/// </summary>
	private IEnumerator HidePauseScreen()
	{
		GameplayState.Instance.isEnableInputScreenInterface = false;
		isInPause = false;
		Cursor.visible = false;
		SoundManager.Instance.SetVolumeAll(1f);
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0, 0);
		yield return StartCoroutine(gameplayInterface.TwitchResume());
		StartCoroutine(gameplayInterface.HidePauseTitle());
		if (MultiplayerManager.Instance.HasOpponentData())
		{
			StartCoroutine(gameplayInterface.HideOnlineOpponent());
		}
		gameplayInterface.HideHoverRight();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Uses the same lock rule as ShowPauseScreen, so the items hidden match the items
			// shown.
			if (PlayerState.Instance.stageCompleted <= PlayerState.Instance.indexStage || PlayerState.Instance.stageDifficultyCompleted[PlayerState.Instance.indexStage] != Difficulty.HARD)
			{
				StartCoroutine(gameplayInterface.HideChallengeLocked());
			}
			else
			{
				for (int i = 0; i < StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]; i++)
				{
					StartCoroutine(gameplayInterface.HideChallengeUnlocked(i, i * 0.05f));
				}
			}
		}
		StartCoroutine(gameplayInterface.HideResume());
		if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			StartCoroutine(gameplayInterface.HideNextStage());
		}
		StartCoroutine(MultiplayerManager.Instance.HasOpponentData() ? gameplayInterface.HideOnlineNextStage() : gameplayInterface.HideRestartStage());
		yield return StartCoroutine(gameplayInterface.HideExitToMenu());
		GameplayState.Instance.isGamePause = false;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			ResumeAnimation((int)Hero.CURRENT);
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i <= 1; i++)
			{
				ResumeAnimation(i);				
			}
		}
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			if (!heroAction[(int)Hero.CURRENT].IsPauseWhileInMoveCellAnimation())
			{
				heroAction[(int)Hero.CURRENT].HandleIdle();
			}
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i <= 1; i++)
			{
				// Each local hero is set idle only if it reports no paused move-cell animation.
				if (!heroAction[i].IsPauseWhileInMoveCellAnimation())
				{
					heroAction[i].HandleIdle();
				}
			}
		}
		StartCoroutine(gameplayInterface.HideBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowSideInterface());
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			GameplayState.Instance.isEnableInputSideBottomInterface[(int)Hero.CURRENT] = true;
			GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT] = true;			
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i < GameplayState.Instance.isEnableInputSideBottomInterface.Length; i++)
			{
				GameplayState.Instance.isEnableInputSideBottomInterface[i] = true;
				GameplayState.Instance.isEnableInputSideTopInterface[i] = true;
			}
		}			
	}

	/// <summary>
	/// Undoes one step for one player. Single player and online pause the whole game and fade the
	/// full screen. Local speedrace fades only that player's half and does not pause, so the other
	/// player keeps running. The undo happens after one fade duration, and input comes back after a
	/// second one.
	/// </summary>
	private IEnumerator ShowHideUndoScreen(int playerIndex = (int)Hero.CURRENT)
	{
		GameplayState.Instance.isEnableInputSideTopInterface[playerIndex] = false;
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			GameplayState.Instance.isGamePause = true;
			GameplayState.Instance.isGameUndo = true;
			PauseAnimation(playerIndex);
		}
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0, 0);
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			Transition.Instance.Fade(FADE_UNDO_DURATION, 0f, true);
			yield return new WaitForSeconds(FADE_UNDO_DURATION);
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			StartCoroutine(gameplayInterface.ShowHideBlackLayerSide(playerIndex, FADE_UNDO_DURATION));
			yield return new WaitForSeconds(FADE_UNDO_DURATION);
		}
		// HandleUndo runs while the screen or half is covered.
		heroAction[playerIndex].HandleUndo();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			GameplayState.Instance.isGamePause = false;
			GameplayState.Instance.isGameUndo = false;
			ResumeAnimation(playerIndex);
		}
		if (!heroAction[playerIndex].IsPauseWhileInMoveCellAnimation())
		{
			heroAction[playerIndex].HandleIdle();
		}		
		yield return new WaitForSeconds(FADE_UNDO_DURATION);
		GameplayState.Instance.isEnableInputSideTopInterface[playerIndex] = true;
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
	}

	/// <summary>
	/// Blacks out one player's half in local speedrace. When it comes from a death, the death guard
	/// is set before the camera fall, so Update does not start it again during the fall.
	/// </summary>
	private IEnumerator ShowBlackScreenSide(int playerIndex, bool isFromDeath = false)
	{
		if (isFromDeath)
		{
			isDeathScreenCalled[playerIndex] = true;
			yield return StartCoroutine(cameraGameplayFollow[playerIndex].DownFallCamera());
		}
		StartCoroutine(gameplayInterface.ShowBlackLayerSide(playerIndex));
	}

	/// <summary>
	/// Full death screen. Side input is switched off (both sides in local). The fall music and
	/// death guards are set before the camera falls, and isGameDeath stops pause and movement in
	/// Update. The menu is built after the fall, and only then is the game paused and sound
	/// stopped. The hover starts on Restart in single player or on Next in local.
	/// </summary>
	private IEnumerator ShowDeathScreen(int playerIndex = (int)Hero.CURRENT)
	{
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			GameplayState.Instance.isEnableInputSideTopInterface[playerIndex] = false;
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			for (int i = 0; i < GameplayState.Instance.isEnableInputSideTopInterface.Length; i++)
			{
				GameplayState.Instance.isEnableInputSideTopInterface[i] = false;
				GameplayState.Instance.isEnableInputSideBottomInterface[i] = false;
			}
		}
		StartCoroutine(gameplayMusic.CrossFadeToFall());
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// The free-fall achievement is checked only in single player.
			AchievementReportManager.Instance.CheckFreeFall();
		}
		isDeathScreenCalled[playerIndex] = true;
		GameplayState.Instance.isGameDeath = true;
		StartCoroutine(gameplayInterface.HideSideInterface());
		yield return StartCoroutine(cameraGameplayFollow[playerIndex].DownFallCamera());
		Cursor.visible = true;
		StartCoroutine(gameplayInterface.ShowBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowDeathTitle());
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			if (PlayerState.Instance.stageCompleted <= PlayerState.Instance.indexStage || PlayerState.Instance.stageDifficultyCompleted[PlayerState.Instance.indexStage] != Difficulty.HARD)
			{
				StartCoroutine(gameplayInterface.ShowChallengeLocked());
			}
			else
			{
				for (int i = 0; i < StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]; i++)
				{
					StartCoroutine(gameplayInterface.ShowChallengeUnlocked(i, false, i * 0.05f));
				}
			}
		}
		if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			StartCoroutine(gameplayInterface.ShowNextStage());
		}
		StartCoroutine(gameplayInterface.ShowRestartStage());
		yield return StartCoroutine(gameplayInterface.ShowExitToMenu());
		GameplayState.Instance.isGamePause = true;
		PauseAnimation(playerIndex);
		SoundManager.Instance.StopAll();
		gameplayInterface.ShowHoverInDeath();
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			currentHoverInstanceID = gameplayInterface.GetRestartStageInstanceID();
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			currentHoverInstanceID = gameplayInterface.GetNextStageInstanceID();
		}
		isInDeath = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}

	/// <summary>
	/// Online death screen. It differs from ShowDeathScreen in showing the online map, the opponent
	/// and the online next item. It takes the hover position from ShowHoverInDeath's result and
	/// does not pause the game or the fireflies.
	/// </summary>
	private IEnumerator ShowOnlineDeathScreen()
	{
		GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT] = false;
		GameplayState.Instance.isEnableInputSideBottomInterface[(int)Hero.CURRENT] = false;
		StartCoroutine(gameplayMusic.CrossFadeToFall());
		isDeathScreenCalled[(int)Hero.CURRENT] = true;
		GameplayState.Instance.isGameDeath = true;
		StartCoroutine(gameplayInterface.HideSideInterface());
		yield return StartCoroutine(cameraGameplayFollow[(int)Hero.CURRENT].DownFallCamera());
		Cursor.visible = true;
		StartCoroutine(gameplayInterface.ShowBlackLayer());
		StartCoroutine(gameplayInterface.ShowOnlineMap());
		StartCoroutine(gameplayInterface.ShowOnlineOpponent());
		yield return StartCoroutine(gameplayInterface.ShowDeathTitle());
		// The opponent-left check runs after the title, so next can be disabled before it appears.
		if (onlineMultiplayer != null && !onlineMultiplayer.IsOpponentPlaying())
		{
			gameplayInterface.DisableNextStage(LocalizationManager.Instance.GetText("GameplayOnlineOpponentLeft"));
		}
		StartCoroutine(gameplayInterface.ShowOnlineNextStage());
		yield return StartCoroutine(gameplayInterface.ShowExitToMenu());
		SoundManager.Instance.StopAll();
		currentHoverInstanceID = gameplayInterface.ShowHoverInDeath();
		isInDeath = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}

	/// <summary>
	/// Victory sequence. Every hero is marked victorious and every input side switched off,
	/// victory-screen input is enabled, and the guard is set before the first wait. After the
	/// camera hold, isGameVictory stops the rest of Update and the camera switches to its victory
	/// view. Single player then plays the score sequence; progress is saved, and the menu opens
	/// with the hover on Next.
	/// </summary>
	private IEnumerator ShowVictoryScreen(int playerIndex = (int)Hero.CURRENT)
	{
		for (int i = 0; i < GameplayState.Instance.isEnableInputSideTopInterface.Length; i++)
		{
			GameplayState.Instance.isEnableInputSideTopInterface[i] = false;
			GameplayState.Instance.isEnableInputSideBottomInterface[i] = false;
			heroAction[i].SetHeroVictory(true);
		}
		GameplayState.Instance.isEnableInputVictoryScreen = true;
		StartCoroutine(gameplayMusic.CrossFadeToVictory());
		isVictoryScreenCalled = true;
		StartCoroutine(gameplayInterface.HideSideInterface());
		yield return new WaitForSeconds(HOLD_CAMERA_VICTORY_DURATION);
		GameplayState.Instance.isGameVictory = true;
		cameraGameplayFollow[playerIndex].SetToVictoryCamera();
		yield return new WaitForSeconds(HOLD_SHOW_VICTORY_SCREEN);
		Cursor.visible = true;
		StartCoroutine(gameplayInterface.ShowBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowAlmightreeSeedlingResurrected());
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Single player only: map, difficulty bonus, score count and mini map run in sequence,
			// each waiting on the step before.
			yield return StartCoroutine(gameplayInterface.ShowMapVictory());
			StartCoroutine(gameplayInterface.ShowDifficultyBonusScore());
			yield return StartCoroutine(gameplayInterface.HoldHideDifficultyBonus());
			StartCoroutine(gameplayInterface.CountingScore());
			yield return StartCoroutine(worldShatterController.ControlPopMiniMapVictory());
			StartCoroutine(gameplayInterface.ShowScoreFinal());
			yield return StartCoroutine(gameplayInterface.HideMapVictory());
			StartCoroutine(gameplayInterface.ShowScoreTitle());
		}
		yield return StartCoroutine(gameplayInterface.ShowWinTitle(false, playerIndex));
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// With HARD recorded, the padlock animation plays only on the first clear, when
			// stageCompleted equals this index. The challenges are then shown unlocked.
			if (PlayerState.Instance.stageDifficultyCompleted[PlayerState.Instance.indexStage] == Difficulty.HARD)
			{
				if (PlayerState.Instance.stageCompleted == PlayerState.Instance.indexStage)
				{
					yield return StartCoroutine(gameplayInterface.ShowHidePadlockUnlocked());
				}	
				for (int i = 0; i < StageSetting.Instance.challengeCount[PlayerState.Instance.indexStage]; i++)
				{
					StartCoroutine(gameplayInterface.ShowChallengeUnlocked(i, true, i * 0.05f));
				}
			}
			else
			{
				StartCoroutine(gameplayInterface.ShowChallengeLocked());
			}
			// stageCompleted rises only when this stage was not yet counted. Example: index 4 with
			// stageCompleted 4 becomes 5, and replays leave it alone.
			if (PlayerState.Instance.stageCompleted <= PlayerState.Instance.indexStage)
			{
				PlayerState.Instance.stageCompleted++;
				AchievementReportManager.Instance.CheckFirstWorldSavior();
				AchievementReportManager.Instance.CheckSecondWorldSavior();
			}
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			PlayerState.Instance.localSpeedraceRound++;
			AchievementReportManager.Instance.CheckBlueAndRed();
			AchievementReportManager.Instance.CheckScreenSplitter();
		}
		StartCoroutine(gameplayInterface.ShowNextStage());
		StartCoroutine(gameplayInterface.ShowRestartStage());
		yield return StartCoroutine(gameplayInterface.ShowExitToMenu());
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			// Sums stage scores over every stage. The total is reported to the leaderboard only
			// when it is at most 160000.
			int totalScore = 0;
			for (int i = 0; i < StageSetting.Instance.stageCount; i++)
			{
				totalScore += PlayerState.Instance.stageScore[i];
			}
			if (totalScore <= 160000)
			{
				LeaderboardReportManager.Instance.ReportScore(totalScore);
			}
			// Saving is skipped when the debug player-state flag is set.
			if (!GameState.Instance.isDebugPlayerState)
			{
				PlayerState.Instance.SaveSinglePlayerGameplayData();
			}
			if (isEnableRatePopup)
			{
				yield return StartCoroutine(otherPopupInterface.ShowRatePopup("Enjoying our game?", "Please put some stars for our game.\nYour support will favor us greatly."));
			}
		}
		else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			if (!GameState.Instance.isDebugPlayerState)
			{
				PlayerState.Instance.SaveLocalSpeedraceGameplayData();
			}
		}
		SoundManager.Instance.StopAll();
		gameplayInterface.ShowHoverInVictory();
		currentHoverInstanceID = gameplayInterface.GetNextStageInstanceID();
		isInVictory = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}

	/// <summary>
	/// Online victory. Only the current hero's input is switched off, and the win title reflects
	/// whether this player won. Round and win counters rise only in online speedrace mode. The
	/// opponent-left check runs after the menu is shown, and progress is saved unless debugging.
	/// </summary>
	private IEnumerator ShowOnlineVictoryScreen()
	{
		GameplayState.Instance.isEnableInputSideTopInterface[(int)Hero.CURRENT] = false;
		GameplayState.Instance.isEnableInputSideBottomInterface[(int)Hero.CURRENT] = false;
		GameplayState.Instance.isEnableInputVictoryScreen = true;
		StartCoroutine(gameplayMusic.CrossFadeToVictory());
		isVictoryScreenCalled = true;
		StartCoroutine(gameplayInterface.HideSideInterface());
		yield return new WaitForSeconds(HOLD_CAMERA_VICTORY_DURATION);
		GameplayState.Instance.isGameVictory = true;
		cameraGameplayFollow[(int)Hero.CURRENT].SetToVictoryCamera();
		yield return new WaitForSeconds(HOLD_SHOW_VICTORY_SCREEN);
		Cursor.visible = true;
		StartCoroutine(gameplayInterface.ShowBlackLayer());
		yield return StartCoroutine(gameplayInterface.ShowAlmightreeSeedlingResurrected());
		StartCoroutine(gameplayInterface.ShowOnlineMap());
		StartCoroutine(gameplayInterface.ShowOnlineOpponent());
		yield return StartCoroutine(gameplayInterface.ShowWinTitle(onlineMultiplayer.DoesPlayerWin(), (int)Hero.CURRENT));
		if (PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			PlayerState.Instance.onlineSpeedraceRound++;
			AchievementReportManager.Instance.CheckFinishLine();
			AchievementReportManager.Instance.CheckRacesurrection();
			if (onlineMultiplayer.DoesPlayerWin())
			{
				PlayerState.Instance.onlineSpeedraceWin++;
				AchievementReportManager.Instance.CheckRisingStar();
				AchievementReportManager.Instance.CheckChampion();
			}
		}
		StartCoroutine(gameplayInterface.ShowOnlineNextStage());
		yield return StartCoroutine(gameplayInterface.ShowExitToMenu());
		if (onlineMultiplayer != null && !onlineMultiplayer.IsOpponentPlaying())
		{
			gameplayInterface.DisableNextStage(LocalizationManager.Instance.GetText("GameplayOnlineOpponentLeft"));
		}
		if (!GameState.Instance.isDebugPlayerState)
		{
			PlayerState.Instance.SaveOnlineSpeedraceGameplayData();
		}
		SoundManager.Instance.StopAll();
		currentHoverInstanceID = gameplayInterface.ShowHoverInVictory();
		isInVictory = true;
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}

	/// <summary>
	/// Shows an online headline, holds it for 3 s and hides it. The headline is cleared in the
	/// online component only if the interface still reports it as valid.
	/// </summary>
	private IEnumerator PopupHeadline(string headline)
	{
		yield return StartCoroutine(gameplayInterface.ShowOnlineHeadline(headline));
		yield return new WaitForSeconds(3.0f);
		yield return StartCoroutine(gameplayInterface.HideOnlineHeadline(headline));
		if (gameplayInterface.IsHeadlineValid(headline) && onlineMultiplayer != null)
		{
			onlineMultiplayer.ClearHeadline();
		}
	}

	/// <summary>
	/// Rate popup button handler. Menu input is blocked, the tap plays, the button animates, the
	/// popup hides, and input is restored.
	/// </summary>
	private IEnumerator TouchAccept()
	{
		GameplayState.Instance.isEnableInputScreenInterface = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0, 0);
		yield return StartCoroutine(otherPopupInterface.TwitchAccept());
		yield return StartCoroutine(otherPopupInterface.HideRatePopup());
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}

	private IEnumerator TouchRemind()
	{
		GameplayState.Instance.isEnableInputScreenInterface = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0, 0);
		yield return StartCoroutine(otherPopupInterface.TwitchRemind());
		// Remind records a stage reminder before the popup hides.
		otherPopupInterface.AddIndexStageReminder();
		yield return StartCoroutine(otherPopupInterface.HideRatePopup());
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}

	private IEnumerator TouchDecline()
	{
		GameplayState.Instance.isEnableInputScreenInterface = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0, 0);
		yield return StartCoroutine(otherPopupInterface.TwitchDecline());
		// Decline marks the rate popup as done in RatePopupState.
		RatePopupState.Instance.isRatePopupDone = true;
		yield return StartCoroutine(otherPopupInterface.HideRatePopup());
		GameplayState.Instance.isEnableInputScreenInterface = true;
	}

	/// <summary>
	/// Restarts by reloading the current scene by name through Transition. In single player, the
	/// achievement check passes true only when the death or victory screen had been shown.
	/// </summary>
	private IEnumerator TouchRestartStage()
	{
		GameplayState.Instance.isEnableInputScreenInterface = false;
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			if (isDeathScreenCalled[(int)Hero.CURRENT] || isVictoryScreenCalled)
			{
				AchievementReportManager.Instance.CheckIllBeBack(true);
			}
		}
		SoundManager.Instance.StopAll();
		SoundManager.Instance.SetVolumeAll(1f);
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0, 0);
		yield return StartCoroutine(gameplayInterface.TwitchRestartStage());
		StartCoroutine(gameplayMusic.FadeOutAll());
		Transition.Instance.FadeLoad(Application.loadedLevelName, 0.75f, 0.75f, 0.0f);
	}

	/// <summary>
	/// Advances after the tap animation. Single player goes to the next stage, to a gallery scene,
	/// or to the story scene after the last index checked here. Local speedrace picks a random
	/// stage. Online sends the next signal and waits for the opponent.
	/// </summary>
	private IEnumerator TouchNextStage()
	{
		GameplayState.Instance.isEnableInputScreenInterface = false;
		SoundManager.Instance.StopAll();
		SoundManager.Instance.SetVolumeAll(1f);
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0, 0);
		yield return StartCoroutine(gameplayInterface.TwitchNextStage());
		if (!MultiplayerManager.Instance.HasOpponentData())
		{
			StartCoroutine(gameplayMusic.FadeOutAll());
			if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
			{
				AchievementReportManager.Instance.CheckIllBeBack(false);
			}
			if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
			{
				// From stage index 19, galleryCompleted rises only when it is exactly 10, then the
				// Story2 scene loads after a longer delay.
				if (PlayerState.Instance.indexStage == 19)
				{
					if (PlayerState.Instance.galleryCompleted == 10)
					{
						PlayerState.Instance.galleryCompleted++;
						if (!GameState.Instance.isDebugPlayerState)
						{
							PlayerState.Instance.SaveGalleryData();
						}
					}
					Transition.Instance.FadeLoad("Story2", 0.75f, 0.75f, 3.5f);
				}
				else
				{
					// After the increment, even indices load GalleryShow and odd ones load Stage
					// plus index + 1. Example: index 4 becomes 5 and loads Stage6; index 5 becomes
					// 6 and loads GalleryShow.
					PlayerState.Instance.indexStage++;
					if ((PlayerState.Instance.indexStage % 2) == 0)
					{
						Transition.Instance.FadeLoad("GalleryShow", 0.75f, 0.75f, 0.0f);
					}
					else
					{
						Transition.Instance.FadeLoad("Stage" + (PlayerState.Instance.indexStage + 1), 0.75f, 0.75f, 0.0f);
					}
				}
			}
			else if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
			{
				// Random.Range with ints excludes the upper bound, so this picks 1 to 20. Stage 7,
				// for example, sets index 6 and loads LocalSpeedrace7.
				int randomStage = UnityEngine.Random.Range(1, 21);
				PlayerState.Instance.indexStage = randomStage - 1;
				Transition.Instance.FadeLoad("LocalSpeedrace" + randomStage, 0.75f, 0.75f, 0.0f);
			}
		}
		else
		{
			onlineMultiplayer.SendNextSignal();
			if (!onlineMultiplayer.IsNextGameReady())
			{
				// While waiting, next is disabled and the hover marker is taken off it if it was
				// there.
				gameplayInterface.DisableNextStage(LocalizationManager.Instance.GetText("GameplayOnlineWaitPlayer"));
				if (currentHoverInstanceID == gameplayInterface.GetNextStageInstanceID())
				{
					gameplayInterface.DisableHover();
				}
				// Polls at a short fixed interval until the next game is ready or the opponent
				// stops playing.
				while (!onlineMultiplayer.IsNextGameReady() && onlineMultiplayer.IsOpponentPlaying())
				{
					yield return new WaitForSeconds(0.099999994f);
				}
			}
			if (onlineMultiplayer.IsNextGameReady())
			{
				StartCoroutine(gameplayMusic.FadeOutAll());
				PlayerState.Instance.indexStage = MultiplayerManager.Instance.GetNextStage();
				Transition.Instance.FadeLoad("Stage" + (PlayerState.Instance.indexStage + 1), 0.75f, 0.75f, 0.0f);
			}
			else
			{
				// The opponent left: next stays disabled, the hover moves to Exit, and menu input
				// comes back so the player can leave.
				gameplayInterface.DisableNextStage(LocalizationManager.Instance.GetText("GameplayOnlineOpponentLeft"));
				if (currentHoverInstanceID == gameplayInterface.GetNextStageInstanceID())
				{
					gameplayInterface.EnableHover();
					StartCoroutine(gameplayInterface.MoveHoverInScreen(gameplayInterface.GetExitToMenuInstanceID()));
					currentHoverInstanceID = gameplayInterface.GetExitToMenuInstanceID();
				}
				GameplayState.Instance.isEnableInputScreenInterface = true;
			}
		}		
	}

	/// <summary>
	/// Returns to the menu after the tap animation. Online, the quit packet is sent only while the
	/// opponent is still playing. The multiplayer state is then reset and background running
	/// switched off before Menu loads.
	/// </summary>
	private IEnumerator TouchExitToMenu()
	{
		GameplayState.Instance.isEnableInputScreenInterface = false;
		SoundManager.Instance.StopAll();
		SoundManager.Instance.SetVolumeAll(1f);
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0, 0);
		yield return StartCoroutine(gameplayInterface.TwitchExitToMenu());
		StartCoroutine(gameplayMusic.FadeOutAll());
		if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
		{
			AchievementReportManager.Instance.CheckIllBeBack(false);
		}
		if (MultiplayerManager.Instance.HasOpponentData())
		{
			if (onlineMultiplayer != null && onlineMultiplayer.IsOpponentPlaying())
			{
				MultiplayerManager.Instance.SendQuitPacket();
			}
			MultiplayerManager.Instance.Reset();
			Application.runInBackground = false;
		}
		Transition.Instance.FadeLoad("Menu", 0.75f, 0.75f, 0.0f);
	}

    /// <summary>
    /// Freezes only that player's firefly particles, and only while the system is alive.
    /// </summary>
    private void PauseAnimation(int playerIndex = (int)Hero.CURRENT)
    {
        if (fireflyParticle[playerIndex].IsAlive())
        {
            fireflyParticle[playerIndex].Pause();
        }
    }

    /// <summary>
    /// Restarts that player's firefly particles from their paused state, again only while the
    /// system is alive.
    /// </summary>
    private void ResumeAnimation(int playerIndex = (int)Hero.CURRENT)
    {
        if (fireflyParticle[playerIndex].IsAlive())
        {
            fireflyParticle[playerIndex].Play();
        }
    }
	
	/// <summary>
	/// Gives other components the interface object built in Awake.
	/// </summary>
	public GameplayInterface GetInterface()
	{
		return gameplayInterface;
	}
}
