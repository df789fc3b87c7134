/// <summary>
/// Builds the stage backdrop at runtime. One plane prefab is cloned into a vignette fixed to the
/// background camera and into two cloud planes under a separate root. The material of a particle
/// system under the hero camera is then swapped. Cloud and firefly materials come from AssetLibrary
/// arrays indexed by stage group, so these visuals change every ten stage indices. CreateEffect
/// fills every field and needs both cameras to exist.
/// </summary>
public class BackgroundEffect
{
	private UnityEngine.GameObject vignetteLayer;
	
	private UnityEngine.GameObject frontCloudPlane;
	
	private UnityEngine.GameObject backCloudPlane;
	
	private UnityEngine.ParticleSystem fireflyParticle;
	
	public BackgroundEffect()
	{
	}
	
	public void CreateEffect(UnityEngine.Camera cameraHero, UnityEngine.Camera cameraBackground)
	{
		// The prefab is loaded once and cloned three times, and each clone gets its own material.
		UnityEngine.GameObject modifiedPlane = (UnityEngine.GameObject)UnityEngine.Resources.Load("Geometry/ModifiedPlane");
		this.vignetteLayer = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(modifiedPlane);
		this.vignetteLayer.name = "VignetteLayer";
		this.vignetteLayer.GetComponent<UnityEngine.Renderer>().material = (UnityEngine.Material)UnityEngine.Resources.Load("Effect/VignetteLayer");
		UnityEngine.Transform transform = this.vignetteLayer.transform;
		// Parenting makes the vignette follow the background camera. The scale is computed from
		// the 0.45 depth so the plane fills the view, then enlarged by 1%.
		transform.parent = cameraBackground.transform;
		transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0.45f);
		transform.localRotation = UnityEngine.Quaternion.Euler(180f, 0f, 90f);
		transform.localScale = MultiresolutionUtility.CalculateScaleFullStretch(transform.localPosition.z, cameraBackground.GetComponent<UnityEngine.Camera>()) * 1.01f;
		this.vignetteLayer.SetActive(true);
		// The root copies the camera's pose once but is not parented to it, so the clouds stay put
		// if the camera moves later.
		UnityEngine.GameObject cloudPlaneRoot = new UnityEngine.GameObject("CloudPlaneRoot");
		transform = cloudPlaneRoot.transform;
		transform.localRotation = cameraBackground.transform.localRotation;
		transform.localPosition = cameraBackground.transform.localPosition;
		this.frontCloudPlane = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(modifiedPlane);
		this.frontCloudPlane.name = "FrontCloudPlane";
		// Stages are grouped in tens: an indexStage of 23 gives 23 / 10 → entry 2, so indices 20
		// to 29 share one material.
		this.frontCloudPlane.GetComponent<UnityEngine.Renderer>().material = (UnityEngine.Material)UnityEngine.Resources.Load(AssetLibrary.CLOUD_PLANE[UnityEngine.Mathf.FloorToInt(PlayerState.Instance.indexStage / 10)]);
		transform = this.frontCloudPlane.transform;
		transform.parent = cloudPlaneRoot.transform;
		// The random x in ±0.65 varies the starting offset on each call. The back plane sits
		// slightly deeper, at z 1.1.
		transform.localPosition = new UnityEngine.Vector3(UnityEngine.Random.Range(-0.65f, 0.65f), 0f, 1f);
		transform.localRotation = UnityEngine.Quaternion.Euler(180f, 0f, 90f);
		transform.localScale = MultiresolutionUtility.CalculateScaleFullStretch(transform.localPosition.z, cameraBackground.GetComponent<UnityEngine.Camera>());
		this.frontCloudPlane.AddComponent<CloudPlaneMove>().SetRightDirection(true);
		this.frontCloudPlane.SetActive(true);
		this.backCloudPlane = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(modifiedPlane);
		this.backCloudPlane.name = "BackCloudPlane";
		this.backCloudPlane.GetComponent<UnityEngine.Renderer>().material = (UnityEngine.Material)UnityEngine.Resources.Load(AssetLibrary.CLOUD_PLANE[UnityEngine.Mathf.FloorToInt(PlayerState.Instance.indexStage / 10)]);
		transform = this.backCloudPlane.transform;
		transform.parent = cloudPlaneRoot.transform;
		transform.localPosition = new UnityEngine.Vector3(UnityEngine.Random.Range(-0.65f, 0.65f), 0f, 1.1f);
		// The 270° turn mirrors the front plane, and this plane is set to move in the opposite
		// direction.
		transform.localRotation = UnityEngine.Quaternion.Euler(180f, 0f, 270f);
		transform.localScale = MultiresolutionUtility.CalculateScaleFullStretch(transform.localPosition.z, cameraBackground.GetComponent<UnityEngine.Camera>());
		this.backCloudPlane.AddComponent<CloudPlaneMove>().SetRightDirection(false);
		this.backCloudPlane.SetActive(true);
		// Needs a ParticleSystem somewhere under the hero camera; the first one found gets the
		// stage's material.
		this.fireflyParticle = cameraHero.GetComponentInChildren<UnityEngine.ParticleSystem>();
		this.fireflyParticle.GetComponent<UnityEngine.Renderer>().material = (UnityEngine.Material)UnityEngine.Resources.Load(AssetLibrary.FIREFLY[UnityEngine.Mathf.FloorToInt(PlayerState.Instance.indexStage / 10)]);
	}
}
