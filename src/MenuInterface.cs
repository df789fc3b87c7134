/*
 * Holds the fields of one part of the partial MenuInterface class: tuning constants, cached
 * references to scene objects with their transforms and materials, and the changing swipe,
 * alignment and hover values. Many on-screen elements follow one pattern: a GameObject, its
 * Transform, an integer ID, a width and height, a pair of in and out positions and a Material.
 * Many of them also have an outline object with its own material. None of the instance fields has
 * an initializer, so every reference starts as null and every number, vector and flag starts at
 * its default until something assigns it.
 */
#region Using Directives

using Rewired;

using SmartLocalization;

using System;

using UnityEngine;

#endregion

public partial class MenuInterface
{
    #region Constants

    /// <summary>
    /// Hold durations differ by screen: 1.25 for selection and help, 1 for options, 0.5 for gallery
    /// and 0.6 for credits, so changing one screen's timing does not affect the others.
    /// </summary>
    private const float HOLD_SELECTION_DURATION = 1.25f;

    private const float HOLD_HELP_DURATION = 1.25f;
    /// <summary>
    /// Unlike the constants around it, this is static readonly because it depends on Screen.width,
    /// which is read once when the type is initialized; a width of 1920 gives 2112, and a later
    /// resolution change does not update it.
    /// </summary>
    private static readonly float HELP_GALLERY_DISTANCE = Screen.width * 1.1f;

    private const float HOLD_OPTIONS_DURATION = 1f;

    private const float HOLD_GALLERY_DURATION = 0.5f;

    private const float HOLD_CREDITS_DURATION = 0.6f;

    /// <summary>
    /// The title step (0.6) is set longer than the general step (0.4), so the two cannot be merged
    /// without changing one of the timings.
    /// </summary>
    private const float STEP_TITLE_DURATION = 0.6f;
    private const float STEP_DURATION = 0.4f;

    /// <summary>
    /// At 0.08 this is the shortest timing here apart from MOVE_HOVER_DURATION at 0.05.
    /// </summary>
    private const float TWITCH_DURATION = 0.08f;

    /// <summary>
    /// These two thresholds are independent constants; raising the distance or lowering the time
    /// each makes the swipe condition harder to meet only if both are checked together.
    /// </summary>
    private const float SWIPE_MIN_DISTANCE = 8000f;
    private const float SWIPE_MAX_TIME = 0.4f;
    /// <summary>
    /// Both divisors are nonzero constants, so dividing by them cannot fail; for example, 250
    /// divided by SWIPE_SELECTION_DIVISOR gives 2, while 250 divided by SWIPE_HELP_GALLERY_DIVISOR
    /// gives about 142.9.
    /// </summary>
    private const float SWIPE_SELECTION_DIVISOR = 125f;
    private const float SWIPE_HELP_GALLERY_DIVISOR = 1.75f;
    /// <summary>
    /// HOVER_OFFSET_WIDTH is a small fraction (0.15), while the online offsets are whole units (24
    /// and 2), so the two sets are on different scales and cannot be swapped for each other.
    /// </summary>
    private const float HOVER_OFFSET_WIDTH = 0.15f;
    private const float MOVE_HOVER_DURATION = 0.05f;
    private const float HOVER_ONLINE_OFFSET_WIDTH = 24f;
    private const float HOVER_ONLINE_OFFSET_HEIGHT = 2f;

    private const float SELECTION_DISTANCE = 8f;

    /// <summary>
    /// The leading space is part of the constant, so its length is four characters, not three.
    /// </summary>
    private const string INVITATION_INDICATOR = " <!>";

    #endregion

    #region Game Objects and Other Instances

    /// <summary>
    /// Stays null until assigned, like every other object reference in this part of the class.
    /// </summary>
    private GameObject interfaceRoot;

    // almighTree Deluxe Logo

    private GameObject almightreeLogo;
    /// <summary>
    /// The transform and material are held as separate references, so if almightreeLogo is replaced
    /// they must be reassigned too or they will keep pointing at the old object's parts.
    /// </summary>
    private Transform almightreeLogoTransform;
    private Material almightreeLogoMaterial;

