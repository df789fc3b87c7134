/*
 * Builds a four-by-three grid of selectable language labels in front of the main camera and
 * animates a highlight and a press effect over them. CreateInterface makes twelve TextMesh labels
 * parented to Camera.main. Each label gets a trigger BoxCollider whose instance ID is stored and
 * returned by a getter, so a caller can match a hit collider to a language. It also creates an
 * inactive highlight object from Resources; ShowHoverInLanguage puts it over English and turns it
 * on, and MoveHoverInLanguage eases it to the label whose collider ID is passed. The Twitch
 * coroutines shrink one label to 92.5 percent of its scale and back, and CreateInterface must run
 * before any other member.
 */
using UnityEngine;
using System.Collections;
using Rewired;

/// <summary>
/// Keeps five fields per language instead of a collection, so adding a language means a new field
/// group, a new creation block in CreateInterface, a getter, a branch in MoveHoverInLanguage and a
/// Twitch coroutine. The class does not derive from MonoBehaviour, so its coroutines only run when
/// some MonoBehaviour passes them to StartCoroutine.
/// </summary>
public class LanguageSettingInterface
{
    /// <summary>
    /// Seconds the highlight takes to travel between labels. Loop progress grows by Time.deltaTime
    /// divided by this value, so at 60 frames per second (deltaTime about 0.0167) each step adds
    /// about 0.21 and a move lasts about five steps.
    /// </summary>
    private const float MOVE_HOVER_DURATION = 0.08f;
    private const float STEP_DURATION = 0.4f;
    /// <summary>
    /// Seconds for each half of a Twitch animation, the shrink and then the recovery, so a full
    /// twitch lasts about 0.16 seconds plus the frame that snaps the scale back.
    /// </summary>
    private const float TWITCH_DURATION = 0.08f;

    /// <summary>
    /// Extra width added to every highlight width so the highlight reaches past the ends of the
    /// text. Because the field is static readonly, Screen.width is read only once, when the type is
    /// first initialized: at 1920 pixels wide the value is 48, and a later resolution change does
    /// not update it.
    /// </summary>
    private static readonly float HOVER_OFFSET_WIDTH = Screen.width * 0.025f;

    /// <summary>
    /// Each language group holds the label object, its cached transform, the instance ID of its
    /// BoxCollider (not of the GameObject), and the width and height measured once in
    /// CreateInterface.
    /// </summary>
    private GameObject english;
    private Transform englishTransform;
    private int englishInstanceID;
    /// <summary>
    /// Width and height are world-space bounds sizes read after the label was scaled;
    /// ShowHoverInLanguage and MoveHoverInLanguage use them directly as the highlight's local x and
    /// y scale.
    /// </summary>
    private float englishWidth;
    private float englishHeight;

    /// <summary>
    /// German group: top row, second column, Latin font.
    /// </summary>
    private GameObject german;
    private Transform germanTransform;
    private int germanInstanceID;
    private float germanWidth;
    private float germanHeight;

    /// <summary>
    /// Dutch group: top row, third column, Latin font.
    /// </summary>
    private GameObject dutch;
    private Transform dutchTransform;
    private int dutchInstanceID;
    private float dutchWidth;
    private float dutchHeight;

    /// <summary>
    /// French group: top row, fourth column, Latin font.
    /// </summary>
    private GameObject french;
    private Transform frenchTransform;
    private int frenchInstanceID;
    private float frenchWidth;
    private float frenchHeight;

    /// <summary>
    /// Italian group: middle row, first column, Latin font.
    /// </summary>
    private GameObject italian;
    private Transform italianTransform;
    private int italianInstanceID;
    private float italianWidth;
    private float italianHeight;

    /// <summary>
    /// Spanish group: middle row, second column, Latin font.
    /// </summary>
    private GameObject spanish;
    private Transform spanishTransform;
    private int spanishInstanceID;
    private float spanishWidth;
    private float spanishHeight;

    /// <summary>
    /// Brazilian Portuguese group: middle row, third column, Latin font.
    /// </summary>
    private GameObject brazilianPortuguese;
    private Transform brazilianPortugueseTransform;
    private int brazilianPortugueseInstanceID;
    private float brazilianPortugueseWidth;
    private float brazilianPortugueseHeight;

    /// <summary>
    /// Russian group: middle row, fourth column, and the only label drawn with the Cyrillic font.
    /// </summary>
    private GameObject russian;
    private Transform russianTransform;
    private int russianInstanceID;
    private float russianWidth;
    private float russianHeight;

    /// <summary>
    /// Japanese group: bottom row, first column, logographic font.
    /// </summary>
    private GameObject japanese;
    private Transform japaneseTransform;
    private int japaneseInstanceID;
    private float japaneseWidth;
    private float japaneseHeight;

