/*
 * Central table of asset paths, grouped by the folder prefix each string starts with: fonts,
 * faces, effects, interface, help pages, menu, stage maps, opening, config, music and sounds. It
 * holds no state and no logic. Other code names a constant instead of repeating the string, so
 * moving an asset means editing only its entry here. Single paths are const, while lists are
 * static readonly arrays because C# arrays cannot be const.
 */
using UnityEngine;

public class AssetLibrary {

	//////////////////////
	// Font ///////////////
	//////////////////////

	public const string LATIN_FONT = "Font/TinBird";
	/// <summary>
	/// Fonts are split by script, Latin, Cyrillic and a logographic fallback, plus a separate font
	/// used for numbers.
	/// </summary>
	public const string CYRILLIC_FONT = "Font/PTSans";
	public const string LOGOGRAPHIC_FONT = "Font/DroidSansFallback";
	public const string NUMBER_FONT = "Font/Monoalphabet";

	//////////////////////
	// Geometry ///////////
	//////////////////////

	public const string MODIFIED_PLANE = "Geometry/ModifiedPlane";

	//////////////////////
	// Face ///////////////
	//////////////////////

	public const string ACTION_FACE = "Face/ActionFace";
	/// <summary>
	/// Each face is its own asset and none is derived from another, so every new expression needs
	/// its own constant.
	/// </summary>
	public const string BAD_DREAM_FACE = "Face/BadDreamFace";
	public const string CONFUSED_FACE = "Face/ConfusedFace";
	public const string HIGH_PAIN_FACE = "Face/HighPainFace";
	public const string LOOK_BEHIND_FACE = "Face/LookBehindFace";
	public const string LOOK_LEFT_FACE = "Face/LookLeftFace";
	public const string LOOK_RIGHT_FACE = "Face/LookRightFace";
	public const string LOW_PAIN_LEFT_FACE = "Face/LowPainLeftFace";
	public const string LOW_PAIN_RIGHT_FACE = "Face/LowPainRightFace";
	public const string MEDIUM_PAIN_FACE = "Face/MediumPainFace";
	public const string NORMAL_FACE = "Face/NormalFace";
	public const string PITIFUL_FACE = "Face/PitifulFace";
	public const string RUN_FACE = "Face/RunFace";
	public const string SERIOUS_FACE = "Face/SeriousFace";
	public const string SLEEP_FACE = "Face/SleepFace";

	//////////////////////
	// Effect /////////////
	//////////////////////

	public static readonly string[] CLOUD_PLANE = {"Effect/CloudPlane1", "Effect/CloudPlane2", "Effect/CloudPlane3", "Effect/CloudPlane4"};
	/// <summary>
	/// The two arm paths are separate constants rather than an array like CLOUD_PLANE, so callers
	/// name each one directly.
	/// </summary>
	public const string ARM_PLANT_1 = "Effect/ArmPlant1";
	public const string ARM_PLANT_2 = "Effect/ArmPlant2";
	public const string AURA = "Effect/Aura";
	public const string BLACK_DOCK = "Effect/BlackDock";
	public const string BLACK_DOCK_GAME_MODE_INFO = "Effect/BlackDockGameModeInfo";
	public const string BLACK_LAYER = "Effect/BlackLayer";
	public const string BLACK_LAYER_SIDE = "Effect/BlackLayerSide";
	/// <summary>
	/// Four variants at indexes 0 to 3 map to Firefly1 to Firefly4, the same 1-based naming under a
	/// 0-based index that CLOUD_PLANE uses. Being static readonly fixes the array reference, but
	/// its elements can still be reassigned at run time.
	/// </summary>
	public static readonly string[] FIREFLY = {"Effect/Firefly1", "Effect/Firefly2", "Effect/Firefly3", "Effect/Firefly4"};
	public const string DREAM_LAYER = "Effect/DreamLayer";
	public const string PLANTSPORTATION = "Effect/Plantsportation";
	public const string SHADOW = "Effect/Shadow";
	public const string VIGNETTE_LAYER = "Effect/VignetteLayer";
	public const string HERO_GHOST = "Effect/HeroGhost";
	public const string HOVER_CENTER = "Effect/HoverCenter";
	public const string HOVER_RIGHT = "Effect/HoverRight";

