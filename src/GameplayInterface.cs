/*
 * Holds the shared state of the gameplay interface: timing constants, score tables, and references
 * to scene objects, usually a GameObject stored with its Transform, Material or TextMesh, plus
 * pairs of "in" and "out" positions. The class declares no methods here; every value below is a
 * field or constant that any method of this partial class can read or change. Reference fields
 * start as null, numeric fields as zero and booleans as false until code assigns them. The two
 * screen-based values are the only ones computed, once, when the type is first initialised.
 */
using UnityEngine;
using SmartLocalization;


public partial class GameplayInterface
{
    // 2D Interface Display.
    private const float STEP_DURATION = 0.4f;
    /// <summary>
    /// The duration constants are plain floats in one shared unit; nothing here ties any of them to
    /// a specific animation. STEP_DURATION is five times TWITCH_DURATION (0.4 against 0.08).
    /// </summary>
    private const float TWITCH_DURATION = 0.08f;

    /// <summary>
    /// The hold value (1.25) is smaller than the show value (2.15), so a hold measured from the
    /// same start would end 0.9 before the show does.
    /// </summary>
    private const float BEGINNING_STAGE_NUMBER_NAME_HOLD_DURATION = 1.25f;
    private const float BEGINNING_STAGE_NUMBER_NAME_SHOW_DURATION = 2.15f;

    private const float ALMIGHTREE_SEEDLING_STEP_DURATION = 0.5f;

    private const float SHOW_SCORE_DURATION = 0.5f;
    /// <summary>
    /// The difficulty bonus value (2.0) is four times SHOW_SCORE_DURATION (0.5).
    /// </summary>
    private const float SHOW_DIFFICULTY_BONUS_DURATION = 2.0f;

    private const float HOLD_UNLOCK_PADLOCK_DURATION = 0.6f;
    /// <summary>
    /// HOLD_UNLOCK_PADLOCK_DURATION (0.6) followed by UNLOCK_PADLOCK_DURATION (1.5) adds up to 2.1
    /// when the two run one after the other.
    /// </summary>
    private const float UNLOCK_PADLOCK_DURATION = 1.5f;
    private const float RESUME_DURATION = 0.35f;

    private const float RESTART_STAGE_DURATION = 0.45f;

    private const float EXIT_TO_MENU_DURATION = 0.55f;

    private const float NEXT_STAGE_DURATION = 0.35f;

    private const float MOVE_HOVER_DURATION = 0.05f;

    /// <summary>
    /// SWIPE_MIN_DISTANCE, SWIPE_MAX_TIME and SWIPE_HELP_DIVISOR are kept together with the swipe
    /// state fields near the end of the class.
    /// </summary>
    private const float SWIPE_MIN_DISTANCE = 8000;
    private const float SWIPE_MAX_TIME = 0.4f;
    private const float SWIPE_HELP_DIVISOR = 1.75f;

    /// <summary>
    /// These are static readonly, so Screen.width is read once when the type is initialised and is
    /// not read again. A later resolution change leaves them unchanged. For a width of 1920 they
    /// come to 38.4 and 2112.
    /// </summary>
    private static readonly float HOVER_OFFSET_WIDTH = Screen.width * 0.02f;
    /// <summary>
    /// At 1.1 times the width, HELP_DISTANCE is always larger than the screen width it was computed
    /// from.
    /// </summary>
    private static readonly float HELP_DISTANCE = Screen.width * 1.1f;

    /// <summary>
    /// JOYSTICK_DEGREE_VALUE is a constant angle of 30 degrees.
    /// </summary>
    private const float JOYSTICK_DEGREE_VALUE = 30f;

    /// <summary>
    /// Both tables have four entries, so only indexes 0 to 3 are valid and any other index throws
    /// IndexOutOfRangeException. Index 0 gives 0 in both. As readonly instance fields, the array
    /// references cannot be replaced after construction, but their elements can still be written.
    /// For example, DIFFICULTY_BONUS[2] is 1500 and MINI_BLOCK_SCORE[2] is 50.
    /// </summary>
    private readonly int[] DIFFICULTY_BONUS = new int[4] { 0, 250, 1500, 5000 };
    private readonly int[] MINI_BLOCK_SCORE = new int[4] { 0, 25, 50, 100 };

    // ----------------------------------------> Interface <----------------------------------------
    // ---------> Sunsphere Dock <---------
    private GameObject sunsphereDock;
    /// <summary>
    /// The Transform is cached next to its GameObject, and the In/Out Vector3 pairs hold the two
    /// end positions for that element.
    /// </summary>
    private Transform sunsphereDockTransform;

    private Vector3 sunsphereDockInPosition;
    private Vector3 sunsphereDockOutPosition;

    /// <summary>
    /// isSunsphereDockIn starts as false, the C# default, until code sets it.
    /// </summary>
    private bool isSunsphereDockIn;