    /// <summary>
    /// Korean group: bottom row, second column, logographic font.
    /// </summary>
    private GameObject korean;
    private Transform koreanTransform;
    private int koreanInstanceID;
    private float koreanWidth;
    private float koreanHeight;

    /// <summary>
    /// Simplified Chinese group: bottom row, third column, logographic font.
    /// </summary>
    private GameObject simplifiedChinese;
    private Transform simplifiedChineseTransform;
    private int simplifiedChineseInstanceID;
    private float simplifiedChineseWidth;
    private float simplifiedChineseHeight;

    /// <summary>
    /// Traditional Chinese group: bottom row, fourth column, logographic font.
    /// </summary>
    private GameObject traditionalChinese;
    private Transform traditionalChineseTransform;
    private int traditionalChineseInstanceID;
    private float traditionalChineseWidth;
    private float traditionalChineseHeight;

    /// <summary>
    /// Highlight object loaded from Resources. It stays inactive, with zero scale, until
    /// ShowHoverInLanguage sizes it and turns it on.
    /// </summary>
    private GameObject hoverCenter;
    private Transform hoverCenterTransform;

    /// <summary>
    /// Base uniform scale of a label and its pressed scale, 0.925 times the base. Both are set at
    /// the end of CreateInterface and used by every Twitch coroutine.
    /// </summary>
    private float languageButtonScale;
    private float languageButtonPressedScale;

    /// <summary>
    /// Working state for MoveHoverInLanguage: the target values and the start values captured when
    /// the call begins. These are fields, not locals, so if a second move starts while one is still
    /// running, both coroutines read the values written by the later call.
    /// </summary>
    private Vector3 targetHoverPosition;
    private float targetHoverWidth;
    private float targetHoverHeight;
    private Vector3 tempHoverPosition;
    private Vector3 tempHoverScale;
    private Color tempColor;

