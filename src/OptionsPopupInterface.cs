/*
 * Declares the constants and cached fields that the options popup class shares across its partial
 * parts: timing values, a screen-relative hover offset, and references to scene objects for each
 * option group. Title entries cache only a GameObject and its Material. Each text option entry
 * also caches its Transform, TextMesh, instance ID, a width and a height, and this seven-field
 * pattern repeats for music, sound, difficulty, graphics, language and the Default and Apply
 * buttons. Control rebinding entries use the same seven fields, but as arrays for each action.
 * Button scales, reusable hover and colour values, and a creation flag that starts false complete
 * the shared state.
 */
using UnityEngine;
using Rewired;
using SmartLocalization;

public partial class OptionsPopupInterface {
	#region Constants
	/// <summary>
	/// The three timing values are relative to one another: the twitch time is a fifth of the step
	/// time (0.08 against 0.4).
	/// </summary>
	private const float STEP_DURATION = 0.4f;
	/// <summary>
	/// At 0.08 this is longer than the 0.05 hover move below, so a hover slide takes less time than
	/// one twitch.
	/// </summary>
	private const float TWITCH_DURATION = 0.08f;
	/// <summary>
	/// The shortest of the three timing constants.
	/// </summary>
	private const float MOVE_HOVER_DURATION = 0.05f;
	/// <summary>
	/// Static readonly rather than const because Screen.width is only known at run time. It is read
	/// once, when the type's static fields are initialised, so a screen 1920 pixels wide gives 1920
	/// * 0.02 = 38.4, and that value stays fixed even if the screen width later changes.
	/// </summary>
	private readonly static float HOVER_OFFSET_WIDTH = Screen.width * 0.02f;
	#endregion

	#region Members
	/// <summary>
	/// Like every other object reference in this class, this field is null until assigned.
	/// </summary>
	private GameObject optionsPopupRoot;

	//Options hover
	private GameObject hoverCenter;
	/// <summary>
	/// Kept next to hoverCenter. The tempHoverPosition, tempHoverRotation and tempHoverScale fields
	/// near the end of the class are a Vector3, a Quaternion and a Vector3, the same three parts a
	/// Transform holds.
	/// </summary>
	private Transform hoverCenterTransform;

	//Music
	private GameObject musicTitle;
	/// <summary>
	/// Titles keep only the object and its Material. Unlike the option entries they have no
	/// Transform, TextMesh, size or instance ID field.
	/// </summary>
	private Material musicTitleMaterial;
	/// <summary>
	/// Each text option entry repeats seven fields: object, Transform, TextMesh, instance ID,
	/// width, height and Material. This On/Off pair sets the pattern that the later groups reuse.
	/// </summary>
	private GameObject musicOn;
	private Transform musicOnTransform;
	private TextMesh musicOnTextMesh;
	/// <summary>
	/// Unity instance IDs differ between live objects, so this int and musicOffInstanceID tell the
	/// two music entries apart with a plain integer comparison.
	/// </summary>
	private int musicOnInstanceID;
	/// <summary>
	/// Width and height are kept as separate floats for each entry. The targetHoverWidth and
	/// targetHoverHeight fields later in the class have the same shape.
	/// </summary>
	private float musicOnWidth;
	private float musicOnHeight;
	private Material musicOnMaterial;
	private GameObject musicOff;
	private Transform musicOffTransform;
	private TextMesh musicOffTextMesh;
	private int musicOffInstanceID;
	private float musicOffWidth;
	private float musicOffHeight;
	/// <summary>
	/// Each entry has its own Material field, so the On and Off entries hold separate references.
	/// </summary>
	private Material musicOffMaterial;