    // ---------> Sunsphere Number <---------
    private GameObject sunsphereNumber;
    private TextMesh sunsphereNumberTextMesh;

    // ---------> Map <---------
    private GameObject map;
    private Transform mapTransform;

    private Vector3 mapInPosition;
    private Vector3 mapOutPosition;

    /// <summary>
    /// mapScale is a single float rather than a Vector3, so it holds one uniform value.
    /// </summary>
    private float mapScale;

    /// <summary>
    /// The map has a third stored position, mapVictoryPosition, besides its in and out pair.
    /// </summary>
    private Vector3 mapVictoryPosition;

    // ---------> Mini Map <---------
    private GameObject miniMap;
    private Transform miniMapTransform;

    private Vector3 miniMapVictoryInPosition;
    private Vector3 miniMapVictoryOutPosition;

    private Material miniMapMaterial;

    // ---------> Mini Hero <---------
    private GameObject[] miniHero;
    /// <summary>
    /// miniHero and miniHeroTransform are separate arrays, so any code that indexes both with the
    /// same index needs them to have the same length.
    /// </summary>
    private Transform[] miniHeroTransform;

    private Vector3 miniHeroVictoryInPosition;
    private Vector3 miniHeroVictoryOutPosition;

    private float miniHeroScreenRatioOffset;

    // ---------> Mini Opponent <---------
    private GameObject miniOpponent;

    // ---------> Mini Block <---------
    private GameObject miniBlockRoot;
    private Transform miniBlockRootTransform;

    private Vector3 miniBlockRootVictoryInPosition;
    private Vector3 miniBlockRootVictoryOutPosition;

    /// <summary>
    /// miniBlock and miniBlockTransform are rectangular arrays, indexed as [row, column] with two
    /// indexes. miniBlockCount is stored separately and is not derived from the arrays' sizes.
    /// </summary>
    private GameObject[,] miniBlock;
    private Transform[,] miniBlockTransform;

    private int miniBlockCount;

    // ---------> Mini Block Small <---------
    private GameObject[,] miniBlockSmall;
    private Transform[,] miniBlockSmallTransform;

    /// <summary>
    /// fallRandomMiniBlock, fallRandomMiniBlockTransform and isEnableFallRandomMiniBlock are three
    /// separate arrays. Every element of the bool array is false when it is allocated.
    /// </summary>
    private GameObject[] fallRandomMiniBlock;
    private Transform[] fallRandomMiniBlockTransform;
    private bool[] isEnableFallRandomMiniBlock;

    // ---------> Black Layer <---------
    private GameObject blackLayer;
    private Material blackLayerMaterial;

    /// <summary>
    /// The side layers are arrays of GameObject and Material, while blackLayer itself is a single
    /// object.
    /// </summary>
    private GameObject[] blackLayerSide;
    private Material[] blackLayerSideMaterial;

    // ---------> BeginningStageNumber <---------
    private GameObject beginningStageNumber;
    private Material beginningStageNumberMaterial;

    private GameObject beginningStageNumberOutline;
    private Material beginningStageNumberOutlineMaterial;

    // ---------> BeginningStageName <---------
    private GameObject beginningStageName;
    private Material beginningStageNameMaterial;

    private GameObject beginningStageNameOutline;
    private Material beginningStageNameOutlineMaterial;
	
	// ---------> Additional Help <---------    
    private GameObject additionalHelp;
    private Transform additionalHelpTransform;
    private TextMesh additionalHelpTextMesh;
    private Material additionalHelpMaterial;
    
    private Vector3 additionalHelpInPosition;
    private Vector3 additionalHelpOutPosition;
    
    private GameObject additionalHelpOutline;
    private TextMesh additionalHelpOutlineTextMesh;
    private Material additionalHelpOutlineMaterial;

    // ---------> Help Root <---------
    private GameObject helpRoot;
    private Transform helpRootTransform;

    // ---------> Help Title <---------
    private GameObject helpTitle;
    private TextMesh helpTitleTextMesh;
    private Material helpTitleMaterial;
    /// <summary>
    /// helpTitleString and helpInfoString hold strings separately from the TextMesh objects that
    /// show text.
    /// </summary>
    private string[] helpTitleString;

    // ---------> Help Image <---------
    private GameObject[] helpImage;
    private Material[] helpImageMaterial;

    // ---------> Help Info <---------
    private GameObject helpInfo;
    private TextMesh helpInfoTextMesh;
    private Material helpInfoMaterial;
    private string[] helpInfoString;

    // ---------> Swipe Arrow Left <---------
    private GameObject swipeArrowLeft;
    private Material swipeArrowLeftMaterial;

    // ---------> Swipe Arrow Right <---------
    private GameObject swipeArrowRight;
    private Material swipeArrowRightMaterial;

