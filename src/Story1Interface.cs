/*
 * Builds and drives the camera-space overlay for the first story sequence: a skip label that
 * slides and fades in, and a subtitle line, each with a gray offset copy. CreateInterface must run
 * first. It parents everything to the object tagged CameraInterface and fills the subtitle arrays
 * from a text config. ShowSkip brings the skip label in after a delay, and TwitchSkip gives it a
 * short press bounce. A caller steps through subtitles with GetCurrentSubtitleTime and
 * NextSubtitle, which share one counter, while the ID of the skip label's collider is exposed
 * through GetSkipInstanceID.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class Story1Interface {
	
	// FIELDS ####################################################################################################################################################
	
	private const float TWITCH_DURATION = 0.08f;
	/// <summary>
	/// Seconds ShowSkip waits before the skip label is activated at all.
	/// </summary>
	private const float HOLD_SKIP_DURATION = 6.5f;
	private const float SKIP_DURATION = 0.55f;
	
	private GameObject skip;
	private Transform skipTransform;
	private int skipInstanceID;
	/// <summary>
	/// Resting place of the skip label. skipOutPosition is the same point shifted left, where the
	/// slide begins.
	/// </summary>
	private Vector3 skipInPosition;
	private Vector3 skipOutPosition;
	private Material skipMaterial;
	
	private GameObject skipOutline;
	private Material skipOutlineMaterial;
	
	/// <summary>
	/// Rest scale of the skip label, taken from its x scale. The pressed scale is 7.5% smaller.
	/// </summary>
	private float skipButtonScale;
	private float skipButtonPressedScale;
	
	private GameObject subtitle;
	private TextMesh subtitleTextMesh;
	
	private GameObject subtitleOutline;
	private TextMesh subtitleOutlineTextMesh;
	
	/// <summary>
	/// Parallel arrays filled by ReadSubtitle: entry i holds the time value and localized text for
	/// subtitle i.
	/// </summary>
	private float[] subtitleTime; private string[] subtitleString;
	/// <summary>
	/// currentSubtitleCounter indexes the subtitle the next NextSubtitle call will show.
	/// maxSubtitleCounter is the count read from the config's first line.
	/// </summary>
	private int currentSubtitleCounter, maxSubtitleCounter;
	private Color tempColor;
	
	// INIT ######################################################################################################################################################
	
	// Constructor
	public Story1Interface() {}
	
	/// <summary>
	/// Must run before any other member. It needs a scene object tagged CameraInterface that
	/// carries a Camera, because that object's transform becomes the parent and its camera is used
	/// to place the label and subtitle.
	/// </summary>
	public void CreateInterface() {
		// Get camera interface referance
		GameObject cameraInterfaceReference = GameObject.FindGameObjectWithTag("CameraInterface");
		
		// Create skip
		skip = new GameObject("Skip"); TextMesh textMesh = skip.AddComponent<TextMesh>();
		textMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		textMesh.anchor = TextAnchor.MiddleLeft;
		textMesh.alignment = TextAlignment.Center;
		textMesh.text = LocalizationManager.Instance.GetText("StorySkipComputer");
		textMesh.color = Color.white;
		skip.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		skipTransform = skip.transform;
		skipTransform.parent = cameraInterfaceReference.transform;
		skipTransform.localRotation = Quaternion.identity;
		skipTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 0.0f);
		// Trigger collider enlarged by 25% on each axis, giving a larger hit area. Its instance
		// ID, not the GameObject's, is the value GetSkipInstanceID returns.
		BoxCollider boxCollider = skip.AddComponent<BoxCollider>(); boxCollider.isTrigger = true; boxCollider.size *= 1.25f;
		skipInstanceID = boxCollider.GetInstanceID();
		// Layer 5 is Unity's built-in UI layer.
		skip.layer = 5;
		skip.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; skip.GetComponent<Renderer>().receiveShadows = false; skip.GetComponent<Renderer>().useLightProbes = false; skip.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		skipMaterial = skip.GetComponent<Renderer>().material;
		tempColor = skipMaterial.color;
		tempColor.a = 0.0f;
		// Starts transparent, inactive and at the shifted start point. ShowSkip then animates
		// position and alpha together.
		skipMaterial.color = tempColor;
		skipInPosition = MultiresolutionUtility.CalculatePosition(2.0f, new Vector2(0.02f, 0.945f), cameraInterfaceReference.GetComponent<Camera>());
		// The start point is shifted left by 0.2 × Screen.width; for example, 384 units on a
		// 1920-pixel-wide screen.
		skipOutPosition = skipInPosition + new Vector3(-0.2f, 0.0f, 0.0f) * Screen.width;
		skipTransform.localPosition = skipOutPosition;
		skip.SetActive(false);
		
		// Create skip outline
		skipOutline = new GameObject("SkipOutline"); textMesh = skipOutline.AddComponent<TextMesh>();
		textMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		textMesh.anchor = TextAnchor.MiddleLeft;
		textMesh.alignment = TextAlignment.Center;
		textMesh.text = LocalizationManager.Instance.GetText("StorySkipComputer");
		textMesh.color = new Color(0.4f, 0.4f, 0.4f);
		skipOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform transform = skipOutline.transform;
		// Child of the skip label, so it shares the label's slide, scale and twitch. Its small
		// offset in gray forms the outline.
		transform.parent = skipTransform;
		transform.localPosition = new Vector3(0.2f, -0.2f, 0.2f);
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
		skipOutline.layer = 5;
		skipOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; skipOutline.GetComponent<Renderer>().receiveShadows = false; skipOutline.GetComponent<Renderer>().useLightProbes = false; skipOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		skipOutlineMaterial = skipOutline.GetComponent<Renderer>().material;
		tempColor = skipOutlineMaterial.color;
		tempColor.a = 0.0f;
		skipOutlineMaterial.color = tempColor;
		skipOutline.SetActive(false);
		
		// Button
		skipButtonScale = skipTransform.localScale.x;
		// For example, a rest scale of 1.0 gives a pressed scale of 0.925.
		skipButtonPressedScale = skipButtonScale * (1.0f - 0.075f);
		
		// Create subtitle
		subtitle = new GameObject("Subtitle");
		subtitleTextMesh = subtitle.AddComponent<TextMesh>();
		subtitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		subtitleTextMesh.anchor = TextAnchor.LowerCenter;
		subtitleTextMesh.alignment = TextAlignment.Center;
		// Starts empty but active, so nothing shows until the first NextSubtitle call.
		subtitleTextMesh.text = string.Empty;
		subtitleTextMesh.color = Color.white;
		subtitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		transform = subtitle.transform;
		transform.parent = cameraInterfaceReference.transform;
		transform.localPosition = MultiresolutionUtility.CalculatePosition(2.0f, new Vector2(0.5f, 0.025f), cameraInterfaceReference.GetComponent<Camera>());
		transform.localRotation = Quaternion.identity;
		transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1.0f);
		subtitle.layer = 5;
		subtitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; subtitle.GetComponent<Renderer>().receiveShadows = false; subtitle.GetComponent<Renderer>().useLightProbes = false; subtitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		subtitle.SetActive(true);
		
		subtitleOutline = new GameObject("SubtitleOutline");
		subtitleOutlineTextMesh = subtitleOutline.AddComponent<TextMesh>();
		subtitleOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		subtitleOutlineTextMesh.anchor = TextAnchor.LowerCenter;
		subtitleOutlineTextMesh.alignment = TextAlignment.Center;
		// The outline copy always receives the same text as the main subtitle, here and in
		// NextSubtitle.
		subtitleOutlineTextMesh.text = subtitleTextMesh.text;
		subtitleOutlineTextMesh.color = new Color(0.4f, 0.4f, 0.4f);
		subtitleOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		transform = subtitleOutline.transform;
		transform.parent = subtitle.transform;
		transform.localPosition = new Vector3(0.3f, -0.3f, 0.2f);
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
		subtitleOutline.layer = 5;
		subtitleOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; subtitleOutline.GetComponent<Renderer>().receiveShadows = false; subtitleOutline.GetComponent<Renderer>().useLightProbes = false; subtitleOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		subtitleOutline.SetActive(true);
		
		// Fill subtitle collection
		ReadSubtitle();
	}
	
	private void ReadSubtitle() {
		// Cycle the STORY_1_SUBTITLE config file
		StringReader stringReader = new StringReader(((TextAsset) Resources.Load("Config/Story1SubtitleConfig")).text);
		// Config layout: the first line is the entry count, then there is one tab-separated line
		// per entry. The first field of each entry line is the time, and the second is read past.
		// A count that is not an integer makes int.Parse throw.
		maxSubtitleCounter = int.Parse(stringReader.ReadLine());
		subtitleTime = new float[maxSubtitleCounter];
		subtitleString = new string[maxSubtitleCounter];
		
		StringTokenizer temp;
		for (int i = 0; i < maxSubtitleCounter; i++) {
			// Get string value and split it
			temp = new StringTokenizer(stringReader.ReadLine(), "\t");
			
			// Invariant culture makes a value such as 2.5 parse the same whatever the device's
			// decimal separator.
			subtitleTime[i] = float.Parse(temp.nextToken(), System.Globalization.CultureInfo.InvariantCulture);
			temp.nextToken(); // We do not need this value now
			// The text comes from the localization table via LocalizationKey.STORY_1_SUBTITLE[i],
			// not from the config line, so that key array needs at least as many entries as the
			// count.
			subtitleString[i] = LocalizationManager.Instance.GetText(LocalizationKey.STORY_1_SUBTITLE[i]);
		}
	}
	
	// UPDATE ####################################################################################################################################################
	
	public IEnumerator ShowSkip() {
		yield return new WaitForSeconds(HOLD_SKIP_DURATION);
		skip.SetActive(true);
		skipOutline.SetActive(true);
		
		// Over 0.55 s the label moves on each axis from skipOutPosition to skipInPosition through
		// Mathfx.EaseOutCubic. Meanwhile its alpha and the outline's rise from 0 to 1 through
		// Mathfx.EaseInQuad.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / SKIP_DURATION)) {
			skipTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(skipOutPosition.x, skipInPosition.x, i), Mathfx.EaseOutCubic(skipOutPosition.y, skipInPosition.y, i), Mathfx.EaseOutCubic(skipOutPosition.z, skipInPosition.z, i));
			tempColor = skipMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			skipMaterial.color = tempColor;
			tempColor = skipOutlineMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0.0f, 1.0f, i);
			skipOutlineMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		
		// Exact end position and full opacity, since the loop stops with i still below 1.
		skipTransform.localPosition = skipInPosition;
		tempColor = skipMaterial.color;
		tempColor.a = 1.0f;
		skipMaterial.color = tempColor;
		tempColor = skipOutlineMaterial.color;
		tempColor.a = 1.0f;
		skipOutlineMaterial.color = tempColor;
	}
	
	public IEnumerator TwitchSkip() {
		// Down
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / TWITCH_DURATION)) {
			// Shrinks from rest to pressed scale over about 0.08 s, then grows back. Scale is
			// applied uniformly, so all three axes take the x value of the rest scale.
			skipTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(skipButtonScale, skipButtonPressedScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		// Up
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * 12.5f) {
			skipTransform.localScale = Vector3.one * Mathfx.EaseInQuad(skipButtonPressedScale, skipButtonScale, i);
			yield return new WaitForSeconds(0.01f);
		}
		
		// Ends exactly at rest scale, because the loop stops short of i = 1.
		skipTransform.localScale = Vector3.one * skipButtonScale;
	}
	
	// FUNCTIONS #################################################################################################################################################
	
	// SUBTITLE
	
	public float GetCurrentSubtitleTime() {
		// Gives the time of the entry the next NextSubtitle call will show, since NextSubtitle
		// advances the counter after displaying.
		return subtitleTime[currentSubtitleCounter];
	}
	
	public bool NextSubtitle() {
		// Shows the current entry, then advances if another one remains. With three entries,
		// successive calls show 0, 1 and 2 and return true, true and false. Later calls show entry
		// 2 again and return false. With no entries, this first index read fails.
		subtitleTextMesh.text = subtitleString[currentSubtitleCounter];
		subtitleOutlineTextMesh.text = subtitleTextMesh.text;
		if (currentSubtitleCounter + 1 < maxSubtitleCounter) {
			currentSubtitleCounter++;
			return true;
		} else {
			return false;
		}
	}
	
	// GET & SET #################################################################################################################################################
	
	// SKIP
	
	public int GetSkipInstanceID() {
		// Instance ID of the skip label's BoxCollider.
		return skipInstanceID;
	}
}