	//Sound
	private GameObject soundTitle;
	/// <summary>
	/// The sound title has the same two fields as the music title.
	/// </summary>
	private Material soundTitleMaterial;
	/// <summary>
	/// The sound On/Off pair has the same seven-field layout as the music pair.
	/// </summary>
	private GameObject soundOn;
	private Transform soundOnTransform;
	private TextMesh soundOnTextMesh;
	private int soundOnInstanceID;
	private float soundOnWidth;
	private float soundOnHeight;
	private Material soundOnMaterial;
	private GameObject soundOff;
	private Transform soundOffTransform;
	private TextMesh soundOffTextMesh;
	private int soundOffInstanceID;
	private float soundOffWidth;
	private float soundOffHeight;
	private Material soundOffMaterial;

	//Difficulty
	private GameObject difficultyTitle;
	private Material difficultyTitleMaterial;
	/// <summary>
	/// This group has three entries instead of two: easy, normal and hard, each with the full seven
	/// fields.
	/// </summary>
	private GameObject difficultyEasy;
	private Transform difficultyEasyTransform;
	private TextMesh difficultyEasyTextMesh;
	private int difficultyEasyInstanceID;
	private float difficultyEasyWidth;
	private float difficultyEasyHeight;
	private Material difficultyEasyMaterial;
	private GameObject difficultyNormal;
	private Transform difficultyNormalTransform;
	private TextMesh difficultyNormalTextMesh;
	private int difficultyNormalInstanceID;
	private float difficultyNormalWidth;
	private float difficultyNormalHeight;
	private Material difficultyNormalMaterial;
	private GameObject difficultyHard;
	private Transform difficultyHardTransform;
	private TextMesh difficultyHardTextMesh;
	private int difficultyHardInstanceID;
	private float difficultyHardWidth;
	private float difficultyHardHeight;
	private Material difficultyHardMaterial;

	//Graphics (full screen, windowed)
	private GameObject graphicsTitle;
	private Material graphicsTitleMaterial;
	/// <summary>
	/// The display block holds two titles (graphicsTitle and this one), a resolution entry flanked
	/// by two arrow objects, and the full-screen and windowed entries.
	/// </summary>
	private GameObject graphicsDisplayTitle;
	private Material graphicsDisplayTitleMaterial;
	private GameObject graphicsDisplayResolution;
	private Transform graphicsDisplayResolutionTransform;
	private TextMesh graphicsDisplayResolutionTextMesh;
	private int graphicsDisplayResolutionInstanceID;
	private float graphicsDisplayResolutionWidth;
	private float graphicsDisplayResolutionHeight;
	private Material graphicsDisplayResolutionMaterial;
	/// <summary>
	/// Arrows cache only the object, Transform and Material. With no TextMesh, size or instance ID
	/// field, no width or height is recorded for them.
	/// </summary>
	private GameObject graphicsArrowLeft;
	private Transform graphicsArrowLeftTransform;
	private Material graphicsArrowLeftMaterial;
	private GameObject graphicsArrowRight;
	private Transform graphicsArrowRightTransform;
	private Material graphicsArrowRightMaterial;
	/// <summary>
	/// Full-screen and windowed form a two-entry choice, laid out like an On/Off pair.
	/// </summary>
	private GameObject graphicsDisplayFullScreen;
	private Transform graphicsDisplayFullScreenTransform;
	private TextMesh graphicsDisplayFullScreenTextMesh;
	private int graphicsDisplayFullScreenInstanceID;
	private float graphicsDisplayFullScreenWidth;
	private float graphicsDisplayFullScreenHeight;
	private Material graphicsDisplayFullScreenMaterial;
	private GameObject graphicsDisplayWindowed;
	private Transform graphicsDisplayWindowedTransform;
	private TextMesh graphicsDisplayWindowedTextMesh;
	private int graphicsDisplayWindowedInstanceID;
	private float graphicsDisplayWindowedWidth;
	private float graphicsDisplayWindowedHeight;
	private Material graphicsDisplayWindowedMaterial;

