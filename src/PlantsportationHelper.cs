/*
 * Shows and hides a floating in-world hint made of a block marker, an arrow marker, and a white
 * caption with a gray offset copy, all under one root object. CreateHelper must run first. It
 * builds every piece hidden at zero scale or zero alpha and fixes two spots: index 0 for the
 * target and index 1 for the source. Each Show coroutine moves the hint to one spot, sets its
 * caption and grows it in. Both coroutines share one flag, so starting either one stops a running
 * run of the other at its next pass. The two position checks compare a point with those spots
 * after rounding.
 */
using System.Collections;
using UnityEngine;

public class PlantsportationHelper {
	
	// FIELDS ####################################################################################################################################################
	
	private const float STEP_DURATION = 0.4f;
	
	/// <summary>
	/// Parent of every helper object. It is left at the world origin with identity rotation and
	/// unit scale, so the local positions set on its children coincide with world positions.
	/// </summary>
	private GameObject plantsportationHelperRoot;
	
	private GameObject blockHelper;
	private Transform blockHelperTransform;
	
	private GameObject arrowHelper;
	private Transform arrowHelperTransform;
	
	private GameObject plantsportationTextHelper;
	private TextMesh plantsportationTextHelperTextMesh;
	private Transform plantsportationTextHelperTransform;
	private Material plantsportationTextHelperMaterial;
	/// <summary>
	/// Caption texts. Index 0 goes with the target spot and index 1 with the source spot, matching
	/// helpPosition.
	/// </summary>
	private string[] plantsportationTextHelperString;
	
	private GameObject plantsportationTextHelperOutline;
	private TextMesh plantsportationTextHelperOutlineTextMesh;
	private Transform plantsportationTextHelperOutlineTransform;
	private Material plantsportationTextHelperOutlineMaterial;
	
	/// <summary>
	/// Index 0 is the target spot and index 1 the source spot. Both Show coroutines and both
	/// InPlace checks read these entries.
	/// </summary>
	private Vector3[] helpPosition;
	
	/// <summary>
	/// Set true by the target coroutine and false by the source coroutine. Each coroutine stops
	/// when it finds the value the other one sets.
	/// </summary>
	private bool isPlantsportationTargetHelperActive;
	
	/// <summary>
	/// Scratch colour reused for every alpha change, since a material colour is read, edited and
	/// written back as a whole.
	/// </summary>
	private Color tempColor;
	
	// INIT ######################################################################################################################################################
	
	// Constructor
	public PlantsportationHelper() {}
	