    // ---------> To Continue <---------
    private GameObject toContinue;
    private Transform toContinueTransform;
    private BoxCollider toContinueCollider;
    /// <summary>
    /// The instance IDs are stored as plain ints and are 0 until they are assigned.
    /// </summary>
    private int toContinueInstanceID;
    private Material toContinueMaterial;

    /// <summary>
    /// toContinue stores two scale values: a normal one and a pressed one.
    /// </summary>
    private float toContinueScale;
    private float toContinuePressedScale;

    // ---------> Game Paused <---------
    private GameObject gamePaused;
    private Transform gamePausedTransform;

    private Vector3 gamePausedInPosition;
    private Vector3 gamePausedOutPosition;

    private Material gamePausedMaterial;

    // ---------> Hourglass <---------
    private GameObject hourglass;
    private Transform hourglassTransform;

    private Vector3 hourglassInPosition;
    private Vector3 hourglassOutPosition;

    // ---------> Padlock <---------
    private GameObject padlock;
    private Transform padlockTransform;
    private Animation padlockAnimation;

    private Vector3 padlockInPosition;
    private Vector3 padlockOutPosition;

    // ---------> ChallengesLocked <---------
    private GameObject challengesLocked;
    private Transform challengesLockedTransform;

    private Vector3 challengesLockedInPosition;
    private Vector3 challengesLockedOutPosition;

    private Material challengesLockedMaterial;

    // ---------> ChallengeToUnlock <---------
    private GameObject challengeToUnlock;
    private Transform challengeToUnlockTransform;

    private Vector3 challengeToUnlockInPosition;
    private Vector3 challengeToUnlockOutPosition;

    private Material challengeToUnlockMaterial;

    // ---------> ChallengeCheckbox <---------
    private GameObject[] challengeCheckbox;
    private Transform[] challengeCheckboxTransform;

    private Vector3[] challengeCheckboxInPosition;
    private Vector3[] challengeCheckboxOutPosition;

    private Renderer[] challengeCheckboxRenderer;
    private Material[] challengeCheckboxMaterial;

    // ---------> ChallengeTitle <---------
    private GameObject[] challengeTitle;
    private Transform[] challengeTitleTransform;

    private Vector3[] challengeTitleInPosition;
    private Vector3[] challengeTitleOutPosition;

    private Material[] challengeTitleMaterial;

    // ---------> ChallengeInfo <---------
    private GameObject[] challengeInfo;
    private Transform[] challengeInfoTransform;
    private TextMesh[] challengeInfoTextMesh;

    private Vector3[] challengeInfoInPosition;
    private Vector3[] challengeInfoOutPosition;

    private Material[] challengeInfoMaterial;

    // ---------> GameOver <---------
    private GameObject gameOver;
    private Transform gameOverTransform;

    private Vector3 gameOverInPosition;
    private Vector3 gameOverOutPosition;

    private Material gameOverMaterial;

    // ---------> Skull <---------
    private GameObject skull;
    private Transform skullTransform;

    private Vector3 skullInPosition;
    private Vector3 skullOutPosition;

    // ---------> AlmightreeMini <---------
    private GameObject almightreeMini;
    private Transform almightreeMiniTransform;

    private Vector3 almightreeMiniInPosition;
    private Vector3 almightreeMiniOutPosition;

    // ---------> AlmightreeSeedling <---------
    private GameObject almightreeSeedling;
    private Transform almightreeSeedlingTransform;

    private Material almightreeSeedlingMaterial;

    private Vector3 almightreeSeedlingInPosition;
    private Vector3 almightreeSeedlingOutPosition;

    // ---------> Resurrected <---------
    private GameObject resurrected;
    private Transform resurrectedTransform;

    private Material resurrectedMaterial;

    private Vector3 resurrectedInPosition;
    private Vector3 resurrectedOutPosition;

    // ---------> Score <---------
    private GameObject score;
    private Transform scoreTransform;
    private TextMesh scoreTextMesh;

    private Vector3 scoreInPosition;
    private Vector3 scoreOutPosition;
    /// <summary>
    /// Score is the only element here with a third stored position, scoreLastPosition, besides its
    /// in and out pair.
    /// </summary>
    private Vector3 scoreLastPosition;

    private Material scoreMaterial;

    // ---------> ScoreTitle <---------
    private GameObject scoreTitle;
    private Transform scoreTitleTransform;
    private TextMesh scoreTitleTextMesh;

    private Vector3 scoreTitleInPosition;
    private Vector3 scoreTitleOutPosition;

    private Material scoreTitleMaterial;

    // ---------> DifficultyBonusTitle <---------
    private GameObject difficultyBonusTitle;
    private Transform difficultyBonusTitleTransform;

    private Vector3 difficultyBonusTitleInPosition;
    private Vector3 difficultyBonusTitleOutPosition;