	//Graphics (bloom)
	private GameObject graphicsBloomTitle;
	private Material graphicsBloomTitleMaterial;
	/// <summary>
	/// The bloom, crease shading and ambient occlusion groups are each a title plus an On/Off pair.
	/// </summary>
	private GameObject graphicsBloomOn;
	private Transform graphicsBloomOnTransform;
	private TextMesh graphicsBloomOnTextMesh;
	private int graphicsBloomOnInstanceID;
	private float graphicsBloomOnWidth;
	private float graphicsBloomOnHeight;
	private Material graphicsBloomOnMaterial;
	private GameObject graphicsBloomOff;
	private Transform graphicsBloomOffTransform;
	private TextMesh graphicsBloomOffTextMesh;
	private int graphicsBloomOffInstanceID;
	private float graphicsBloomOffWidth;
	private float graphicsBloomOffHeight;
	private Material graphicsBloomOffMaterial;

	//Graphics (crease shading)
	private GameObject graphicsCreaseShadingTitle;
	private Material graphicsCreaseShadingTitleMaterial;
	private GameObject graphicsCreaseShadingOn;
	private Transform graphicsCreaseShadingOnTransform;
	private TextMesh graphicsCreaseShadingOnTextMesh;
	private int graphicsCreaseShadingOnInstanceID;
	private float graphicsCreaseShadingOnWidth;
	private float graphicsCreaseShadingOnHeight;
	private Material graphicsCreaseShadingOnMaterial;
	private GameObject graphicsCreaseShadingOff;
	private Transform graphicsCreaseShadingOffTransform;
	private TextMesh graphicsCreaseShadingOffTextMesh;
	private int graphicsCreaseShadingOffInstanceID;
	private float graphicsCreaseShadingOffWidth;
	private float graphicsCreaseShadingOffHeight;
	private Material graphicsCreaseShadingOffMaterial;

	//Graphics (shadow resolution)
	private GameObject graphicsShadowResolutionTitle;
	private Material graphicsShadowResolutionTitleMaterial;
	/// <summary>
	/// Shadow resolution has three levels: high, medium and low. In this group and in the ambient
	/// occlusion and graphics action groups, width and height are declared before the instance ID.
	/// Field order has no effect on behaviour.
	/// </summary>
	private GameObject graphicsShadowResolutionHigh;
	private Transform graphicsShadowResolutionHighTransform;
	private TextMesh graphicsShadowResolutionHighTextMesh;
	private float graphicsShadowResolutionHighWidth;
	private float graphicsShadowResolutionHighHeight;
	private int graphicsShadowResolutionHighInstanceID;
	private Material graphicsShadowResolutionHighMaterial;
	private GameObject graphicsShadowResolutionMedium;
	private Transform graphicsShadowResolutionMediumTransform;
	private TextMesh graphicsShadowResolutionMediumTextMesh;
	private float graphicsShadowResolutionMediumWidth;
	private float graphicsShadowResolutionMediumHeight;
	private int graphicsShadowResolutionMediumInstanceID;
	private Material graphicsShadowResolutionMediumMaterial;
	private GameObject graphicsShadowResolutionLow;
	private Transform graphicsShadowResolutionLowTransform;
	private TextMesh graphicsShadowResolutionLowTextMesh;
	private float graphicsShadowResolutionLowWidth;
	private float graphicsShadowResolutionLowHeight;
	private int graphicsShadowResolutionLowInstanceID;
	private Material graphicsShadowResolutionLowMaterial;

	//Graphics (ambient occlusion)
	private GameObject graphicsAmbientOcclusionTitle;
	private Material graphicsAmbientOcclusionTitleMaterial;
	/// <summary>
	/// Ambient occlusion is the last On/Off pair in the graphics section.
	/// </summary>
	private GameObject graphicsAmbientOcclusionOn;
	private Transform graphicsAmbientOcclusionOnTransform;
	private TextMesh graphicsAmbientOcclusionOnTextMesh;
	private float graphicsAmbientOcclusionOnWidth;
	private float graphicsAmbientOcclusionOnHeight;
	private int graphicsAmbientOcclusionOnInstanceID;
	private Material graphicsAmbientOcclusionOnMaterial;
	private GameObject graphicsAmbientOcclusionOff;
	private Transform graphicsAmbientOcclusionOffTransform;
	private TextMesh graphicsAmbientOcclusionOffTextMesh;
	private float graphicsAmbientOcclusionOffWidth;
	private float graphicsAmbientOcclusionOffHeight;
	private int graphicsAmbientOcclusionOffInstanceID;
	private Material graphicsAmbientOcclusionOffMaterial;