	public void CreateHelper() {
		// Plantsportation helper root
		plantsportationHelperRoot = new GameObject("PlantsportationHelperRoot");
		// A new GameObject has no parent, so these local values place the root at the origin with
		// no rotation or scaling.
		plantsportationHelperRoot.transform.localPosition = Vector3.zero;
		plantsportationHelperRoot.transform.localRotation = Quaternion.identity;
		plantsportationHelperRoot.transform.localScale = Vector3.one;
		
		// Block helper
		blockHelper = (GameObject) Object.Instantiate(Resources.Load("Help/BlockHelper"));
		// Block marker from a Resources prefab. It stays at zero scale and inactive until a Show
		// coroutine grows it.
		blockHelper.name = "BlockHelper";
		blockHelperTransform = blockHelper.transform;
		blockHelperTransform.parent = plantsportationHelperRoot.transform;
		blockHelperTransform.localRotation = Quaternion.identity;
		blockHelperTransform.localScale = Vector3.zero;
		blockHelper.SetActive(false);
		
		// Arrow helper
		arrowHelper = (GameObject) Object.Instantiate(Resources.Load("Help/ArrowHelper"));
		// Arrow marker built the same way. In the Show coroutines it always shares the block's
		// position and scale.
		arrowHelper.name = "ArrowHelper";
		arrowHelperTransform = arrowHelper.transform;
		arrowHelperTransform.parent = plantsportationHelperRoot.transform;
		arrowHelperTransform.localRotation = Quaternion.identity;
		arrowHelperTransform.localScale = Vector3.zero;
		arrowHelper.SetActive(false);
		
		// Plantsportation text helper
		plantsportationTextHelper = new GameObject("PlantsportationTextHelper");
		plantsportationTextHelperTextMesh = plantsportationTextHelper.AddComponent<TextMesh>();
		// Both captions are fetched once, when the helper is built, and reused by every later Show
		// call.
		plantsportationTextHelperString = new string[2] {
			LocalizationManager.Instance.GetText("PlantsportationHelper1Computer"),
			LocalizationManager.Instance.GetText("PlantsportationHelper2Computer")
		};
		plantsportationTextHelperTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		plantsportationTextHelperTextMesh.anchor = TextAnchor.MiddleCenter;
		plantsportationTextHelperTextMesh.alignment = TextAlignment.Center;
		plantsportationTextHelperTextMesh.text = plantsportationTextHelperString[0];
		plantsportationTextHelperTextMesh.color = Color.white;
		// Assigning the font's material lets the glyphs render. Reading renderer.material further
		// down gives this renderer its own material instance in Unity, so fading its alpha leaves
		// other text using the font untouched.
		plantsportationTextHelper.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		plantsportationTextHelperTransform = plantsportationTextHelper.transform;
		plantsportationTextHelperTransform.parent = plantsportationHelperRoot.transform;
		plantsportationTextHelperTransform.localRotation = Quaternion.identity;
		// Scale 0.04 shrinks TextMesh units into a small caption. The outline's offsets below are
		// expressed in this scaled space.
		plantsportationTextHelperTransform.localScale = Vector3.one * 0.04f;
		plantsportationTextHelper.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		plantsportationTextHelper.GetComponent<Renderer>().receiveShadows = false;
		plantsportationTextHelperMaterial = plantsportationTextHelper.GetComponent<Renderer>().material;
		// Alpha starts at 0 so the caption stays invisible until a Show coroutine fades it to 1.
		tempColor = plantsportationTextHelperMaterial.color;
		tempColor.a = 0.0f;
		plantsportationTextHelperMaterial.color = tempColor;
		plantsportationTextHelper.SetActive(false);
		
		// Plantsportation text helper outline
		plantsportationTextHelperOutline = new GameObject("PlantsportationTextHelperOutline");
		plantsportationTextHelperOutlineTextMesh = plantsportationTextHelperOutline.AddComponent<TextMesh>();
		plantsportationTextHelperOutlineTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		plantsportationTextHelperOutlineTextMesh.anchor = TextAnchor.MiddleCenter;
		plantsportationTextHelperOutlineTextMesh.alignment = TextAlignment.Center;
		plantsportationTextHelperOutlineTextMesh.text = plantsportationTextHelperString[0];
		// Gray copy of the caption that sits slightly offset from the white text to give it an
		// edge.
		plantsportationTextHelperOutlineTextMesh.color = new Color(0.4f, 0.4f, 0.4f);
		plantsportationTextHelperOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		plantsportationTextHelperOutlineTransform = plantsportationTextHelperOutline.transform;
		// Parented to the caption rather than the root, so it follows the caption's position and
		// 0.04 scale. The local offset (0.4, -0.4, 0.2) becomes about (0.016, -0.016, 0.008) in
		// root space.
		plantsportationTextHelperOutlineTransform.parent = plantsportationTextHelperTransform;
		plantsportationTextHelperOutlineTransform.localPosition = new Vector3(0.4f, -0.4f, 0.2f);
		plantsportationTextHelperOutlineTransform.localRotation = Quaternion.identity;
		plantsportationTextHelperOutlineTransform.localScale = Vector3.one;
		plantsportationTextHelperOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		plantsportationTextHelperOutline.GetComponent<Renderer>().receiveShadows = false;
		plantsportationTextHelperOutlineMaterial = plantsportationTextHelperOutline.GetComponent<Renderer>().material;
		tempColor = plantsportationTextHelperOutlineMaterial.color;
		tempColor.a = 0.0f;
		plantsportationTextHelperOutlineMaterial.color = tempColor;
		plantsportationTextHelperOutline.SetActive(false);
		
		// Help position
		helpPosition = new Vector3[2] {
			new Vector3(34.0f, 4f, 24f),
			new Vector3(38f, 4f, 25f)
		};
	}
	
	// UPDATE ####################################################################################################################################################
	