    private Material difficultyBonusTitleMaterial;

    // ---------> Trophy <---------
    private GameObject trophy;
    private Transform trophyTransform;

    private Vector3 trophyInPosition;
    private Vector3 trophyOutPosition;

    // ---------> Victory Stage Number <---------
    private GameObject victoryStageNumber;
    private Transform victoryStageNumberTransform;
    private TextMesh victoryStageNumberTextMesh;

    private Vector3 victoryStageNumberInPosition;
    private Vector3 victoryStageNumberOutPosition;

    private Material victoryStageNumberMaterial;

    // ---------> Victory Stage Name <---------
    private GameObject victoryStageName;
    private Transform victoryStageNameTransform;
    private TextMesh victoryStageNameTextMesh;

    private Vector3 victoryStageNameInPosition;
    private Vector3 victoryStageNameOutPosition;

    private Material victoryStageNameMaterial;

    // ---------> Hover Right <---------
    private GameObject hoverRight;
    private Transform hoverRightTransform;

    // ---------> Resume <---------
    private GameObject resume;
    private Transform resumeTransform;
    private int resumeInstanceID;

    private float resumeWidth;
    private float resumeHeight;
    /// <summary>
    /// screenInterfaceButtonScale and screenInterfaceButtonPressedScale sit in the Resume group,
    /// but their names are not tied to Resume. RestartStage, ExitToMenu and NextStage have no scale
    /// fields of their own.
    /// </summary>
    private float screenInterfaceButtonScale;
    private float screenInterfaceButtonPressedScale;

    private Vector3 resumeInPosition;
    private Vector3 resumeOutPosition;

    private Material resumeMaterial;

    /// <summary>
    /// targetHoverPosition, targetHoverWidth and targetHoverHeight hold one hover target, a
    /// position with a size, alongside hoverRightTransform.
    /// </summary>
    private Vector3 targetHoverPosition;
    private float targetHoverWidth;
    private float targetHoverHeight;

    // ---------> RestartStage <---------
    private GameObject restartStage;
    private Transform restartStageTransform;
    private int restartStageInstanceID;

    private float restartStageWidth;
    private float restartStageHeight;

    private Vector3 restartStageInPosition;
    private Vector3 restartStageOutPosition;

    private Material restartStageMaterial;

    // ---------> ExitToMenu <---------
    private GameObject exitToMenu;
    private Transform exitToMenuTransform;
    private int exitToMenuInstanceID;

    private float exitToMenuWidth;
    private float exitToMenuHeight;

    private Vector3 exitToMenuInPosition;
    private Vector3 exitToMenuOutPosition;

    private Material exitToMenuMaterial;

    // ---------> NextStage <---------
    private GameObject nextStage;
    private Transform nextStageTransform;
    private int nextStageInstanceID;

    private float nextStageWidth;
    private float nextStageHeight;

    private Vector3 nextStageInPosition;
    private Vector3 nextStageOutPosition;

    private Material nextStageMaterial;

    // ---------> Online Headline <---------
    private GameObject onlineHeadline;
    /// <summary>
    /// The online group holds only GameObject references, with no cached Transforms, Materials or
    /// positions. Three of the four have an outline counterpart, and onlineOpponentAvatar does not.
    /// </summary>
    private GameObject onlineOpponentName;
    private GameObject onlineOpponentStatus;
    private GameObject onlineOpponentAvatar;

    private GameObject onlineHeadlineOutline;
    private GameObject onlineOpponentNameOutline;
    private GameObject onlineOpponentStatusOutline;

    // ---------> Temp - Private use only <---------
    private Vector3 tempHoverPosition;
    private Vector3 tempHoverScale;
    private float currentAlpha;
    private Color tempColor;

    // ---------> Private - Used internally only <------- 
    private bool isShowCancelButtonProcessing;

    /// <summary>
    /// The swipe fields keep their values between calls. isSwipeGoing and isSwipeAligned start
    /// false; the positions, times and align values start at zero.
    /// </summary>
    private bool isSwipeGoing;
    private bool isSwipeAligned;
    private Vector2 startSwipePosition;
    private Vector2 currentSwipePosition;
    private float startSwipeTime;
    private float finishSwipeTime;
    /// <summary>
    /// sourceAlignPosition and targetAlignPosition are floats, so each holds one coordinate, not a
    /// full position.
    /// </summary>
    private float sourceAlignPosition;
    private float targetAlignPosition;
    /// <summary>
    /// previousAlignIndex and currentAlignIndex are both 0 at start, so they are equal until one of
    /// them is changed.
    /// </summary>
    private int previousAlignIndex;
    private int currentAlignIndex;

    // ---------> Game Avatar <---------
    protected const float AVATAR_BASESCALE = 0.02275f;
}
