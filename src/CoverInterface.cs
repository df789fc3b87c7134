/*
 * Builds a localized "continue" prompt from two TextMesh objects attached to the main camera, then
 * slides and fades it into view. CreateInterface must run first. It makes white text with a gray
 * copy parented under it, gives each object its own material at zero alpha, parks the text off
 * screen to the right and deactivates both. The ShowToContinue coroutine then activates them,
 * eases the parent to its resting position while raising both alphas, and finally snaps everything
 * to the end values.
 */
using UnityEngine;
using System.Collections;

#region CoverInterface
public class CoverInterface
{
	#region Const Private Variables
	private const float STEP_DURATION = 0.4f;
	#endregion Const Private Variables
	
	#region Remarks
	/*
		This script create and animate all instance of texts used in the cover.

		CreateInterface
		ShowToContinue
	*/
	#endregion Remarks
	
	#region Private Variables
	#region ToContinue
	private GameObject toContinue;
	private Transform toContinueTransform;
	private Vector3 toContinueInPosition;
	private Vector3 toContinueOutPosition;
	private Material toContinueMaterial;
	
	private GameObject toContinueOutline;
	private Material toContinueOutlineMaterial;
	#endregion ToContinue
	
	#region Other Variables
	/// <summary>
	/// Scratch color; Color is a struct, so alpha is edited on this copy and then written back to
	/// the material.
	/// </summary>
	private Color tempColor;
	#endregion Other Variables
	#endregion Private Variables
	
	#region CoverInterface
	#region CreateInterface
	public void CreateInterface ()
	{
		#region ToContinue
		toContinue = new GameObject ("ToContinue");
		var tempToContinueTextMesh = toContinue.AddComponent <TextMesh> ();
		tempToContinueTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		tempToContinueTextMesh.anchor = TextAnchor.MiddleRight;
		tempToContinueTextMesh.alignment = TextAlignment.Center;
		tempToContinueTextMesh.text = LocalizationManager.Instance.GetText ("AnyKeyToContinueComputer");
		tempToContinueTextMesh.color = Color.white;
		toContinue.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		toContinueTransform = toContinue.transform;
		// Parenting to the main camera keeps the prompt fixed in view, and the identity local
		// rotation gives it the camera's orientation.
		toContinueTransform.parent = Camera.main.transform;
		toContinueTransform.localRotation = Quaternion.identity;
		toContinueTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00375f, 0.00375f, 1f);
		toContinue.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		toContinue.GetComponent<Renderer>().receiveShadows = false;
		toContinue.GetComponent<Renderer>().useLightProbes = false;
		toContinue.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		// Reading Renderer.material gives this object its own material instance, so later alpha
		// changes leave the font's shared material alone.
		toContinueMaterial = toContinue.GetComponent<Renderer>().material;
		tempColor = toContinueMaterial.color;
		tempColor.a = 0f;
		toContinueMaterial.color = tempColor;
		toContinueInPosition = MultiresolutionUtility.CalculatePosition (9.7f, new Vector2 (0.975f, 0.0575f), Camera.main);
		// The off-screen start is 0.6 times the screen width to the right in camera-local units; a
		// 1920-pixel-wide screen gives an x offset of 1152.
		toContinueOutPosition = toContinueInPosition + new Vector3 (0.6f, 0f, 0f) * Screen.width;
		toContinueTransform.localPosition = toContinueOutPosition;
		toContinue.SetActive (false);
		
		toContinueOutline = new GameObject ("ToContinueOutline");
		tempToContinueTextMesh = toContinueOutline.AddComponent <TextMesh> ();
		tempToContinueTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		tempToContinueTextMesh.anchor = TextAnchor.MiddleRight;
		tempToContinueTextMesh.alignment = TextAlignment.Center;
		tempToContinueTextMesh.text = LocalizationManager.Instance.GetText ("AnyKeyToContinueComputer");
		tempToContinueTextMesh.color = new Color (0.4f, 0.4f, 0.4f);
		toContinueOutline.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		var tempToContinueTransform = toContinueOutline.transform;
		// As a child of the main text, the outline inherits its scale and its slide. Its local
		// offset puts it slightly right, below and further along z, so it acts as a gray shadow
		// behind the white text.
		tempToContinueTransform.parent = toContinueTransform;
		tempToContinueTransform.localPosition = new Vector3 (0.3f, -0.3f, 0.2f);
		tempToContinueTransform.localRotation = Quaternion.identity;
		tempToContinueTransform.localScale = Vector3.one;
		toContinueOutline.layer = 5;
		toContinueOutline.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		toContinueOutline.GetComponent<Renderer>().receiveShadows = false;
		toContinueOutline.GetComponent<Renderer>().useLightProbes = false;
		toContinueOutline.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		toContinueOutlineMaterial = toContinueOutline.GetComponent<Renderer>().material;
		tempColor = toContinueOutlineMaterial.color;
		tempColor.a = 0f;
		toContinueOutlineMaterial.color = tempColor;
		toContinueOutline.SetActive (false);
		#endregion ToContinue
	}
	#endregion CreateInterface
	#region ShowToContinue
	public IEnumerator ShowToContinue ()
	{
		toContinue.SetActive (true);
		toContinueOutline.SetActive (true);
		
		// Progress i grows by the frame time divided by STEP_DURATION. At 60 fps that is about
		// 0.0167 / 0.4 ≈ 0.042 per step, so roughly 24 steps. The 0.01 s wait resumes no sooner
		// than the next frame.
		for (float i = 0f; i < 1f; i += Time.deltaTime * (1f / STEP_DURATION))
		{
			toContinueTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (toContinueOutPosition.x, toContinueInPosition.x, i),
																Mathfx.EaseOutCubic (toContinueOutPosition.y, toContinueInPosition.y, i),
																Mathfx.EaseOutCubic (toContinueOutPosition.z, toContinueInPosition.z, i));
			
			tempColor = toContinueMaterial.color;
			tempColor.a = Mathfx.EaseInQuad (0f, 1f, i);
			toContinueMaterial.color = tempColor;
			
			tempColor = toContinueOutlineMaterial.color;
			tempColor.a = Mathfx.EaseInQuad (0f, 1f, i);
			toContinueOutlineMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.01f);
		}
		// The last loop pass runs with i still below 1, so position and both alphas are set to
		// their exact end values here.
		toContinueTransform.localPosition = toContinueInPosition;
		
		tempColor = toContinueMaterial.color;
		tempColor.a = 1f;
		toContinueMaterial.color = tempColor;
		
		tempColor = toContinueOutlineMaterial.color;
		tempColor.a = 1f;
		toContinueOutlineMaterial.color = tempColor;
	}
	#endregion ShowToContinue
	#endregion CoverInterface
}
#endregion CoverInterface