	//////////////////////
	// GUI ////////////////
	//////////////////////

	public const string CAMERA_JOYSTICK = "Camera/CameraJoystick";
	/// <summary>
	/// The two Camera entries sit in a different folder from the GameplayInterface entries that
	/// follow, though they share this section.
	/// </summary>
	public const string CAMERA_INTERFACE = "Camera/CameraInterface";
	public const string ARROW_BUTTON = "GameplayInterface/ArrowButton";
	public const string JOYSTICK = "GameplayInterface/Joystick";
	public const string ACTION_TARGET_BUTTON = "GameplayInterface/ActionTargetButton";
	public const string ACTION_SOURCE_BUTTON = "GameplayInterface/ActionSourceButton";
	public const string CANCEL_BUTTON = "GameplayInterface/CancelButton";
	public const string UNDO_BUTTON = "GameplayInterface/UndoButton";
	public const string PAUSE_BUTTON = "GameplayInterface/PauseButton";
	public const string MINI_MAP = "GameplayInterface/MiniMap";
	public const string MINI_HERO = "GameplayInterface/MiniHero";
	/// <summary>
	/// Red and blue marker variants sit beside the plain MINI_HERO marker.
	/// </summary>
	public const string MINI_HERO_RED = "GameplayInterface/MiniHeroRed";
	public const string MINI_HERO_BLUE = "GameplayInterface/MiniHeroBlue";
	public const string MINI_BLOCK = "GameplayInterface/MiniBlock";
	public const string DEFAULT_PROFILE_PICTURE = "GameplayInterface/DefaultProfilePicture";
	public const string SUNSPHERE_DOCK = "GameplayInterface/SunsphereDock";
	public const string HOURGLASS = "GameplayInterface/Hourglass";
	public const string ALMIGHTREE_MINI = "GameplayInterface/AlmightreeMini";
	public const string TROPHY = "GameplayInterface/Trophy";
	public const string SKULL = "GameplayInterface/Skull";
	public const string PADLOCK = "GameplayInterface/Padlock";
	public const string WIN_LOGO = "GameplayInterface/WinLogo";
	public const string CHECKBOX_COMPLETE = "GameplayInterface/CheckboxComplete";
	public const string CHECKBOX_INCOMPLETE = "GameplayInterface/CheckboxIncomplete";

	//////////////////////
	// Help ///////////////
	//////////////////////

	public const string ARROW_HELPER = "Help/ArrowHelper";
	public const string BLOCK_HELPER = "Help/BlockHelper";
	/// <summary>
	/// Jagged array of help pages with 20 outer entries, the same count as MAP_STAGE. Entry i holds
	/// pages named Help(i+1)-n, so HELP[1] has Help2-1 to Help2-3 while HELP[4] is empty. The empty
	/// inner arrays keep the positions aligned, so callers should check Length before reading [0]
	/// rather than assume every entry has a page.
	/// </summary>
	public static readonly string[][] HELP = new string[][] {new string[] {"Help/Help1-1"}, new string[] {"Help/Help2-1", "Help/Help2-2", "Help/Help2-3"}, new string[] {"Help/Help3-1"}, new string[] {"Help/Help4-1", "Help/Help4-2", "Help/Help4-3"}, new string[] {}, new string[] {"Help/Help6-1"}, new string[] {}, new string[] {}, new string[] {"Help/Help9-1"}, new string[] {"Help/Help10-1", "Help/Help10-2"}, new string[] {}, new string[] {}, new string[] {}, new string[] {"Help/Help14-1"}, new string[] {"Help/Help15-1"}, new string[] {}, new string[] {}, new string[] {"Help/Help18-1"}, new string[] {"Help/Help19-1"}, new string[] {}};

