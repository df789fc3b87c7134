/*
 * Builds a localized "any key to continue" label attached to the main camera, then slides it in
 * from the right and fades it in on demand. CreateInterface must run first, because
 * ShowTapToContinue uses the transform, material and both positions that it stores.
 */
using UnityEngine;
using System.Collections;

public class GalleryShowInterface {

	private const float STEP_DURATION = 0.4f;
	
	private GameObject toContinue;
	private Transform toContinueTransform;
	private Vector3 toContinueInPosition;
	private Vector3 toContinueOutPosition;
	private Material toContinueMaterial;
	private Color tempColor;

	public GalleryShowInterface() {
		
	}

	public void CreateInterface() {		
		toContinue = new GameObject("ToContinue");
		
		TextMesh toContinueText = toContinue.AddComponent<TextMesh>();
		toContinueText.font = LocalizationManager.Instance.GetSelectedLanguageFont();
		toContinueText.anchor = TextAnchor.MiddleRight;
		toContinueText.alignment = TextAlignment.Center;
		toContinueText.text = LocalizationManager.Instance.GetText("AnyKeyToContinueComputer");
		toContinueText.color = Color.white;
		
		toContinue.GetComponent<Renderer>().material = LocalizationManager.Instance.GetSelectedLanguageFont().material;
		toContinueTransform = toContinue.transform;
		toContinueTransform.parent = Camera.main.transform;
		toContinueTransform.localRotation = Quaternion.identity;
		toContinueTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, 0.00375f, 0.00375f, 1f);

		toContinue.GetComponent<Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		toContinue.GetComponent<Renderer>().receiveShadows = false;
		toContinue.GetComponent<Renderer>().useLightProbes = false;
		toContinue.GetComponent<Renderer>().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		
		// Reading the renderer's material gives this label its own copy, so alpha changes don't
		// touch the shared font material.
		toContinueMaterial = toContinue.GetComponent<Renderer>().material;
		tempColor = toContinueMaterial.color;
		tempColor.a = 0;
		toContinueMaterial.color = tempColor;
		
		toContinueInPosition = MultiresolutionUtility.CalculatePosition(0.2f, new Vector2(0.975f, 0.0625f), Camera.main);
		// The hidden position sits to the right of the visible one by 0.6 times the screen width;
		// a 1920-wide screen gives an x offset of 1152.
		toContinueOutPosition = toContinueInPosition + new Vector3(0.6f, 0, 0) * Screen.width;
		toContinueTransform.localPosition = toContinueOutPosition;
		
		// The label starts hidden, transparent and off to the right until ShowTapToContinue runs.
		toContinue.SetActive(false);
	}

	public IEnumerator ShowTapToContinue() {
		toContinue.SetActive(true);

		float i = 0;
		// i grows by 2.5 per second, so the slide and fade take about 0.4 seconds, and the first
		// frame is drawn at i = 0.
		while(i < 1) {
			toContinueTransform.localPosition = new Vector3(
	 				Mathfx.EaseOutCubic(toContinueOutPosition.x, toContinueInPosition.x, i),
	 				Mathfx.EaseOutCubic(toContinueOutPosition.y, toContinueInPosition.y, i),
	 				Mathfx.EaseOutCubic(toContinueOutPosition.z, toContinueInPosition.z, i));
			
			tempColor = toContinueMaterial.color;
			tempColor.a = Mathfx.Linear(0, 1, i);
			toContinueMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
			i += Time.deltaTime * 2.5f;
		}
		
		// The loop can stop with i short of 1 on its last drawn frame, so the final position and
		// full opacity are set here.
		toContinueTransform.localPosition = toContinueInPosition;

		tempColor = toContinueMaterial.color;
		tempColor.a = 1;
		toContinueMaterial.color = tempColor;
	}
}