    /// <summary>
    /// Creates the twelve labels in a fixed order, then the highlight, then derives the shared
    /// scales. Call it once, while Camera.main exists, before using any other member. Until it has
    /// run, every getter returns 0 (the int default) and the animation methods throw when they read
    /// the null transforms.
    /// </summary>
    public void CreateInterface()
    {
        // English label: top row (y 0.75), first column (x 0.2), Latin font. The steps below are
        // the pattern every other label repeats, with only the name, text, font and position
        // changed.
        english = new GameObject("English");
        TextMesh englishTextMesh = english.AddComponent<TextMesh>();
        // The font and the renderer material set a few lines below both come from the same
        // LocalizationManager getter. The TextMesh mesh is drawn with that material's glyph
        // texture, so the two must match.
        englishTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        englishTextMesh.anchor = TextAnchor.MiddleCenter;
        englishTextMesh.alignment = TextAlignment.Center;
        englishTextMesh.text = "English";
        englishTextMesh.color = Color.white;
        englishTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        englishTransform = english.transform;
        // Parenting to the main camera makes the label follow the camera; the position, rotation
        // and scale set next are all relative to it.
        englishTransform.parent = Camera.main.transform;
        // Every label passes the same first argument, 9, and the same camera; only the Vector2
        // changes. Its x takes 0.2, 0.4, 0.6 and 0.8 and its y takes 0.75, 0.5 and 0.25, which
        // gives four columns and three rows.
        englishTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.2f, 0.75f), Camera.main);
        englishTransform.localRotation = Quaternion.identity;
        // Every label gets its scale from this identical call. CreateInterface later reads
        // English's x scale as the base for all Twitch animations, which works only because every
        // label shares this scale.
        englishTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        // The bounds are read after the scale is set, so the width and height are the scaled
        // world-space size of the text. They are measured only here; if the text or scale changes
        // later, the stored sizes no longer match.
        Bounds englishTextSize = english.GetComponent<Renderer>().bounds;
        englishWidth = englishTextSize.size.x;
        englishHeight = englishTextSize.size.y;
        // The collider is added after the bounds are measured. Because it is a trigger it does not
        // physically push other colliders, and its center is set to zero to sit on the
        // middle-anchored text.
        BoxCollider englishBoxCollider = english.AddComponent<BoxCollider>();
        englishBoxCollider.isTrigger = true;
        englishBoxCollider.center = Vector3.zero;
        // The stored ID belongs to the collider, so callers must compare it with the ID of a hit
        // collider, not with the GameObject's GetInstanceID.
        englishInstanceID = englishBoxCollider.GetInstanceID();
        // Every label and the highlight use layer 5, so any culling mask or raycast layer mask
        // meant to see this menu must include that layer.
        english.layer = 5;
        english.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        english.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        english.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        english.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        english.SetActive(true);
        
        // German label, "Deutsch", built the same way as English but placed at x 0.4 in the top
        // row.
        german = new GameObject("German");
        TextMesh germanTextMesh = german.AddComponent<TextMesh>();
        germanTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        germanTextMesh.anchor = TextAnchor.MiddleCenter;
        germanTextMesh.alignment = TextAlignment.Center;
        germanTextMesh.text = "Deutsch";
        germanTextMesh.color = Color.white;
        germanTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        germanTransform = german.transform;
        germanTransform.parent = Camera.main.transform;
        germanTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.4f, 0.75f), Camera.main);
        germanTransform.localRotation = Quaternion.identity;
        germanTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds germanTextSize = german.GetComponent<Renderer>().bounds;
        germanWidth = germanTextSize.size.x;
        germanHeight = germanTextSize.size.y;
        BoxCollider germanBoxCollider = german.AddComponent<BoxCollider>();
        germanBoxCollider.isTrigger = true;
        germanBoxCollider.center = Vector3.zero;
        germanInstanceID = germanBoxCollider.GetInstanceID();
        german.layer = 5;
        german.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        german.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        german.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        german.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        german.SetActive(true);

        // Dutch label, "Nederlands", at x 0.6 in the top row, Latin font.
        dutch = new GameObject("Dutch");
        TextMesh dutchTextMesh = dutch.AddComponent<TextMesh>();
        dutchTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        dutchTextMesh.anchor = TextAnchor.MiddleCenter;
        dutchTextMesh.alignment = TextAlignment.Center;
        dutchTextMesh.text = "Nederlands";
        dutchTextMesh.color = Color.white;
        dutchTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        dutchTransform = dutch.transform;
        dutchTransform.parent = Camera.main.transform;
        dutchTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.6f, 0.75f), Camera.main);
        dutchTransform.localRotation = Quaternion.identity;
        dutchTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds dutchTextSize = dutch.GetComponent<Renderer>().bounds;
        dutchWidth = dutchTextSize.size.x;
        dutchHeight = dutchTextSize.size.y;
        BoxCollider dutchBoxCollider = dutch.AddComponent<BoxCollider>();
        dutchBoxCollider.isTrigger = true;
        dutchBoxCollider.center = Vector3.zero;
        dutchInstanceID = dutchBoxCollider.GetInstanceID();
        dutch.layer = 5;
        dutch.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        dutch.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        dutch.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        dutch.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        dutch.SetActive(true);

        // French label at x 0.8, the last column of the top row, Latin font.
        french = new GameObject("French");
        TextMesh frenchTextMesh = french.AddComponent<TextMesh>();
        frenchTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        frenchTextMesh.anchor = TextAnchor.MiddleCenter;
        frenchTextMesh.alignment = TextAlignment.Center;
        frenchTextMesh.text = "Français";
        frenchTextMesh.color = Color.white;
        frenchTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        frenchTransform = french.transform;
        frenchTransform.parent = Camera.main.transform;
        frenchTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.8f, 0.75f), Camera.main);
        frenchTransform.localRotation = Quaternion.identity;
        frenchTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds frenchTextSize = french.GetComponent<Renderer>().bounds;
        frenchWidth = frenchTextSize.size.x;
        frenchHeight = frenchTextSize.size.y;
        BoxCollider frenchBoxCollider = french.AddComponent<BoxCollider>();
        frenchBoxCollider.isTrigger = true;
        frenchBoxCollider.center = Vector3.zero;
        frenchInstanceID = frenchBoxCollider.GetInstanceID();
        french.layer = 5;
        french.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        french.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        french.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        french.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        french.SetActive(true);

        // Italian label starts the middle row, y 0.5, at x 0.2, Latin font.
        italian = new GameObject("Italian");
        TextMesh italianTextMesh = italian.AddComponent<TextMesh>();
        italianTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        italianTextMesh.anchor = TextAnchor.MiddleCenter;
        italianTextMesh.alignment = TextAlignment.Center;
        italianTextMesh.text = "Italiano";
        italianTextMesh.color = Color.white;
        italianTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        italianTransform = italian.transform;
        italianTransform.parent = Camera.main.transform;
        italianTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.2f, 0.5f), Camera.main);
        italianTransform.localRotation = Quaternion.identity;
        italianTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds italianTextSize = italian.GetComponent<Renderer>().bounds;
        italianWidth = italianTextSize.size.x;
        italianHeight = italianTextSize.size.y;
        BoxCollider italianBoxCollider = italian.AddComponent<BoxCollider>();
        italianBoxCollider.isTrigger = true;
        italianBoxCollider.center = Vector3.zero;
        italianInstanceID = italianBoxCollider.GetInstanceID();
        italian.layer = 5;
        italian.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        italian.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        italian.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        italian.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        italian.SetActive(true);

        // Spanish label at x 0.4 in the middle row, Latin font.
        spanish = new GameObject("Spanish");
        TextMesh spanishTextMesh = spanish.AddComponent<TextMesh>();
        spanishTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        spanishTextMesh.anchor = TextAnchor.MiddleCenter;
        spanishTextMesh.alignment = TextAlignment.Center;
        spanishTextMesh.text = "Español";
        spanishTextMesh.color = Color.white;
        spanishTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        spanishTransform = spanish.transform;
        spanishTransform.parent = Camera.main.transform;
        spanishTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.4f, 0.5f), Camera.main);
        spanishTransform.localRotation = Quaternion.identity;
        spanishTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds spanishTextSize = spanish.GetComponent<Renderer>().bounds;
        spanishWidth = spanishTextSize.size.x;
        spanishHeight = spanishTextSize.size.y;
        BoxCollider spanishBoxCollider = spanish.AddComponent<BoxCollider>();
        spanishBoxCollider.isTrigger = true;
        spanishBoxCollider.center = Vector3.zero;
        spanishInstanceID = spanishBoxCollider.GetInstanceID();
        spanish.layer = 5;
        spanish.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        spanish.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        spanish.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        spanish.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        spanish.SetActive(true);
        
        // Brazilian Portuguese label at x 0.6 in the middle row, Latin font, with the region
        // marked in the label text.
        brazilianPortuguese = new GameObject("BrazilianPortuguese");
        TextMesh brazilianPortugueseTextMesh = brazilianPortuguese.AddComponent<TextMesh>();
        brazilianPortugueseTextMesh.font = LocalizationManager.Instance.GetLatinFont();
        brazilianPortugueseTextMesh.anchor = TextAnchor.MiddleCenter;
        brazilianPortugueseTextMesh.alignment = TextAlignment.Center;
        brazilianPortugueseTextMesh.text = "Português (BR)";
        brazilianPortugueseTextMesh.color = Color.white;
        brazilianPortugueseTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLatinFont().material;
        brazilianPortugueseTransform = brazilianPortuguese.transform;
        brazilianPortugueseTransform.parent = Camera.main.transform;
        brazilianPortugueseTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.6f, 0.5f), Camera.main);
        brazilianPortugueseTransform.localRotation = Quaternion.identity;
        brazilianPortugueseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds brazilianPortugueseTextSize = brazilianPortuguese.GetComponent<Renderer>().bounds;
        brazilianPortugueseWidth = brazilianPortugueseTextSize.size.x;
        brazilianPortugueseHeight = brazilianPortugueseTextSize.size.y;
        BoxCollider brazilianPortugueseBoxCollider = brazilianPortuguese.AddComponent<BoxCollider>();
        brazilianPortugueseBoxCollider.isTrigger = true;
        brazilianPortugueseBoxCollider.center = Vector3.zero;
        brazilianPortugueseInstanceID = brazilianPortugueseBoxCollider.GetInstanceID();
        brazilianPortuguese.layer = 5;
        brazilianPortuguese.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        brazilianPortuguese.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        brazilianPortuguese.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        brazilianPortuguese.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        brazilianPortuguese.SetActive(true);
        
        // Russian label at x 0.8 in the middle row. It switches both the font and the renderer
        // material to the Cyrillic font, keeping the two in step.
        russian = new GameObject("Russian");
        TextMesh russianTextMesh = russian.AddComponent<TextMesh>();
        russianTextMesh.font = LocalizationManager.Instance.GetCyrillicFont();
        russianTextMesh.anchor = TextAnchor.MiddleCenter;
        russianTextMesh.alignment = TextAlignment.Center;
        russianTextMesh.text = "Pусский";
        russianTextMesh.color = Color.white;
        russianTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetCyrillicFont().material;
        russianTransform = russian.transform;
        russianTransform.parent = Camera.main.transform;
        russianTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.8f, 0.5f), Camera.main);
        russianTransform.localRotation = Quaternion.identity;
        russianTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds russianTextSize = russian.GetComponent<Renderer>().bounds;
        russianWidth = russianTextSize.size.x;
        russianHeight = russianTextSize.size.y;
        BoxCollider russianBoxCollider = russian.AddComponent<BoxCollider>();
        russianBoxCollider.isTrigger = true;
        russianBoxCollider.center = Vector3.zero;
        russianInstanceID = russianBoxCollider.GetInstanceID();
        russian.layer = 5;
        russian.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        russian.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        russian.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        russian.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        russian.SetActive(true);

        // Japanese label starts the bottom row, y 0.25, at x 0.2. It is the first of four labels
        // that take both font and material from the logographic font.
        japanese = new GameObject("Japanese");
        TextMesh japaneseTextMesh = japanese.AddComponent<TextMesh>();
        japaneseTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
        japaneseTextMesh.anchor = TextAnchor.MiddleCenter;
        japaneseTextMesh.alignment = TextAlignment.Center;
        japaneseTextMesh.text = "日本語";
        japaneseTextMesh.color = Color.white;
        japaneseTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLogographicFont().material;
        japaneseTransform = japanese.transform;
        japaneseTransform.parent = Camera.main.transform;
        japaneseTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.2f, 0.25f), Camera.main);
        japaneseTransform.localRotation = Quaternion.identity;
        japaneseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds japaneseTextSize = japanese.GetComponent<Renderer>().bounds;
        japaneseWidth = japaneseTextSize.size.x;
        japaneseHeight = japaneseTextSize.size.y;
        BoxCollider japaneseBoxCollider = japanese.AddComponent<BoxCollider>();
        japaneseBoxCollider.isTrigger = true;
        japaneseBoxCollider.center = Vector3.zero;
        japaneseInstanceID = japaneseBoxCollider.GetInstanceID();
        japanese.layer = 5;
        japanese.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        japanese.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        japanese.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        japanese.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        japanese.SetActive(true);

        // Korean label at x 0.4 in the bottom row, logographic font and material.
        korean = new GameObject("Korean");
        TextMesh koreanTextMesh = korean.AddComponent<TextMesh>();
        koreanTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
        koreanTextMesh.anchor = TextAnchor.MiddleCenter;
        koreanTextMesh.alignment = TextAlignment.Center;
        koreanTextMesh.text = "한국어";
        koreanTextMesh.color = Color.white;
        koreanTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLogographicFont().material;
        koreanTransform = korean.transform;
        koreanTransform.parent = Camera.main.transform;
        koreanTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.4f, 0.25f), Camera.main);
        koreanTransform.localRotation = Quaternion.identity;
        koreanTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds koreanTextSize = korean.GetComponent<Renderer>().bounds;
        koreanWidth = koreanTextSize.size.x;
        koreanHeight = koreanTextSize.size.y;
        BoxCollider koreanBoxCollider = korean.AddComponent<BoxCollider>();
        koreanBoxCollider.isTrigger = true;
        koreanBoxCollider.center = Vector3.zero;
        koreanInstanceID = koreanBoxCollider.GetInstanceID();
        korean.layer = 5;
        korean.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        korean.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        korean.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        korean.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        korean.SetActive(true);

        // Simplified Chinese label at x 0.6 in the bottom row, logographic font and material.
        simplifiedChinese = new GameObject("SimplifiedChinese");
        TextMesh simplifiedChineseTextMesh = simplifiedChinese.AddComponent<TextMesh>();
        simplifiedChineseTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
        simplifiedChineseTextMesh.anchor = TextAnchor.MiddleCenter;
        simplifiedChineseTextMesh.alignment = TextAlignment.Center;
        simplifiedChineseTextMesh.text = "中文 (简体)";
        simplifiedChineseTextMesh.color = Color.white;
        simplifiedChineseTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLogographicFont().material;
        simplifiedChineseTransform = simplifiedChinese.transform;
        simplifiedChineseTransform.parent = Camera.main.transform;
        simplifiedChineseTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.6f, 0.25f), Camera.main);
        simplifiedChineseTransform.localRotation = Quaternion.identity;
        simplifiedChineseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds simplifiedChineseTextSize = simplifiedChinese.GetComponent<Renderer>().bounds;
        simplifiedChineseWidth = simplifiedChineseTextSize.size.x;
        simplifiedChineseHeight = simplifiedChineseTextSize.size.y;
        BoxCollider simplifiedChineseBoxCollider = simplifiedChinese.AddComponent<BoxCollider>();
        simplifiedChineseBoxCollider.isTrigger = true;
        simplifiedChineseBoxCollider.center = Vector3.zero;
        simplifiedChineseInstanceID = simplifiedChineseBoxCollider.GetInstanceID();
        simplifiedChinese.layer = 5;
        simplifiedChinese.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        simplifiedChinese.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        simplifiedChinese.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        simplifiedChinese.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        simplifiedChinese.SetActive(true);

        // Traditional Chinese label at x 0.8, the last cell of the grid and the last label
        // created.
        traditionalChinese = new GameObject("TraditionalChinese");
        TextMesh traditionalChineseTextMesh = traditionalChinese.AddComponent<TextMesh>();
        traditionalChineseTextMesh.font = LocalizationManager.Instance.GetLogographicFont();
        traditionalChineseTextMesh.anchor = TextAnchor.MiddleCenter;
        traditionalChineseTextMesh.alignment = TextAlignment.Center;
        traditionalChineseTextMesh.text = "中文 (繁體)";
        traditionalChineseTextMesh.color = Color.white;
        traditionalChineseTextMesh.GetComponent<Renderer>().material = LocalizationManager.Instance.GetLogographicFont().material;
        traditionalChineseTransform = traditionalChinese.transform;
        traditionalChineseTransform.parent = Camera.main.transform;
        traditionalChineseTransform.localPosition = MultiresolutionUtility.CalculatePosition(9, new Vector2(0.8f, 0.25f), Camera.main);
        traditionalChineseTransform.localRotation = Quaternion.identity;
        traditionalChineseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f);
        Bounds traditionalChineseTextSize = traditionalChinese.GetComponent<Renderer>().bounds;
        traditionalChineseWidth = traditionalChineseTextSize.size.x;
        traditionalChineseHeight = traditionalChineseTextSize.size.y;
        BoxCollider traditionalChineseBoxCollider = traditionalChinese.AddComponent<BoxCollider>();
        traditionalChineseBoxCollider.isTrigger = true;
        traditionalChineseBoxCollider.center = Vector3.zero;
        traditionalChineseInstanceID = traditionalChineseBoxCollider.GetInstanceID();
        traditionalChinese.layer = 5;
        traditionalChinese.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; //shadows on/off
        traditionalChinese.GetComponent<Renderer>().receiveShadows = false; //receive shadows on/off
        traditionalChinese.GetComponent<Renderer>().useLightProbes = false; //use light probes on/off
        traditionalChinese.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off; //reflection probe on/off
        traditionalChinese.SetActive(true);

        // If nothing exists at this Resources path, Resources.Load returns null and Instantiate
        // throws. The twelve labels already exist at that point, but the highlight and the shared
        // scales are left unset.
        hoverCenter = (GameObject)Object.Instantiate(Resources.Load("Effect/HoverCenter"));
        hoverCenter.name = "HoverCenter";
        hoverCenterTransform = hoverCenter.transform;
        hoverCenterTransform.parent = Camera.main.transform;
        hoverCenterTransform.localPosition = Vector3.zero;
        hoverCenterTransform.localRotation = Quaternion.identity;
        // Zero scale and the inactive state below keep the highlight hidden until
        // ShowHoverInLanguage gives it a size and activates it.
        hoverCenterTransform.localScale = Vector3.zero;
        hoverCenter.layer = 5;
        hoverCenter.SetActive(false);

        // English's x scale stands for every label because all labels were scaled by the same
        // call. For example, a base of 0.01 gives a pressed scale of 0.00925.
        languageButtonScale = englishTransform.localScale.x;
        languageButtonPressedScale = languageButtonScale * 0.925f;
    }

    /// <summary>
    /// The getters return the collider IDs captured in CreateInterface. Callers can match raycast
    /// hits against them and pass them to MoveHoverInLanguage; before CreateInterface runs, each
    /// returns 0.
    /// </summary>
    public int GetEnglishInstanceID()
    {
        return englishInstanceID;
    }

    public int GetGermanInstanceID()
    {
        return germanInstanceID;
    }

    public int GetDutchInstanceID()
    {
        return dutchInstanceID;
    }

    public int GetFrenchInstanceID()
    {
        return frenchInstanceID;
    }

    public int GetItalianInstanceID()
    {
        return italianInstanceID;
    }

    public int GetSpanishInstanceID()
    {
        return spanishInstanceID;
    }

    public int GetBrazilianPortugueseInstanceID()
    {
        return brazilianPortugueseInstanceID;
    }

    public int GetRussianInstanceID()
    {
        return russianInstanceID;
    }

    public int GetJapaneseInstanceID()
    {
        return japaneseInstanceID;
    }

    public int GetKoreanInstanceID()
    {
        return koreanInstanceID;
    }

    public int GetSimplifiedChineseInstanceID()
    {
        return simplifiedChineseInstanceID;
    }

    public int GetTraditionalChineseInstanceID()
    {
        return traditionalChineseInstanceID;
    }

    /// <summary>
    /// Puts the highlight over English at once: English's width plus HOVER_OFFSET_WIDTH, English's
    /// height, and a z scale of 1, then activates it. Call this before MoveHoverInLanguage, which
    /// keeps the current z scale; that z is 0 from CreateInterface until this method sets it to 1.
    /// </summary>
    public void ShowHoverInLanguage()
    {
        hoverCenterTransform.localPosition = englishTransform.localPosition;
        hoverCenterTransform.localRotation = englishTransform.localRotation;
        hoverCenterTransform.localScale = new Vector3(englishWidth + HOVER_OFFSET_WIDTH, englishHeight, 1.0f);
        hoverCenter.SetActive(true);
    }

    /// <summary>
    /// Coroutine that eases the highlight from its current place to the label whose collider ID is
    /// passed. Position eases on each axis with EaseOutCubic, and width eases with EaseOutBack from
    /// the starting width. Height jumps to the target on the first frame, and the z scale is kept.
    /// </summary>
    public IEnumerator MoveHoverInLanguage(int instanceID)
    {
        // Start values are captured on entry, so a move started partway through another begins
        // from wherever the highlight is at that moment.
        tempHoverPosition = hoverCenterTransform.localPosition;
        tempHoverScale = hoverCenterTransform.localScale;

        // This chain maps a collider ID to that label's position and measured size. IDs are
        // checked in creation order, English first, and the first match wins.
        if (instanceID == englishInstanceID)
        {
            targetHoverPosition = englishTransform.localPosition;
            targetHoverWidth = englishWidth;
            targetHoverHeight = englishHeight;
        }
        else if (instanceID == germanInstanceID)
        {
            targetHoverPosition = germanTransform.localPosition;
            targetHoverWidth = germanWidth;
            targetHoverHeight = germanHeight;
        }
        else if (instanceID == dutchInstanceID)
        {
            targetHoverPosition = dutchTransform.localPosition;
            targetHoverWidth = dutchWidth;
            targetHoverHeight = dutchHeight;
        }
        else if (instanceID == frenchInstanceID)
        {
            targetHoverPosition = frenchTransform.localPosition;
            targetHoverWidth = frenchWidth;
            targetHoverHeight = frenchHeight;
        }
        else if (instanceID == italianInstanceID)
        {
            targetHoverPosition = italianTransform.localPosition;
            targetHoverWidth = italianWidth;
            targetHoverHeight = italianHeight;
        }
        else if (instanceID == spanishInstanceID)
        {
            targetHoverPosition = spanishTransform.localPosition;
            targetHoverWidth = spanishWidth;
            targetHoverHeight = spanishHeight;
        }
        else if (instanceID == brazilianPortugueseInstanceID)
        {
            targetHoverPosition = brazilianPortugueseTransform.localPosition;
            targetHoverWidth = brazilianPortugueseWidth;
            targetHoverHeight = brazilianPortugueseHeight;
        }
        else if (instanceID == russianInstanceID)
        {
            targetHoverPosition = russianTransform.localPosition;
            targetHoverWidth = russianWidth;
            targetHoverHeight = russianHeight;
        }
        else if (instanceID == japaneseInstanceID)
        {
            targetHoverPosition = japaneseTransform.localPosition;
            targetHoverWidth = japaneseWidth;
            targetHoverHeight = japaneseHeight;
        }
        else if (instanceID == koreanInstanceID)
        {
            targetHoverPosition = koreanTransform.localPosition;
            targetHoverWidth = koreanWidth;
            targetHoverHeight = koreanHeight;
        }
        else if (instanceID == simplifiedChineseInstanceID)
        {
            targetHoverPosition = simplifiedChineseTransform.localPosition;
            targetHoverWidth = simplifiedChineseWidth;
            targetHoverHeight = simplifiedChineseHeight;
        }
        else if (instanceID == traditionalChineseInstanceID)
        {
            targetHoverPosition = traditionalChineseTransform.localPosition;
            targetHoverWidth = traditionalChineseWidth;
            targetHoverHeight = traditionalChineseHeight;
        }

        // The padding is added after the branch so every language gets the same extra width. For
        // example, at 1920 pixels wide the target width becomes the measured width plus 48.
        targetHoverWidth += HOVER_OFFSET_WIDTH;

        // Progress i starts at 0 and grows by Time.deltaTime / 0.08 after each step, so the last
        // eased frame always uses a value below 1. With deltaTime 0.0167, i takes the values 0,
        // 0.21, 0.42, 0.63 and 0.83, and the next value, 1.04, ends the loop.
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / MOVE_HOVER_DURATION)
        {
            // All three axes use the same progress value, so the highlight moves in a straight
            // line between the captured start and the target.
            hoverCenterTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, i),
                                                                Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, i),
                                                                Mathfx.EaseOutCubic(tempHoverPosition.z, targetHoverPosition.z, i));

            // Only the x scale is eased. Height is set straight to the target every frame, and z
            // comes from the scale captured on entry.
            hoverCenterTransform.localScale = new Vector3(Mathfx.EaseOutBack(tempHoverScale.x, targetHoverWidth, i),
                                                            targetHoverHeight,
                                                            tempHoverScale.z);

            // Waiting 0.01 seconds resumes the coroutine on a later frame, so each step spans at
            // least one frame, and Time.deltaTime for that frame drives the next increment.
            yield return new WaitForSeconds(0.01f);
        }

        // Snaps the highlight to the exact target, because the loop's last frame used a progress
        // value just under 1.
        hoverCenterTransform.localPosition = targetHoverPosition;
        hoverCenterTransform.localScale = new Vector3(targetHoverWidth,
                                                        targetHoverHeight,
                                                        tempHoverScale.z);
    }
    
    /// <summary>
    /// Press effect for the English label. It shrinks from languageButtonScale to
    /// languageButtonPressedScale over about 0.08 seconds with EaseOutCubic, grows back over
    /// another 0.08 seconds with EaseInQuad, then snaps to the base scale.
    /// </summary>
    public IEnumerator TwitchEnglish()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            // One value is written to all three axes, so after any twitch the x, y and z scales
            // all equal the base x scale.
            englishTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        // The second loop restarts progress at 0 and runs from the pressed scale back to the base
        // scale, reusing TWITCH_DURATION.
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            englishTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        // Final snap, since each loop stops with progress just under 1 and would otherwise leave
        // the label slightly smaller than its base scale.
        englishTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// Same press effect for the German label, restoring it to the shared base scale at the end.
    /// </summary>
    public IEnumerator TwitchGerman()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            germanTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            germanTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        germanTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// Dutch press effect. Each Twitch coroutine writes only its own label's transform and only
    /// reads the shared scale fields, so twitches on different labels can run at the same time
    /// without affecting each other.
    /// </summary>
    public IEnumerator TwitchDutch()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            dutchTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            dutchTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        dutchTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// French press effect. It changes only the label's scale, not the highlight, so it can run
    /// while MoveHoverInLanguage is moving the highlight.
    /// </summary>
    public IEnumerator TwitchFrench()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            frenchTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            frenchTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        frenchTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// Italian press effect. The stored width, height and collider ID are not touched, so later
    /// highlight moves still use the size measured in CreateInterface.
    /// </summary>
    public IEnumerator TwitchItalian()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            italianTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            italianTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        italianTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// Spanish press effect. At 30 frames per second each half has a step of about 0.42, so i takes
    /// the values 0, 0.42 and 0.83: three frames down, three frames back, then the snap.
    /// </summary>
    public IEnumerator TwitchSpanish()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            spanishTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            spanishTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        spanishTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// Brazilian Portuguese press effect, using the same base and pressed scales derived from the
    /// English label.
    /// </summary>
    public IEnumerator TwitchBrazilianPortuguese()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            brazilianPortugueseTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            brazilianPortugueseTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        brazilianPortugueseTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// Russian press effect. If two of these overlap on the same label, both write its scale each
    /// frame, but both end by writing the base scale, so the label ends at its base scale.
    /// </summary>
    public IEnumerator TwitchRussian()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            russianTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            russianTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        russianTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// Japanese press effect. The base scale comes from English, which matches this label only
    /// because every label received the same scale call.
    /// </summary>
    public IEnumerator TwitchJapanese()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            japaneseTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            japaneseTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        japaneseTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// Korean press effect. The highlight does not shrink with the label; it keeps the width
    /// measured at creation.
    /// </summary>
    public IEnumerator TwitchKorean()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            koreanTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            koreanTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        koreanTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// Simplified Chinese press effect. Calling this method only creates the iterator; nothing runs
    /// until the iterator is passed to a MonoBehaviour's StartCoroutine.
    /// </summary>
    public IEnumerator TwitchSimplifiedChinese()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            simplifiedChineseTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            simplifiedChineseTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        simplifiedChineseTransform.localScale = Vector3.one * languageButtonScale;
    }

    /// <summary>
    /// Traditional Chinese press effect, the last of the twelve copies of the same
    /// shrink-and-recover pattern.
    /// </summary>
    public IEnumerator TwitchTraditionalChinese()
    {
        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            traditionalChineseTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(languageButtonScale, languageButtonPressedScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        for (float i = 0.0f; i < 1.0f; i += Time.deltaTime / TWITCH_DURATION)
        {
            traditionalChineseTransform.localScale = Vector3.one * Mathfx.EaseInQuad(languageButtonPressedScale, languageButtonScale, i);

            yield return new WaitForSeconds(0.01f);
        }

        traditionalChineseTransform.localScale = Vector3.one * languageButtonScale;
    }
}