	public IEnumerator ShowPlantsportationTargetHelper() {
		// Claims the shared flag first, which makes a running source coroutine stop at its next
		// pass.
		isPlantsportationTargetHelperActive = true;
		
		// Scale and alpha are reset to zero before activation, so the objects do not show for a
		// frame at whatever size or opacity an earlier run left.
		blockHelperTransform.localScale = Vector3.zero;
		arrowHelperTransform.localScale = Vector3.zero;
		tempColor = plantsportationTextHelperMaterial.color;
		tempColor.a = 0.0f;
		plantsportationTextHelperMaterial.color = tempColor;
		tempColor = plantsportationTextHelperOutlineMaterial.color;
		tempColor.a = 0.0f;
		plantsportationTextHelperOutlineMaterial.color = tempColor;
		
		blockHelper.SetActive(true);
		arrowHelper.SetActive(true);
		plantsportationTextHelper.SetActive(true);
		plantsportationTextHelperOutline.SetActive(true);
		
		blockHelperTransform.localPosition = helpPosition[0];
		arrowHelperTransform.localPosition = helpPosition[0];
		// The caption sits 2 units above the marker. Both text meshes get the same string so the
		// gray copy lines up with the white one.
		plantsportationTextHelperTransform.localPosition = helpPosition[0] + new Vector3(0.0f, 2.0f, 0.0f);
		plantsportationTextHelperTextMesh.text = plantsportationTextHelperString[0];
		plantsportationTextHelperOutlineTextMesh.text = plantsportationTextHelperString[0];
		
		// Progress i runs from 0 toward 1 at 1/STEP_DURATION per second. The markers' scale
		// follows Mathfx.EaseOutCubic and the caption alpha follows Mathfx.Linear, both from 0 to
		// 1.
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / STEP_DURATION)) {
			// If the source coroutine took over, this run exits without the final snap and leaves
			// the visuals to that coroutine.
			if (!isPlantsportationTargetHelperActive) {
				yield break;
			}
			
			blockHelperTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(0.0f, 1.0f, i);
			arrowHelperTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(0.0f, 1.0f, i);
			tempColor = plantsportationTextHelperMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			plantsportationTextHelperMaterial.color = tempColor;
			tempColor = plantsportationTextHelperOutlineMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			plantsportationTextHelperOutlineMaterial.color = tempColor;
			
			// The 0.01 s wait resumes on a later frame, and the next increment uses that frame's
			// Time.deltaTime.
			yield return new WaitForSeconds(0.01f);
		}
		
		// The loop ends with i still below 1, so the exact end values are set here.
		blockHelperTransform.localScale = Vector3.one * 1.0f;
		arrowHelperTransform.localScale = Vector3.one * 1.0f;
		tempColor = plantsportationTextHelperMaterial.color;
		tempColor.a = 1.0f;
		plantsportationTextHelperMaterial.color = tempColor;
		tempColor = plantsportationTextHelperOutlineMaterial.color;
		tempColor.a = 1.0f;
		plantsportationTextHelperOutlineMaterial.color = tempColor;
	}
	
	public IEnumerator ShowPlantsportationSourceHelper() {
		// Releases the flag, which makes a running target coroutine stop at its next pass.
		isPlantsportationTargetHelperActive = false;
		
		blockHelperTransform.localScale = Vector3.zero;
		arrowHelperTransform.localScale = Vector3.zero;
		tempColor = plantsportationTextHelperMaterial.color;
		tempColor.a = 0.0f;
		plantsportationTextHelperMaterial.color = tempColor;
		tempColor = plantsportationTextHelperOutlineMaterial.color;
		tempColor.a = 0.0f;
		plantsportationTextHelperOutlineMaterial.color = tempColor;
		
		// Same steps as the target coroutine, but at index 1 with the second caption.
		blockHelperTransform.localPosition = helpPosition[1];
		arrowHelperTransform.localPosition = helpPosition[1];
		plantsportationTextHelperTransform.position = helpPosition[1] + new Vector3(0.0f, 2.0f, 0.0f);
		plantsportationTextHelperTextMesh.text = plantsportationTextHelperString[1];
		plantsportationTextHelperOutlineTextMesh.text = plantsportationTextHelperString[1];
		
		blockHelper.SetActive(true);
		arrowHelper.SetActive(true);
		plantsportationTextHelper.SetActive(true);
		plantsportationTextHelperOutline.SetActive(true);
		
		for (float i = 0.0f; i < 1.0f; i += Time.deltaTime * (1.0f / STEP_DURATION)) {
			// Stops if the target coroutine has set the flag since this one started.
			if (isPlantsportationTargetHelperActive) {
				yield break;
			}
			
			blockHelperTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(0.0f, 1.0f, i);
			arrowHelperTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(0.0f, 1.0f, i);
			tempColor = plantsportationTextHelperMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			plantsportationTextHelperMaterial.color = tempColor;
			tempColor = plantsportationTextHelperOutlineMaterial.color;
			tempColor.a = Mathfx.Linear(0.0f, 1.0f, i);
			plantsportationTextHelperOutlineMaterial.color = tempColor;
			
			yield return new WaitForSeconds(0.01f);
		}
		
		// Exact end values, as in the target coroutine, because the loop stops short of i = 1.
		blockHelperTransform.localScale = Vector3.one * 1.0f;
		arrowHelperTransform.localScale = Vector3.one * 1.0f;
		tempColor = plantsportationTextHelperMaterial.color;
		tempColor.a = 1.0f;
		plantsportationTextHelperMaterial.color = tempColor;
		tempColor = plantsportationTextHelperOutlineMaterial.color;
		tempColor.a = 1.0f;
		plantsportationTextHelperOutlineMaterial.color = tempColor;
	}
	
	/// <summary>
	/// Returns everything to the state CreateHelper leaves: zero scale, zero alpha, inactive. The
	/// shared flag is left unchanged, so IsPlantsportationTargetHelperActive still reports which
	/// Show coroutine started last.
	/// </summary>
	public void HidePlantsportationHelper() {
		blockHelperTransform.localScale = Vector3.zero;
		arrowHelperTransform.localScale = Vector3.zero;
		tempColor = plantsportationTextHelperMaterial.color;
		tempColor.a = 0.0f;
		plantsportationTextHelperMaterial.color = tempColor;
		tempColor = plantsportationTextHelperOutlineMaterial.color;
		tempColor.a = 0.0f;
		plantsportationTextHelperOutlineMaterial.color = tempColor;
		
		blockHelper.SetActive(false);
		arrowHelper.SetActive(false);
		plantsportationTextHelper.SetActive(false);
		plantsportationTextHelperOutline.SetActive(false);
	}
	
	// FUNCTIONS #################################################################################################################################################
	
	public bool IsPlantsportationTargetInPlace(Vector3 position) {
		// Each axis is rounded to the nearest integer before comparing, so points within about
		// half a unit of (34, 4, 24) match. For example, (33.6, 4.2, 24.4) gives true.
		// Mathf.RoundToInt sends .5 to the even integer, so x values of 33.5 and 34.5 both round
		// to 34 and match.
		if (Mathf.RoundToInt(position.x) == Mathf.RoundToInt(helpPosition[0].x) && Mathf.RoundToInt(position.y) == Mathf.RoundToInt(helpPosition[0].y) && Mathf.RoundToInt(position.z) == Mathf.RoundToInt(helpPosition[0].z)) {
			return true;
		} else {
			return false;
		}
	}
	
	public bool IsPlantsportationSourceInPlace(Vector3 position) {
		// Same test against the source spot (38, 4, 25). For example, (37.7, 4.0, 25.49) matches,
		// while (38.0, 4.0, 25.51) rounds z to 26 and does not.
		if (Mathf.RoundToInt(position.x) == Mathf.RoundToInt(helpPosition[1].x) && Mathf.RoundToInt(position.y) == Mathf.RoundToInt(helpPosition[1].y) && Mathf.RoundToInt(position.z) == Mathf.RoundToInt(helpPosition[1].z)) {
			return true;
		} else {
			return false;
		}
	}
	
	// GET & SET #################################################################################################################################################
	
	public bool IsPlantsportationTargetHelperActive() {
		// True from the start of the target coroutine until the source coroutine starts. False
		// before either has run.
		return isPlantsportationTargetHelperActive;
	}
}