	//////////////////////
	// Menu ///////////////
	//////////////////////

	public const string ALMIGHTREE_LOGO_1 = "MenuInterface/AlmightreeLogo1";
	public const string ALMIGHTREE_LOGO_2 = "MenuInterface/AlmightreeLogo2";
	public const string TALSAZO_LOGO_SMALL = "MenuInterface/TalsazoLogoSmall";
	public const string SWIPE_ARROW = "MenuInterface/SwipeArrow";
	public const string SWIPE_ARROW_FADE = "MenuInterface/SwipeArrowFade";
	public const string STAGE_LOCK = "MenuInterface/StageLock";
	public const string GOOGLE_PLAY_ACHIEVEMENTS = "MenuInterface/GooglePlayAchievements";
	public const string GOOGLE_PLAY_LEADERBOARD = "MenuInterface/GooglePlayLeaderboard";

	//////////////////////
	// MapStage ///////////
	//////////////////////

	public static readonly string[] MAP_STAGE = {"MapStage/MapStage1", "MapStage/MapStage2", "MapStage/MapStage3", "MapStage/MapStage4", "MapStage/MapStage5", "MapStage/MapStage6", "MapStage/MapStage7", "MapStage/MapStage8", "MapStage/MapStage9", "MapStage/MapStage10", "MapStage/MapStage11", "MapStage/MapStage12", "MapStage/MapStage13", "MapStage/MapStage14", "MapStage/MapStage15", "MapStage/MapStage16", "MapStage/MapStage17", "MapStage/MapStage18", "MapStage/MapStage19", "MapStage/MapStage20"};

	//////////////////////
	// Opening ////////////
	//////////////////////

	public const string PELRILIN = "Opening/Pelrilin";
	public const string TALSAZO_LOGO_BIG = "Opening/TalsazoLogoBig";
	public const string BACKDROP_TALSAZO_LOGO = "Opening/BackdropTalsazoLogo";
	public const string COVER_1 = "Opening/Cover1";
	public const string COVER_2 = "Opening/Cover2";
	public const string GALLEDEX_LOGO = "Opening/GalleDexLogo";
	public const string MELDALIA_LOGO = "Opening/MeldaLiaLogo";
	public const string DIFFICULTY_CIRCLE = "Opening/DifficultyCircle";
	public const string NOTE_SIGN = "Opening/NoteSign";

	//////////////////////
	// Config /////////////
	//////////////////////

	public const string GALLERY_SETTING_CONFIG = "Config/GallerySettingConfig";
	/// <summary>
	/// The story event and subtitle configs come in 1 and 2 pairs that share their numbering with
	/// STORY_1_MUSIC and STORY_2_MUSIC.
	/// </summary>
	public const string STAGE_SETTING_CONFIG = "Config/StageSettingConfig";
	public const string STORY_1_EVENT_CONFIG = "Config/Story1EventConfig";
	public const string STORY_2_EVENT_CONFIG = "Config/Story2EventConfig";
	public const string STORY_1_SUBTITLE_CONFIG = "Config/Story1SubtitleConfig";
	public const string STORY_2_SUBTITLE_CONFIG = "Config/Story2SubtitleConfig";

	//////////////////////
	// Music //////////////
	//////////////////////