    // Hover

    private GameObject hoverCenter;
    private Transform hoverCenterTransform;

    private GameObject hoverRight;
    private Transform hoverRightTransform;

    // Single Player Selection

    private GameObject singlePlayer;
    private Transform singlePlayerTransform;
    /// <summary>
    /// Held as a plain int that stays 0 until assigned; the same holds for every other InstanceID
    /// field here.
    /// </summary>
    private int singlePlayerInstanceID;
    private float singlePlayerWidth;
    private float singlePlayerHeight;
    private Material singlePlayerMaterial;

    private GameObject singlePlayerOutline;
    private Material singlePlayerOutlineMaterial;

    // Selection Logo

    private GameObject selectionLogo;
    private Transform selectionLogoTransform;
    /// <summary>
    /// Each in and out pair is stored once per element; both start at Vector3.zero, so an element
    /// moved between them before assignment stays at the origin.
    /// </summary>
    private Vector3 selectionLogoInPosition;
    private Vector3 selectionLogoOutPosition;
    private Material selectionLogoMaterial;

    private GameObject selectionLogoOutline;
    private Material selectionLogoOutlineMaterial;

    // Black Dock

    private GameObject blackDock;
    private Material blackDockMaterial;

    // Stage Title

    private GameObject stageTitle;
    private TextMesh stageTitleTextMesh;
    private Material stageTitleMaterial;

    private GameObject stageTitleOutline;
    private TextMesh stageTitleOutlineTextMesh;
    private Material stageTitleOutlineMaterial;

    // Map Stage

    private GameObject mapStageRoot;
    private Transform mapStageRootTransform;

    /// <summary>
    /// The objects, IDs and materials of the map stages are three separate arrays; nothing here
    /// makes them the same length, and each is null until created.
    /// </summary>
    private GameObject[] mapStage;
    private int[] mapStageInstanceID;
    private Material[] mapStageMaterial;

    // Stage Information

    private GameObject stageInfo;
    private TextMesh stageInfoTextMesh;
    private Material stageInfoMaterial;

    private GameObject stageInfoOutline;
    private TextMesh stageInfoOutlineTextMesh;
    private Material stageInfoOutlineMaterial;

    // Stage Lock

    private GameObject stageLock;
    private Material stageLockMaterial;

    // Swipe Arrows

    private GameObject[] swipeArrowLeft;
    private Material[] swipeArrowLeftMaterial;

    private GameObject[] swipeArrowRight;
    private Material[] swipeArrowRightMaterial;

    // Back Selection

    private GameObject backSelection;
    private Transform backSelectionTransform;
    private int backSelectionInstanceID;
    private float backSelectionWidth;
    private Vector3 backSelectionInPosition;
    private Vector3 backSelectionOutPosition;
    private Material backSelectionMaterial;

    private GameObject backSelectionOutline;
    private Material backSelectionOutlineMaterial;

    // Local Speedrace Selection

    private GameObject localSpeedrace;
    private Transform localSpeedraceTransform;
    private int localSpeedraceInstanceID;
    private float localSpeedraceWidth;
    private float localSpeedraceHeight;
    private Material localSpeedraceMaterial;

    private GameObject localSpeedraceOutline;
    private Material localSpeedraceOutlineMaterial;

    // Online Speedrace Selection

    private GameObject onlineSpeedrace;
    private Transform onlineSpeedraceTransform;
    private int onlineSpeedraceInstanceID;
    private float onlineSpeedraceWidth;
    private float onlineSpeedraceHeight;
    private Material onlineSpeedraceMaterial;

    private GameObject onlineSpeedraceOutline;
    private Material onlineSpeedraceOutlineMaterial;

    // Title Main Button Scales

    private float titleMainButtonScale;
    private float titleMainButtonPressedScale;

    // Help Selection

    private GameObject help;
    private Transform helpTransform;
    private int helpInstanceID;
    private float helpWidth;
    private float helpHeight;
    private Material helpMaterial;

    private GameObject helpOutline;
    private Material helpOutlineMaterial;

