/*
 * Builds and animates the screen-space overlay for a story sequence: a skip prompt, a timed
 * subtitle line, a black fade layer and a "coming soon" caption, all parented to the object tagged
 * CameraInterface. CreateInterface must run first; it creates every object, leaves all but the
 * subtitle hidden at zero alpha, and loads the subtitle table. A caller then alternates
 * GetCurrentSubtitleTime and NextSubtitle to step through subtitles, and runs the IEnumerator
 * methods as coroutines to slide in, pulse or fade elements. The shared tempColor field is only
 * scratch space for read-modify-write of material alpha, with no yield between read and write.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class Story2Interface
{
	/// <summary>
	/// Length of each half of the skip pulse, shrinking and then growing back, so a full twitch
	/// lasts about 0.16 seconds.
	/// </summary>
	private const float TWITCH_DURATION = 0.08f;

	/// <summary>
	/// Delay before the skip prompt begins to appear.
	/// </summary>
	private const float HOLD_SKIP_DURATION = 5f;

	/// <summary>
	/// Time the skip prompt takes to slide in and fade up.
	/// </summary>
	private const float SKIP_DURATION = 0.55f;

	private GameObject skip;

	private Transform skipTransform;

	/// <summary>
	/// Instance ID of the skip prompt's BoxCollider, not of its GameObject, so a caller can match
	/// it against a hit collider.
	/// </summary>
	private int skipInstanceID;

	private Vector3 skipInPosition;

	/// <summary>
	/// Off-screen start point of the slide-in; see the calculation in CreateInterface.
	/// </summary>
	private Vector3 skipOutPosition;

	private Material skipMaterial;

	private GameObject skipOutline;

	private Material skipOutlineMaterial;

	private float skipButtonScale;

	private float skipButtonPressedScale;

	private GameObject subtitle;

	private TextMesh subtitleTextMesh;

	private GameObject subtitleOutline;

	private TextMesh subtitleOutlineTextMesh;

	private GameObject blackLayer;

	private Material blackLayerMaterial;

	private GameObject comingSoon;

	private Material comingSoonMaterial;

	private float[] subtitleTime;

	private string[] subtitleString;

	/// <summary>
	/// Index of the subtitle the next NextSubtitle call will display.
	/// </summary>
	private int currentSubtitleCounter;

	private int maxSubtitleCounter;

	/// <summary>
	/// Scratch colour reused for every alpha change, so each material keeps its RGB and only alpha
	/// is replaced.
	/// </summary>
	private Color tempColor;

	/// <summary>
	/// Throws if no object carries the CameraInterface tag. Each text object gets a second, grey
	/// copy as a child, offset a little so it reads as an outline or shadow.
	/// </summary>
	public void CreateInterface()
	{
		GameObject planePrefab = (GameObject)Resources.Load("Geometry/ModifiedPlane");
		GameObject cameraInterface = GameObject.FindGameObjectWithTag("CameraInterface");

		skipButtonScale = Screen.height * 0.015f;
		skipButtonPressedScale = skipButtonScale * 0.9f;

		skip = new GameObject("Skip");
		skip.AddComponent<TextMesh>();
		TextMesh textMesh = skip.GetComponent<TextMesh>();
		textMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		textMesh.anchor = TextAnchor.MiddleLeft;
		textMesh.alignment = TextAlignment.Center;
		textMesh.text = LocalizationManager.Instance.GetText("StorySkipComputer");
		textMesh.color = Color.white;
		skip.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		skipTransform = skip.transform;
		skipTransform.parent = cameraInterface.transform;
		skipTransform.localRotation = Quaternion.identity;
		skipTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 0f);
		// The trigger collider is enlarged by 25% so the tap area is larger than the text itself.
		BoxCollider boxCollider = skip.AddComponent<BoxCollider>();
		boxCollider.isTrigger = true;
		boxCollider.size *= 1.25f;
		skipInstanceID = boxCollider.GetInstanceID();
		skip.layer = 5;
		skip.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		skip.GetComponent<Renderer>().receiveShadows = false;
		skip.GetComponent<Renderer>().useLightProbes = false;
		skip.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		// Renderer.material returns a per-object instance, so fading this alpha does not touch the
		// font's shared material or the other texts.
		skipMaterial = skip.GetComponent<Renderer>().material;
		tempColor = skipMaterial.color;
		tempColor.a = 0f;
		skipMaterial.color = tempColor;
		skipInPosition = MultiresolutionUtility.CalculatePosition(2f, new Vector2(0.02f, 0.945f), cameraInterface.GetComponent<Camera>());
		// The hidden position sits left of the resting one by a fifth of the screen width in local
		// units; on a 1920-pixel-wide screen that is 384 units.
		skipOutPosition = skipInPosition + new Vector3(-0.2f, 0f, 0f) * Screen.width;
		skipTransform.localPosition = skipOutPosition;
		skip.SetActive(false);

		skipOutline = new GameObject("SkipOutline");
		skipOutline.AddComponent<TextMesh>();
		textMesh = skipOutline.GetComponent<TextMesh>();
		textMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		textMesh.anchor = TextAnchor.MiddleLeft;
		textMesh.alignment = TextAlignment.Center;
		textMesh.text = LocalizationManager.Instance.GetText("StorySkipComputer");
		textMesh.color = new Color(0.4f, 0.4f, 0.4f);
		skipOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		Transform transform = skipOutline.transform;
		transform.parent = skipTransform;
		// Offset right, down and 0.2 further along local z so the grey copy shows around the white
		// text.
		transform.localPosition = new Vector3(0.2f, -0.2f, 0.2f);
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
		skipOutline.layer = 5;
		skipOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		skipOutline.GetComponent<Renderer>().receiveShadows = false;
		skipOutlineMaterial = skipOutline.GetComponent<Renderer>().material;
		skipOutline.GetComponent<Renderer>().useLightProbes = false;
		skipOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		tempColor = skipOutlineMaterial.color;
		tempColor.a = 0f;
		skipOutlineMaterial.color = tempColor;
		skipOutline.SetActive(false);

		// These replace the values set from Screen.height above; TwitchSkip scales between the
		// prompt's actual x scale and 92.5% of it, e.g. 0.004 and 0.0037.
		skipButtonScale = skipTransform.localScale.x;
		skipButtonPressedScale = skipButtonScale * 0.925f;

		subtitle = new GameObject("Subtitle");
		subtitle.AddComponent<TextMesh>();
		subtitleTextMesh = subtitle.GetComponent<TextMesh>();
		subtitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		subtitleTextMesh.anchor = TextAnchor.LowerCenter;
		subtitleTextMesh.alignment = TextAlignment.Center;
		subtitleTextMesh.text = string.Empty;
		subtitleTextMesh.color = Color.white;
		subtitle.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		transform = subtitle.transform;
		transform.parent = cameraInterface.transform;
		transform.localPosition = MultiresolutionUtility.CalculatePosition(2f, new Vector2(0.5f, 0.025f), cameraInterface.GetComponent<Camera>());
		transform.localRotation = Quaternion.identity;
		transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		subtitle.layer = 5;
		subtitle.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		subtitle.GetComponent<Renderer>().receiveShadows = false;
		subtitle.GetComponent<Renderer>().useLightProbes = false;
		subtitle.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		subtitle.SetActive(true);

		subtitleOutline = new GameObject("SubtitleOutline");
		subtitleOutline.AddComponent<TextMesh>();
		subtitleOutlineTextMesh = subtitleOutline.GetComponent<TextMesh>();
		subtitleOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		subtitleOutlineTextMesh.anchor = TextAnchor.LowerCenter;
		subtitleOutlineTextMesh.alignment = TextAlignment.Center;
		// Both are empty until NextSubtitle fills them.
		subtitleOutlineTextMesh.text = subtitleTextMesh.text;
		subtitleOutlineTextMesh.color = new Color(0.4f, 0.4f, 0.4f);
		subtitleOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		transform = subtitleOutline.transform;
		transform.parent = subtitle.transform;
		transform.localPosition = new Vector3(0.3f, -0.3f, 0.2f);
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
		subtitleOutline.layer = 5;
		subtitleOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		subtitleOutline.GetComponent<Renderer>().receiveShadows = false;
		subtitleOutline.GetComponent<Renderer>().useLightProbes = false;
		subtitleOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		subtitleOutline.SetActive(true);

		// A full-screen plane scaled a little past 1 on both axes so no edge shows while it covers
		// the view.
		blackLayer = UnityEngine.Object.Instantiate(planePrefab);
		blackLayer.name = "BlackLayer";
		blackLayer.GetComponent<Renderer>().material = (Material)Resources.Load("Effect/BlackLayerSide");
		transform = blackLayer.transform;
		transform.parent = cameraInterface.transform;
		transform.localPosition = new Vector3(0f, 0f, 1.5f);
		transform.localRotation = Quaternion.Euler(180f, 0f, 90f);
		transform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1.01f, 1.01f, 1f);
		blackLayer.layer = 5;
		blackLayerMaterial = blackLayer.GetComponent<Renderer>().material;
		tempColor = blackLayerMaterial.color;
		tempColor.a = 0f;
		blackLayerMaterial.color = tempColor;
		blackLayer.SetActive(false);

		comingSoon = new GameObject("ComingSoon");
		comingSoon.AddComponent<TextMesh>();
		textMesh = comingSoon.GetComponent<TextMesh>();
		textMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		textMesh.anchor = TextAnchor.MiddleCenter;
		textMesh.alignment = TextAlignment.Center;
		textMesh.text = LocalizationManager.Instance.GetText("StoryComingSoon");
		textMesh.color = Color.white;
		comingSoon.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		transform = comingSoon.transform;
		transform.parent = cameraInterface.transform;
		transform.localPosition = MultiresolutionUtility.CalculatePosition(1f, new Vector2(0.5f, 0.5f), cameraInterface.GetComponent<Camera>());
		transform.localRotation = Quaternion.identity;
		transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		comingSoon.layer = 5;
		comingSoon.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		comingSoon.GetComponent<Renderer>().receiveShadows = false;
		comingSoon.GetComponent<Renderer>().useLightProbes = false;
		comingSoon.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		comingSoonMaterial = comingSoon.GetComponent<Renderer>().material;
		tempColor = comingSoonMaterial.color;
		tempColor.a = 0f;
		comingSoonMaterial.color = tempColor;
		comingSoon.SetActive(false);

		// Loads the subtitle table last, once the text meshes it will feed exist.
		ReadSubtitle();
	}

	/// <summary>
	/// The config's first line gives the count N; each of the next N lines is tab-separated,
	/// starting with a time. Display text comes from the localization table by index, so
	/// LocalizationKey.STORY_2_SUBTITLE needs at least N entries. A malformed count or time makes
	/// Parse throw.
	/// </summary>
	private void ReadSubtitle()
	{
		TextAsset textAsset = (TextAsset)Resources.Load("Config/Story2SubtitleConfig");
		StringReader stringReader = new StringReader(textAsset.text);
		maxSubtitleCounter = int.Parse(stringReader.ReadLine());
		subtitleTime = new float[maxSubtitleCounter];
		subtitleString = new string[maxSubtitleCounter];
		for (var i = 0; i < maxSubtitleCounter; i++)
		{
			StringTokenizer stringTokenizer = new StringTokenizer(stringReader.ReadLine(), "\t");
			subtitleTime[i] = float.Parse(stringTokenizer.nextToken(), System.Globalization.CultureInfo.InvariantCulture);
			// The second column is read past and discarded; the text shown comes from localization
			// instead.
			stringTokenizer.nextToken();
			subtitleString[i] = LocalizationManager.Instance.GetText(LocalizationKey.STORY_2_SUBTITLE[i]);
		}
	}

	/// <summary>
	/// Returns the time of the entry NextSubtitle will show next, since NextSubtitle advances the
	/// counter after displaying. With a count of zero the array is empty and this throws.
	/// </summary>
	public float GetCurrentSubtitleTime()
	{
		return subtitleTime[this.currentSubtitleCounter];
	}

	/// <summary>
	/// Displays the entry at the counter and advances it unless it was the last. With three
	/// entries, calls show 0, 1 and 2 and return true, true, false; later calls redisplay entry 2
	/// and keep returning false.
	/// </summary>
	public bool NextSubtitle()
	{
		subtitleTextMesh.text = subtitleString[currentSubtitleCounter];
		// The outline copy must get the same text or the shadow would not match.
		subtitleOutlineTextMesh.text = subtitleTextMesh.text;
		if (currentSubtitleCounter + 1 < maxSubtitleCounter) {
			currentSubtitleCounter++;
			return true;
		}

		return false;
	}

	public int GetSkipInstanceID()
	{
		return this.skipInstanceID;
	}

	/// <summary>
	/// Fades the black layer and caption in together with an ease-in curve. t grows by a quarter of
	/// one frame's deltaTime per resume, so when each 0.01-second wait ends on the next frame the
	/// fade lasts about 4 seconds.
	/// </summary>
	public IEnumerator ShowComingSoon()
	{
		blackLayer.SetActive(true);
		comingSoon.SetActive(true);
		float t = 0f;
		while (t < 1f) {
			tempColor = blackLayerMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, t);
			blackLayerMaterial.color = tempColor;

			tempColor = comingSoonMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, t);
			comingSoonMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * 0.25f;
		}

		// The loop exits once t reaches 1, but the last alpha it wrote used a smaller t, so both
		// are set to fully opaque here.
		tempColor = blackLayerMaterial.color;
		tempColor.a = 1f;
		blackLayerMaterial.color = tempColor;

		tempColor = comingSoonMaterial.color;
		tempColor.a = 1f;
		comingSoonMaterial.color = tempColor;
	}

	/// <summary>
	/// After the hold delay, slides the prompt from its off-screen point to its resting point with
	/// an ease-out curve on each axis while fading text and outline in with ease-in, over about
	/// SKIP_DURATION.
	/// </summary>
	public IEnumerator ShowSkip()
	{
		yield return new WaitForSeconds(HOLD_SKIP_DURATION);

		skip.SetActive(true);
		skipOutline.SetActive(true);
		float t = 0f;
		while (t < 1f) {
			skipTransform.localPosition = new Vector3(
				Mathfx.EaseOutCubic(skipOutPosition.x, skipInPosition.x, t),
				Mathfx.EaseOutCubic(skipOutPosition.y, skipInPosition.y, t),
				Mathfx.EaseOutCubic(skipOutPosition.z, skipInPosition.z, t)
				);

			tempColor = skipMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, t);
			skipMaterial.color = tempColor;

			tempColor = skipOutlineMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0f, 1f, t);
			skipOutlineMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1f / SKIP_DURATION);
		}

		// Snaps to the exact end position and full alpha, which the last loop step falls short of.
		skipTransform.localPosition = skipInPosition;

		tempColor = skipMaterial.color;
		tempColor.a = 1f;
		skipMaterial.color = tempColor;

		tempColor = skipOutlineMaterial.color;
		tempColor.a = 1f;
		skipOutlineMaterial.color = tempColor;
	}

	/// <summary>
	/// Pulses the prompt: shrink to the pressed scale with ease-out, then grow back with ease-in,
	/// each half about TWITCH_DURATION. Scale is set uniformly on all three axes from
	/// skipButtonScale.
	/// </summary>
	public IEnumerator TwitchSkip()
	{
		{
			float t = 0f;
			while (t < 1f) {
				skipTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(skipButtonScale, skipButtonPressedScale, t);
				yield return new WaitForSeconds(0.01f);
				t += Time.deltaTime * (1f / TWITCH_DURATION);
			}
		}

		{
			float t = 0f;
			while (t < 1f) {
				skipTransform.localScale = Vector3.one * Mathfx.EaseInQuad(skipButtonPressedScale, skipButtonScale, t);
				yield return new WaitForSeconds(0.01f);
				t += Time.deltaTime * (1f / TWITCH_DURATION);
			}
		}

		// Restores the exact resting scale, since the growing loop stops on a value just under it.
		skipTransform.localScale = Vector3.one * skipButtonScale;
	}
}