	//Graphics actions
	private GameObject graphicsDefault;
	/// <summary>
	/// The graphics Default and Apply buttons are text entries with the full seven fields. Unlike
	/// the options above, they have no title.
	/// </summary>
	private Transform graphicsDefaultTransform;
	private TextMesh graphicsDefaultTextMesh;
	private float graphicsDefaultWidth;
	private float graphicsDefaultHeight;
	private int graphicsDefaultInstanceID;
	private Material graphicsDefaultMaterial;
	private GameObject graphicsApply;
	private Transform graphicsApplyTransform;
	private TextMesh graphicsApplyTextMesh;
	private float graphicsApplyWidth;
	private float graphicsApplyHeight;
	private int graphicsApplyInstanceID;
	private Material graphicsApplyMaterial;

	//Controls
	private GameObject controlsTitle;
	private Material controlsTitleMaterial;
	/// <summary>
	/// The controls section has the most titles of any section: section, single player,
	/// multiplayer, two player titles, and one title for each of the seven rebindable actions.
	/// </summary>
	private GameObject singlePlayerTitle;
	private Material singlePlayerTitleMaterial;
	private GameObject multiplayerTitle;
	private Material multiplayerTitleMaterial;
	private GameObject player1Title;
	private Material player1TitleMaterial;
	private GameObject player2Title;
	private Material player2TitleMaterial;
	private GameObject moveUpTitle;
	private Material moveUpTitleMaterial;
	private GameObject moveRightTitle;
	private Material moveRightTitleMaterial;
	private GameObject moveDownTitle;
	private Material moveDownTitleMaterial;
	private GameObject moveLeftTitle;
	private Material moveLeftTitleMaterial;
	private GameObject plantsportationTitle;
	private Material plantsportationTitleMaterial;
	private GameObject plantsportationCancelTitle;
	private Material plantsportationCancelTitleMaterial;
	private GameObject plantsportationUndoTitle;
	private Material plantsportationUndoTitleMaterial;