    // Black Layer for Help

    private GameObject blackLayer;
    private Material blackLayerMaterial;

    // Help Logo

    private GameObject helpLogo;
    private Transform helpLogoTransform;
    private Vector3 helpLogoInPosition;
    private Vector3 helpLogoOutPosition;
    private Material helpLogoMaterial;

    // Help Objects

    private GameObject helpRoot;
    private Transform helpRootTransform;

    // Help Title

    private GameObject helpTitle;
    private TextMesh helpTitleTextMesh;
    private Material helpTitleMaterial;

    /// <summary>
    /// The title strings are held apart from the helpImage array and from helpInfoString, so
    /// nothing in these fields keeps their counts equal.
    /// </summary>
    private string[] helpTitleString;

    // Help Image Set

    private GameObject[] helpImage;
    private Material[] helpImageMaterial;

    // More Help Logo

    private GameObject moreHelp;
    private Material moreHelpMaterial;

    // Help Information

    private GameObject helpInfo;
    private TextMesh helpInfoTextMesh;
    private Material helpInfoMaterial;

    /// <summary>
    /// A string array of its own, parallel in name only to helpTitleString.
    /// </summary>
    private string[] helpInfoString;

    // Back Help

    private GameObject backHelp;
    private Transform backHelpTransform;
    private int backHelpInstanceID;
    private Vector3 backHelpInPosition;
    private Vector3 backHelpOutPosition;
    private Material backHelpMaterial;

    // Options Selection

    private GameObject options;
    private Transform optionsTransform;
    private int optionsInstanceID;
    private float optionsWidth;
    private float optionsHeight;
    private Material optionsMaterial;

    private GameObject optionsOutline;
    private Material optionsOutlineMaterial;

    // Options Logo

    private GameObject optionsLogo;
    private Transform optionsLogoTransform;
    private Vector3 optionsLogoInPosition;
    private Vector3 optionsLogoOutPosition;
    private Material optionsLogoMaterial;

    private GameObject optionsLogoOutline;
    private Material optionsLogoOutlineMaterial;

    // Music Volume Option

    private GameObject music;
    private Transform musicTransform;
    private int musicInstanceID;
    private float musicWidth;
    private float musicHeight;
    private Vector3 musicInPosition;
    private Vector3 musicOutPosition;
    private Material musicMaterial;

    private GameObject musicOutline;
    private Material musicOutlineMaterial;

    // Sound Volume Option

    private GameObject sound;
    private Transform soundTransform;
    private int soundInstanceID;
    private float soundWidth;
    private float soundHeight;
    private Vector3 soundInPosition;
    private Vector3 soundOutPosition;
    private Material soundMaterial;

    private GameObject soundOutline;
    private Material soundOutlineMaterial;

    // Difficulty Option

    private GameObject difficulty;
    private Transform difficultyTransform;
    private int difficultyInstanceID;
    private float difficultyWidth;
    private float difficultyHeight;
    private Vector3 difficultyInPosition;
    private Vector3 difficultyOutPosition;
    private Material difficultyMaterial;

    private GameObject difficultyOutline;
    private Material difficultyOutlineMaterial;

    // Graphics Option

    private GameObject graphics;
    private Transform graphicsTransform;
    private int graphicsInstanceID;
    private float graphicsWidth;
    private float graphicsHeight;
    private Vector3 graphicsInPosition;
    private Vector3 graphicsOutPosition;
    private Material graphicsMaterial;

    private GameObject graphicsOutline;
    private Material graphicsOutlineMaterial;

    // Controls Option

    private GameObject controls;
    private Transform controlsTransform;
    private int controlsInstanceID;
    private float controlsWidth;
    private float controlsHeight;
    private Vector3 controlsInPosition;
    private Vector3 controlsOutPosition;
    private Material controlsMaterial;

    private GameObject controlsOutline;
    private Material controlsOutlineMaterial;

    // Language Option

    private GameObject language;
    private Transform languageTransform;
    private int languageInstanceID;
    private float languageWidth;
    private float languageHeight;
    private Vector3 languageInPosition;
    private Vector3 languageOutPosition;
    private Material languageMaterial;

