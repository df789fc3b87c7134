using UnityEngine;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Puts the image effects chosen in GraphicsState (bloom, crease shading, ambient occlusion) on a
/// camera, and applies the chosen shadow resolution.
/// </summary>
public class GraphicsEffectManager {

	private static GraphicsEffectManager instance;

	public static GraphicsEffectManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GraphicsEffectManager();
			}
			return instance;
		}
	}

	public void SetEffect(Camera camera) {
		GetEffect<Bloom>(camera).enabled = GraphicsState.Instance.isBloomOn;
		GetEffect<CreaseShading>(camera).enabled = GraphicsState.Instance.isCreaseShadingOn;
		GetEffect<ScreenSpaceAmbientOcclusion>(camera).enabled = GraphicsState.Instance.isAmbientOcclusionOn;
		// LOW, MEDIUM and HIGH stand in the same order as the engine's own values.
		QualitySettings.shadowResolution = (UnityEngine.ShadowResolution)GraphicsState.Instance.shadowResolution;
	}

	// A camera gets each effect once; later calls only switch it.
	private T GetEffect<T>(Camera camera) where T : Behaviour {
		T effect = camera.GetComponent<T>();
		return effect != null ? effect : camera.gameObject.AddComponent<T>();
	}
}