	//Control rebinding
	private GameObject[] controlsMoveUp;
	/// <summary>
	/// Each rebinding action has seven parallel arrays that match the seven single-entry fields.
	/// These array fields are null until arrays are created; after that, each element starts as
	/// null, or as 0 for the float and int arrays.
	/// </summary>
	private Transform[] controlsMoveUpTransform;
	private TextMesh[] controlsMoveUpTextMesh;
	private float[] controlsMoveUpWidth;
	private float[] controlsMoveUpHeight;
	private int[] controlsMoveUpInstanceID;
	private Material[] controlsMoveUpMaterial;
	/// <summary>
	/// The move right arrays follow the same seven-array layout as move up.
	/// </summary>
	private GameObject[] controlsMoveRight;
	private Transform[] controlsMoveRightTransform;
	private TextMesh[] controlsMoveRightTextMesh;
	private float[] controlsMoveRightWidth;
	private float[] controlsMoveRightHeight;
	private int[] controlsMoveRightInstanceID;
	private Material[] controlsMoveRightMaterial;
	private GameObject[] controlsMoveDown;
	private Transform[] controlsMoveDownTransform;
	private TextMesh[] controlsMoveDownTextMesh;
	private float[] controlsMoveDownWidth;
	private float[] controlsMoveDownHeight;
	private int[] controlsMoveDownInstanceID;
	private Material[] controlsMoveDownMaterial;
	private GameObject[] controlsMoveLeft;
	private Transform[] controlsMoveLeftTransform;
	private TextMesh[] controlsMoveLeftTextMesh;
	private float[] controlsMoveLeftWidth;
	private float[] controlsMoveLeftHeight;
	private int[] controlsMoveLeftInstanceID;
	private Material[] controlsMoveLeftMaterial;
	/// <summary>
	/// The three plantsportation actions (main, cancel and undo) each get their own set of seven
	/// arrays, like the four move directions.
	/// </summary>
	private GameObject[] controlsPlantsportation;
	private Transform[] controlsPlantsportationTransform;
	private TextMesh[] controlsPlantsportationTextMesh;
	private float[] controlsPlantsportationWidth;
	private float[] controlsPlantsportationHeight;
	private int[] controlsPlantsportationInstanceID;
	private Material[] controlsPlantsportationMaterial;
	private GameObject[] controlsPlantsportationCancel;
	private Transform[] controlsPlantsportationCancelTransform;
	private TextMesh[] controlsPlantsportationCancelTextMesh;
	private float[] controlsPlantsportationCancelWidth;
	private float[] controlsPlantsportationCancelHeight;
	private int[] controlsPlantsportationCancelInstanceID;
	private Material[] controlsPlantsportationCancelMaterial;
	private GameObject[] controlsPlantsportationUndo;
	private Transform[] controlsPlantsportationUndoTransform;
	private TextMesh[] controlsPlantsportationUndoTextMesh;
	private float[] controlsPlantsportationUndoWidth;
	private float[] controlsPlantsportationUndoHeight;
	private int[] controlsPlantsportationUndoInstanceID;
	private Material[] controlsPlantsportationUndoMaterial;

	//Controls actions
	private GameObject controlsDefault;
	/// <summary>
	/// The controls Default and Apply buttons mirror the graphics Default and Apply pair field for
	/// field.
	/// </summary>
	private Transform controlsDefaultTransform;
	private TextMesh controlsDefaultTextMesh;
	private float controlsDefaultWidth;
	private float controlsDefaultHeight;
	private int controlsDefaultInstanceID;
	private Material controlsDefaultMaterial;
	private GameObject controlsApply;
	private Transform controlsApplyTransform;
	private TextMesh controlsApplyTextMesh;
	private float controlsApplyWidth;
	private float controlsApplyHeight;
	private int controlsApplyInstanceID;
	private Material controlsApplyMaterial;