	public const string STORY_1_MUSIC = "Music/Story1";
	public const string STORY_2_MUSIC = "Music/Story2";
	public const string MENU_MUSIC = "Music/Menu";
	/// <summary>
	/// Wake music is split into an intro track and a loop track, the same split used for the
	/// gameplay and victory music below.
	/// </summary>
	public const string WAKE_INTRO_MUSIC = "Music/WakeIntro";
	public const string WAKE_LOOP_MUSIC = "Music/WakeLoop";
	public const string FALL_MUSIC = "Music/Fall";
	/// <summary>
	/// Four intro tracks match by index the four loop tracks on the next line, so Gameplay2Intro
	/// pairs with Gameplay2Loop at index 1. Both arrays must keep the same length and order.
	/// </summary>
	public static readonly string[] GAMEPLAY_INTRO_MUSIC = {"Music/Gameplay1Intro", "Music/Gameplay2Intro", "Music/Gameplay3Intro", "Music/Gameplay4Intro"};
	public static readonly string[] GAMEPLAY_LOOP_MUSIC = {"Music/Gameplay1Loop", "Music/Gameplay2Loop", "Music/Gameplay3Loop", "Music/Gameplay4Loop"};
	/// <summary>
	/// Victory music uses the same intro and loop split as WAKE_INTRO_MUSIC and WAKE_LOOP_MUSIC.
	/// </summary>
	public const string VICTORY_INTRO_MUSIC = "Music/VictoryIntro";
	public const string VICTORY_LOOP_MUSIC = "Music/VictoryLoop";

	//////////////////////
	// Sound //////////////
	//////////////////////

	public static readonly string[] GALLERY = {"Gallery/Gallery1", "Gallery/Gallery2", "Gallery/Gallery3", "Gallery/Gallery4", "Gallery/Gallery5", "Gallery/Gallery6", "Gallery/Gallery7", "Gallery/Gallery8", "Gallery/Gallery9", "Gallery/Gallery10", "Gallery/Gallery11"};
	public const string INTERFACE_TAP = "Sound/InterfaceTap";
	public const string INTERFACE_SLIDE = "Sound/InterfaceSlide";
	public const string SUNSPHERE_GET = "Sound/SunsphereGet";
	/// <summary>
	/// The two footstep variants are separate constants rather than an array, so any choice between
	/// them is made by the caller.
	/// </summary>
	public const string FOOTSTEP_1 = "Sound/Footstep1";
	public const string FOOTSTEP_2 = "Sound/Footstep2";
	public const string HERO_CLIMB = "Sound/HeroClimb";
	public const string HERO_DROP = "Sound/HeroDrop";
	/// <summary>
	/// Shatter sounds are two quake variants and one fall.
	/// </summary>
	public const string SHATTER_QUAKE_1 = "Sound/ShatterQuake1";
	public const string SHATTER_QUAKE_2 = "Sound/ShatterQuake2";
	public const string SHATTER_FALL = "Sound/ShatterFall";
	public const string ALMIGHTREE_SEEDLING_RESURRECT = "Sound/AlmightreeSeedlingResurrect";
	/// <summary>
	/// Plantsportation cues cover target, source, cancel and an unable case, matching the
	/// ACTION_TARGET_BUTTON, ACTION_SOURCE_BUTTON and CANCEL_BUTTON interface names.
	/// </summary>
	public const string PLANTSPORTATION_TARGET = "Sound/PlantsportationTarget";
	public const string PLANTSPORTATION_SOURCE = "Sound/PlantsportationSource";
	public const string PLANTSPORTATION_CANCEL = "Sound/PlantsportationCancel";
	public const string PLANTSPORTATION_UNABLE = "Sound/PlantsportationUnable";
	/// <summary>
	/// DANDELISHOCK and COCONACANNON each have two sounds, ZAP or SHOOT plus HIT, while
	/// VAMPIRETHORN has a single UP_DOWN sound.
	/// </summary>
	public const string DANDELISHOCK_ZAP = "Sound/DandelishockZap";
	public const string DANDELISHOCK_HIT = "Sound/DandelishockHit";
	public const string VAMPIRETHORN_UP_DOWN = "Sound/VampirethornUpDown";
	public const string COCONACANNON_SHOOT = "Sound/CoconacannonShoot";
	public const string COCONACANNON_HIT = "Sound/CoconacannonHit";
}