    private GameObject languageOutline;
    private Material languageOutlineMaterial;

    // Options Button Scales

    private float optionsButtonScale;
    private float optionsButtonPressedScale;

    // Back Options

    private GameObject backOptions;
    private Transform backOptionsTransform;
    private int backOptionsInstanceID;
    private Vector3 backOptionsInPosition;
    private Vector3 backOptionsOutPosition;
    private Material backOptionsMaterial;

    private GameObject backOptionsOutline;
    private Material backOptionsOutlineMaterial;

    // Gallery Selection

    private GameObject gallery;
    private Transform galleryTransform;
    private int galleryInstanceID;
    private float galleryWidth;
    private float galleryHeight;
    private Material galleryMaterial;

    private GameObject galleryOutline;
    private Material galleryOutlineMaterial;

    // Gallery Logo

    private GameObject galleryLogo;
    private Transform galleryLogoTransform;
    private Vector3 galleryLogoInPosition;
    private Vector3 galleryLogoOutPosition;
    private Material galleryLogoMaterial;

    // Gallery Image Set

    private GameObject galleryRoot;
    private Transform galleryRootTransform;
    /// <summary>
    /// Like the map stage fields, the gallery images keep objects, IDs and materials in three
    /// arrays that are not tied together here.
    /// </summary>
    private GameObject[] galleryImage;
    private int[] galleryImageInstanceID;
    private Material[] galleryImageMaterial;

    // More Gallery Logo

    private GameObject moreGallery;
    private Material moreGalleryMaterial;

    // Back Gallery

    private GameObject backGallery;
    private Transform backGalleryTransform;
    private int backGalleryInstanceID;
    private Vector3 backGalleryInPosition;
    private Vector3 backGalleryOutPosition;
    private Material backGalleryMaterial;

    // Back Scales

    private float backScale;
    private float backPressedScale;

    // Credits Selection

    private GameObject credits;
    private Transform creditsTransform;
    private int creditsInstanceID;
    private float creditsWidth;
    private float creditsHeight;
    private Material creditsMaterial;

    private GameObject creditsOutline;
    private Material creditsOutlineMaterial;

    // Title Side Button Scales

    private float titleSideButtonScale;
    private float titleSideButtonPressedScale;

    // Credits Logo

    private GameObject creditsLogo;
    private Transform creditsLogoTransform;
    private Vector3 creditsLogoInPosition;
    private Vector3 creditsLogoOutPosition;
    private Material creditsLogoMaterial;

    private GameObject creditsLogoOutline;
    private Material creditsLogoOutlineMaterial;

    // Rate Us Button

    private GameObject rateUs;
    private Transform rateUsTransform;
    private int rateUsInstanceID;
    private float rateUsWidth;
    private float rateUsHeight;
    private Vector3 rateUsInPosition;
    private Vector3 rateUsOutPosition;
    private Material rateUsMaterial;

    private GameObject rateUsOutline;
    private Material rateUsOutlineMaterial;

    // Watch Us Button

    private GameObject watchUs;
    private Transform watchUsTransform;
    private int watchUsInstanceID;
    private float watchUsWidth;
    private float watchUsHeight;
    private Vector3 watchUsInPosition;
    private Vector3 watchUsOutPosition;
    private Material watchUsMaterial;

    private GameObject watchUsOutline;
    private Material watchUsOutlineMaterial;

    // Follow Us Button

    private GameObject followUs;
    private Transform followUsTransform;
    private int followUsInstanceID;
    private float followUsWidth;
    private float followUsHeight;
    private Vector3 followUsInPosition;
    private Vector3 followUsOutPosition;
    private Material followUsMaterial;

    private GameObject followUsOutline;
    private Material followUsOutlineMaterial;

    // Like Us Button

    private GameObject likeUs;
    private Transform likeUsTransform;
    private int likeUsInstanceID;
    private float likeUsWidth;
    private float likeUsHeight;
    private Vector3 likeUsInPosition;
    private Vector3 likeUsOutPosition;
    private Material likeUsMaterial;