	//Language
	private GameObject languageTitle;
	/// <summary>
	/// The language title is followed by twelve language entries, each with the full seven fields.
	/// </summary>
	private Material languageTitleMaterial;
	private GameObject languageEnglish;
	private Transform languageEnglishTransform;
	private TextMesh languageEnglishTextMesh;
	private int languageEnglishInstanceID;
	private float languageEnglishWidth;
	private float languageEnglishHeight;
	private Material languageEnglishMaterial;
	private GameObject languageGerman;
	private Transform languageGermanTransform;
	private TextMesh languageGermanTextMesh;
	private int languageGermanInstanceID;
	private float languageGermanWidth;
	private float languageGermanHeight;
	private Material languageGermanMaterial;
	private GameObject languageDutch;
	private Transform languageDutchTransform;
	private TextMesh languageDutchTextMesh;
	private int languageDutchInstanceID;
	private float languageDutchWidth;
	private float languageDutchHeight;
	private Material languageDutchMaterial;
	private GameObject languageFrench;
	private Transform languageFrenchTransform;
	private TextMesh languageFrenchTextMesh;
	private int languageFrenchInstanceID;
	private float languageFrenchWidth;
	private float languageFrenchHeight;
	private Material languageFrenchMaterial;
	private GameObject languageItalian;
	private Transform languageItalianTransform;
	private TextMesh languageItalianTextMesh;
	private int languageItalianInstanceID;
	private float languageItalianWidth;
	private float languageItalianHeight;
	private Material languageItalianMaterial;
	private GameObject languageSpanish;
	private Transform languageSpanishTransform;
	private TextMesh languageSpanishTextMesh;
	private int languageSpanishInstanceID;
	private float languageSpanishWidth;
	private float languageSpanishHeight;
	private Material languageSpanishMaterial;
	/// <summary>
	/// Brazilian Portuguese is declared as its own entry, next to Spanish and Russian.
	/// </summary>
	private GameObject languageBrazilianPortuguese;
	private Transform languageBrazilianPortugueseTransform;
	private TextMesh languageBrazilianPortugueseTextMesh;
	private int languageBrazilianPortugueseInstanceID;
	private float languageBrazilianPortugueseWidth;
	private float languageBrazilianPortugueseHeight;
	private Material languageBrazilianPortugueseMaterial;
	private GameObject languageRussian;
	private Transform languageRussianTransform;
	private TextMesh languageRussianTextMesh;
	private int languageRussianInstanceID;
	private float languageRussianWidth;
	private float languageRussianHeight;
	private Material languageRussianMaterial;
	private GameObject languageJapanese;
	private Transform languageJapaneseTransform;
	private TextMesh languageJapaneseTextMesh;
	private int languageJapaneseInstanceID;
	private float languageJapaneseWidth;
	private float languageJapaneseHeight;
	private Material languageJapaneseMaterial;
	private GameObject languageKorean;
	private Transform languageKoreanTransform;
	private TextMesh languageKoreanTextMesh;
	private int languageKoreanInstanceID;
	private float languageKoreanWidth;
	private float languageKoreanHeight;
	private Material languageKoreanMaterial;
	/// <summary>
	/// Simplified and Traditional Chinese are two separate entries, each with its own object, sizes
	/// and Material.
	/// </summary>
	private GameObject languageSimplifiedChinese;
	private Transform languageSimplifiedChineseTransform;
	private TextMesh languageSimplifiedChineseTextMesh;
	private int languageSimplifiedChineseInstanceID;
	private float languageSimplifiedChineseWidth;
	private float languageSimplifiedChineseHeight;
	private Material languageSimplifiedChineseMaterial;
	private GameObject languageTraditionalChinese;
	private Transform languageTraditionalChineseTransform;
	private TextMesh languageTraditionalChineseTextMesh;
	private int languageTraditionalChineseInstanceID;
	private float languageTraditionalChineseWidth;
	private float languageTraditionalChineseHeight;
	private Material languageTraditionalChineseMaterial;

	//Constants
	private float textButtonScale;
	/// <summary>
	/// Scales come in normal and pressed pairs for three kinds of button: text, controls and arrow.
	/// These fields are not const, so each holds 0 until assigned.
	/// </summary>
	private float textButtonPressedScale;
	private float controlsButtonScale;
	private float controlsButtonPressedScale;
	private float arrowButtonScale;
	/// <summary>
	/// The arrow scale pair goes with graphicsArrowLeft and graphicsArrowRight, the only arrow
	/// objects declared in this class.
	/// </summary>
	private float arrowButtonPressedScale;

	//Temp member to reduce run-time allocations
	private Vector3 targetHoverPosition;
	/// <summary>
	/// The target values hold a rotation, a width and a height as well as a position.
	/// </summary>
	private Quaternion targetHoverRotation;
	private float targetHoverWidth;
	private float targetHoverHeight;
	/// <summary>
	/// The temp values cover position, rotation and scale. Width and height have no temp
	/// counterpart of their own.
	/// </summary>
	private Vector3 tempHoverPosition;
	private Quaternion tempHoverRotation;
	private Vector3 tempHoverScale;
	/// <summary>
	/// This one Color value is shared by the whole class rather than held for each entry.
	/// </summary>
	private Color tempColor;

	//Initialization flag
	private bool isPopupCreated = false;
	#endregion
}