    private GameObject likeUsOutline;
    private Material likeUsOutlineMaterial;

    // Mail Us Button

    private GameObject mailUs;
    private Transform mailUsTransform;
    private int mailUsInstanceID;
    private float mailUsWidth;
    private float mailUsHeight;
    private Vector3 mailUsInPosition;
    private Vector3 mailUsOutPosition;
    private Material mailUsMaterial;

    private GameObject mailUsOutline;
    private Material mailUsOutlineMaterial;

    // Credits Button Scales

    private float creditsButtonScale;
    /// <summary>
    /// A separate pair from titleSideButtonScale and optionsButtonScale, so credits buttons can be
    /// scaled on their own.
    /// </summary>
    private float creditsButtonPressedScale;

    // Music Credit

    private GameObject ixnoRexMusic;
    private Transform ixnoRexMusicTransform;
    private int ixnoRexMusicInstanceID;
    private float ixnoRexMusicWidth;
    private float ixnoRexMusicHeight;
    private Vector3 ixnoRexMusicInPosition;
    private Vector3 ixnoRexMusicOutPosition;
    private Material ixnoRexMusicMaterial;

    private GameObject ixnoRexMusicOutline;
    private Material ixnoRexMusicOutlineMaterial;

    // Talsazo Small Logo

    private GameObject talsazoLogoSmall;
    private Transform talsazoLogoSmallTransform;
    private int talsazoLogoSmallInstanceID;
    private float talsazoLogoSmallWidth;
    private float talsazoLogoSmallHeight;
    private Vector3 talsazoLogoSmallInPosition;
    private Vector3 talsazoLogoSmallOutPosition;
    private Material talsazoLogoSmallMaterial;

    // Creator

    private GameObject creator;
    private Material creatorMaterial;

    private GameObject creatorOutline;
    private Material creatorOutlineMaterial;

    // Back Credits

    private GameObject backCredits;
    private Transform backCreditsTransform;
    private int backCreditsInstanceID;
    private Vector3 backCreditsInPosition;
    private Vector3 backCreditsOutPosition;
    private Material backCreditsMaterial;

    private GameObject backCreditsOutline;
    private Material backCreditsOutlineMaterial;
    
    #endregion

    #region Variables

    /// <summary>
    /// Swipe positions default to Vector2.zero and the times to 0, so a swipe that reads them
    /// before any touch sees the origin at time 0.
    /// </summary>
    private Vector2 startSwipePosition;
    private Vector2 currentSwipePosition;
    private float startSwipeTime;
    private float finishSwipeTime;

    /// <summary>
    /// Both default to 0, so the source and target start out equal.
    /// </summary>
    private float sourceAlignPosition;
    private float targetAlignPosition;

    /// <summary>
    /// Null until created; the previous and current indices are separate arrays, so copying one to
    /// the other needs an element copy, since assigning the field alone would make both names share
    /// one array.
    /// </summary>
    private int[] previousAlignIndex;
    private int[] currentAlignIndex;

    private Vector3 targetHoverPosition;
    /// <summary>
    /// A default Quaternion is all zeros, not Quaternion.identity, so this must be assigned before
    /// it is used as a rotation.
    /// </summary>
    private Quaternion targetHoverRotation;
    private float targetHoverWidth;
    private float targetHoverHeight;
    /// <summary>
    /// These temp fields are shared scratch values, so anything written to them can be overwritten
    /// by the next use.
    /// </summary>
    private Vector3 tempHoverPosition;
    private Quaternion tempHoverRotation;
    private Vector3 tempHoverScale;

    /// <summary>
    /// Starts at 0, which is fully transparent if it is used as an alpha.
    /// </summary>
    private float currentAlpha;

    /// <summary>
    /// A default Color is (0, 0, 0, 0), transparent black, until a value is copied in.
    /// </summary>
    private Color tempColor;
    
    /// <summary>
    /// Both swipe flags start false, as does isInvitationShown below.
    /// </summary>
    private bool isSwipeGoing;
    private bool isSwipeAligned;

    private bool isInvitationShown;

    #endregion
}
