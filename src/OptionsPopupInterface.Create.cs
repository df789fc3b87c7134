/*
 * Builds the whole options popup in one pass. It creates a root object under the camera-interface
 * object, a hover effect, text meshes for the music, sound, difficulty, graphics, controls and
 * language pages, and two arrow planes. Each element is parented to the root, placed and scaled
 * through MultiresolutionUtility, put on Unity's UI layer 5, given its own material with alpha 0,
 * and then deactivated, so the popup starts hidden. Clickable entries also get a trigger
 * BoxCollider; its instance ID and the measured text size go into fields of the partial class,
 * together with normal and pressed button scales. The field tempColor is shared scratch for every
 * alpha change.
 */
using UnityEngine;
using System;
using Rendering = UnityEngine.Rendering;

public partial class OptionsPopupInterface
{
	/// <summary>
	/// Builds the full popup tree from scratch. The object tagged CameraInterface must exist and
	/// must carry a Camera: its transform becomes the parent, and its Camera is passed to every
	/// CalculatePosition call. Calling this a second time builds a second, separate tree and points
	/// every field at the new objects.
	/// </summary>
	public void CreateInterface ()
	{
		// Loaded once and used as the template for both arrow planes further down. Only instances
		// made from it are placed in the scene; the loaded asset itself is never parented or
		// modified.
		GameObject modifiedPlane = (GameObject)Resources.Load ("Geometry/ModifiedPlane");
		
		// FindGameObjectWithTag returns null when no object carries the tag. In that case the
		// transform access a few lines below throws a NullReferenceException before any element is
		// parented.
		GameObject cameraInterface = GameObject.FindGameObjectWithTag ("CameraInterface");
		
		// Every element built below is parented to this root, so deactivating or destroying the
		// root affects all of them at once. Each child is also switched off individually, so
		// activating the root alone still shows nothing.
		optionsPopupRoot = new GameObject ("OptionsPopupRoot");
		optionsPopupRoot.transform.parent = cameraInterface.transform;
		// Zero position, identity rotation and unit scale make the root coincide with the
		// camera-interface object. The local positions computed below therefore act as positions
		// in that object's own frame.
		optionsPopupRoot.transform.localPosition = Vector3.zero;
		optionsPopupRoot.transform.localRotation = Quaternion.identity;
		optionsPopupRoot.transform.localScale = Vector3.one;			
		// Layer 5 is Unity's built-in UI layer. The layer is set on the root and again on every
		// child, because changing a parent's layer does not change the layers of its children.
		optionsPopupRoot.layer = 5;
		// The root itself stays active. Visibility is handled per child: each child is switched
		// off at the end of its own block.
		optionsPopupRoot.SetActive (true);			
		
		// The cast assumes the loaded resource is a GameObject prefab. If the resource is missing,
		// Resources.Load returns null and Instantiate throws before the hover effect exists.
		hoverCenter = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Effect/HoverCenter"));	
		hoverCenter.name = "HoverCenterOptionsPopup";
		hoverCenterTransform = hoverCenter.transform;
		hoverCenterTransform.parent = optionsPopupRoot.transform;
		hoverCenterTransform.localPosition = Vector3.zero;
		hoverCenterTransform.localRotation = Quaternion.identity;
		// Zero local scale, combined with the inactive state set two lines later, keeps the hover
		// effect invisible. Something else has to give it a real scale before it can be seen.
		hoverCenterTransform.localScale = Vector3.zero;
		hoverCenter.layer = 5;
		hoverCenter.SetActive (false);
		
		// Music Title
		
		musicTitle = new GameObject ("MusicTitle");
		// Adding a TextMesh also adds a MeshRenderer, because TextMesh requires one. That is why
		// GetComponent<Renderer> works on this object a few lines later without a renderer being
		// added explicitly.
		TextMesh musicTitleTextMesh = musicTitle.AddComponent<TextMesh> ();
		
		// The font and the text are read from the current language selection once, at creation
		// time. Nothing in this method updates them later if the language changes.
		musicTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		// UpperCenter anchors the text at its top middle. The computed local position therefore
		// marks the top edge of the title, centred horizontally on that point.
		musicTitleTextMesh.anchor = TextAnchor.UpperCenter;
		musicTitleTextMesh.alignment = TextAlignment.Center;
		
		// GetText receives a fixed key. The string shown is whatever the localization table maps
		// that key to when this line runs.
		musicTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsMusic");
		musicTitleTextMesh.color = Color.white;
		
		// A TextMesh draws with its renderer's material, and that material must be the font's
		// material for the glyph texture to match. Setting only the font would leave the renderer
		// drawing with a material that does not belong to it.
		musicTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform musicTitleTransform = musicTitle.transform;
		musicTitleTransform.parent = optionsPopupRoot.transform;
		// Titles are placed with 1f as the first CalculatePosition argument, while every clickable
		// entry uses 9f. The pair (0.5, 0.75) is also used by the sound and difficulty titles, so
		// those three titles land on exactly the same spot and would draw on top of one another if
		// shown together.
		musicTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.5f, 0.75f), cameraInterface.GetComponent<Camera> ());
		musicTitleTransform.localRotation = Quaternion.identity;
		
		// Titles use a factor of 0.004 and the selectable entries use 0.0035, so titles come out
		// about 14% larger (0.004 / 0.0035 ≈ 1.14). Both are computed against the WIDTH screen
		// reference.
		musicTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1f);			
		musicTitle.layer = 5;
		
		// Shadow casting, shadow receiving, light probes and reflection probes are all switched
		// off, so this flat text takes no part in the scene's shadow or probe lighting.
		musicTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		musicTitle.GetComponent<Renderer> ().receiveShadows = false;
		musicTitle.GetComponent<Renderer> ().useLightProbes = false;
		musicTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		// Reading Renderer.material gives this renderer its own material instance. The alpha
		// change below, and any later fade, therefore affects only this title and not the font
		// material shared with the other text.
		musicTitleMaterial = musicTitle.GetComponent<Renderer> ().material;
		// tempColor is a class field reused as scratch by every element: read the colour, zero its
		// alpha, write it back. Color is a struct, so the write-back on the following lines is
		// what actually changes the material.
		tempColor = musicTitleMaterial.color;
		tempColor.a = 0f;
		musicTitleMaterial.color = tempColor;
		
		// Like every element in this method, the title ends deactivated and fully transparent.
		// Showing it requires both activating the object and raising its material alpha.
		musicTitle.SetActive (false);
		
		// Music On
		
		musicOn = new GameObject ("MusicOn");
		// The On and Off entries keep their TextMesh, transform and material in fields, whereas
		// titles keep only their material. More of an entry's state is therefore reachable from
		// other members of the class.
		musicOnTextMesh = musicOn.AddComponent<TextMesh> ();
		
		musicOnTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		musicOnTextMesh.anchor = TextAnchor.UpperCenter;
		musicOnTextMesh.alignment = TextAlignment.Center;
		
		musicOnTextMesh.text = LocalizationManager.Instance.GetText ("OptionsOn");
		// Selectable entries start grey (0.5, 0.5, 0.5) while titles are white. This TextMesh
		// colour is separate from the material colour, whose alpha is zeroed further down.
		musicOnTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		musicOnTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		musicOnTransform = musicOn.transform;
		musicOnTransform.parent = optionsPopupRoot.transform;
		// On and Off share the second coordinate 0.5 and differ only in the first, 0.4 and 0.6.
		// This places them side by side, symmetric about 0.5, with On on the left.
		musicOnTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.4f, 0.5f), cameraInterface.GetComponent<Camera> ());
		musicOnTransform.localRotation = Quaternion.identity;
		
		musicOnTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		// Width and height come from the renderer's world-space bounds. They must be read after
		// the parent, position and scale are set, and while the object is still active; read any
		// earlier, they would not describe the text's final on-screen size.
		musicOnWidth = Mathf.Abs (musicOn.GetComponent<Renderer> ().bounds.max.x - musicOn.GetComponent<Renderer> ().bounds.min.x);
		musicOnHeight = Mathf.Abs (musicOn.GetComponent<Renderer> ().bounds.max.y - musicOn.GetComponent<Renderer> ().bounds.min.y);
		// A BoxCollider added to an object that already has a mesh is sized to that mesh's bounds.
		// Here it therefore fits the rendered text, in local units, before it is enlarged.
		BoxCollider musicOnBoxCollider = musicOn.AddComponent<BoxCollider> ();
		// As a trigger, the collider registers hits without physically blocking anything.
		musicOnBoxCollider.isTrigger = true;
		// Growing the box by 25% on every axis widens the hit area around the text. For example, a
		// fitted size of (40, 10, 0) becomes (50, 12.5, 0).
		musicOnBoxCollider.size = musicOnBoxCollider.size * 1.25f;
		// The stored value is the BoxCollider component's instance ID, not the GameObject's. Any
		// comparison made against this field must therefore use the collider's ID.
		musicOnInstanceID = musicOnBoxCollider.GetInstanceID ();
		musicOn.layer = 5;
		
		musicOn.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		musicOn.GetComponent<Renderer> ().receiveShadows = false;
		musicOn.GetComponent<Renderer> ().useLightProbes = false;
		musicOn.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		// Reading the material gives Music On its own instance, separate from Music Off and Sound
		// On even though all three were assigned the same font material.
		musicOnMaterial = musicOn.GetComponent<Renderer> ().material;
		tempColor = musicOnMaterial.color;
		tempColor.a = 0f;
		musicOnMaterial.color = tempColor;
		
		// Music On is hidden now that it has been measured and its collider has been fitted. Both
		// of those steps depended on it being active with its final scale.
		musicOn.SetActive (false);
		
		// The reference scale for text buttons is Music On's final local x scale; multiplying by
		// 1.0 leaves the value unchanged. Every entry built with the same 0.0035 call ends up with
		// this same x scale.
		textButtonScale = musicOnTransform.localScale.x * 1.0f;
		// The pressed scale is 85% of the normal one. If the normal x scale were 0.02, the pressed
		// scale would be 0.017.
		textButtonPressedScale = textButtonScale * 0.85f;
		
		// Music Off
		
		musicOff = new GameObject ("MusicOff");
		// Music Off is built with the same steps as Music On. Only its text key, its position and
		// the fields it fills differ.
		musicOffTextMesh = musicOff.AddComponent<TextMesh> ();
		
		musicOffTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		musicOffTextMesh.anchor = TextAnchor.UpperCenter;
		musicOffTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsOff' key is shared by every Off entry in this method, so they all show the
		// same localized word.
		musicOffTextMesh.text = LocalizationManager.Instance.GetText ("OptionsOff");
		musicOffTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		musicOffTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		musicOffTransform = musicOff.transform;
		musicOffTransform.parent = optionsPopupRoot.transform;
		// Off sits at 0.6 on the same 0.5 line, mirroring On at 0.4. Every On/Off pair built here
		// places On to the left of Off.
		musicOffTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.6f, 0.5f), cameraInterface.GetComponent<Camera> ());
		musicOffTransform.localRotation = Quaternion.identity;
		
		musicOffTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		// Off is measured from its own localized string, so its width can differ from On's. In a
		// language with a longer word for Off, this value is larger.
		musicOffWidth = Mathf.Abs (musicOff.GetComponent<Renderer> ().bounds.max.x - musicOff.GetComponent<Renderer> ().bounds.min.x);
		musicOffHeight = Mathf.Abs (musicOff.GetComponent<Renderer> ().bounds.max.y - musicOff.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider musicOffBoxCollider = musicOff.AddComponent<BoxCollider> ();
		musicOffBoxCollider.isTrigger = true;
		// This is the same 25% enlargement as for On. The two boxes can still differ in width
		// because each one was first fitted to its own text.
		musicOffBoxCollider.size = musicOffBoxCollider.size * 1.25f;
		musicOffInstanceID = musicOffBoxCollider.GetInstanceID ();
		musicOff.layer = 5;
		
		musicOff.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		musicOff.GetComponent<Renderer> ().receiveShadows = false;
		musicOff.GetComponent<Renderer> ().useLightProbes = false;
		musicOff.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		musicOffMaterial = musicOff.GetComponent<Renderer> ().material;
		tempColor = musicOffMaterial.color;
		tempColor.a = 0f;
		musicOffMaterial.color = tempColor;
		
		// Music Off is hidden and transparent like its sibling, so neither music choice shows
		// until both are activated and faded in.
		musicOff.SetActive (false);
		
		// Sound Title
		
		soundTitle = new GameObject ("SoundTitle");
		// The sound title repeats the music title's construction with a different key. Only its
		// material is kept in a field; the TextMesh stays local to this method.
		TextMesh soundTitleTextMesh = soundTitle.AddComponent<TextMesh> ();
		
		soundTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		soundTitleTextMesh.anchor = TextAnchor.UpperCenter;
		soundTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsSound' key provides the heading text in the selected language, read once at
		// this point.
		soundTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsSound");
		soundTitleTextMesh.color = Color.white;
		
		soundTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform soundTitleTransform = soundTitle.transform;
		soundTitleTransform.parent = optionsPopupRoot.transform;
		// This is the same position as the music and difficulty titles at (0.5, 0.75). Showing
		// more than one of them at once would draw the headings on top of each other.
		soundTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.5f, 0.75f), cameraInterface.GetComponent<Camera> ());
		soundTitleTransform.localRotation = Quaternion.identity;
		
		soundTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1f);			
		soundTitle.layer = 5;
		
		soundTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		soundTitle.GetComponent<Renderer> ().receiveShadows = false;
		soundTitle.GetComponent<Renderer> ().useLightProbes = false;
		soundTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		// The sound title gets its own material instance, so fading it leaves the music title
		// unaffected even though they share a position.
		soundTitleMaterial = soundTitle.GetComponent<Renderer> ().material;
		tempColor = soundTitleMaterial.color;
		tempColor.a = 0f;
		soundTitleMaterial.color = tempColor;
		
		soundTitle.SetActive (false);
		
		// Sound On
		
		soundOn = new GameObject ("SoundOn");
		// Sound On mirrors Music On, reusing the On text key and the same placement arguments.
		soundOnTextMesh = soundOn.AddComponent<TextMesh> ();
		
		soundOnTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		soundOnTextMesh.anchor = TextAnchor.UpperCenter;
		soundOnTextMesh.alignment = TextAlignment.Center;
		
		// Sound On reuses the 'OptionsOn' key also used by Music On, so the two entries show
		// identical text.
		soundOnTextMesh.text = LocalizationManager.Instance.GetText ("OptionsOn");
		soundOnTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		soundOnTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		soundOnTransform = soundOn.transform;
		soundOnTransform.parent = optionsPopupRoot.transform;
		// This is the same position as Music On, (0.4, 0.5) with 9f, so the sound and music On
		// entries overlap exactly on screen.
		soundOnTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.4f, 0.5f), cameraInterface.GetComponent<Camera> ());
		soundOnTransform.localRotation = Quaternion.identity;
		
		soundOnTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		soundOnWidth = Mathf.Abs (soundOn.GetComponent<Renderer> ().bounds.max.x - soundOn.GetComponent<Renderer> ().bounds.min.x);
		soundOnHeight = Mathf.Abs (soundOn.GetComponent<Renderer> ().bounds.max.y - soundOn.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider soundOnBoxCollider = soundOn.AddComponent<BoxCollider> ();
		soundOnBoxCollider.isTrigger = true;
		soundOnBoxCollider.size = soundOnBoxCollider.size * 1.25f;
		// Sound On gets its own collider ID, distinct from Music On's even though both colliders
		// occupy the same spot. The two entries can therefore still be told apart by ID.
		soundOnInstanceID = soundOnBoxCollider.GetInstanceID ();
		soundOn.layer = 5;
		
		soundOn.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		soundOn.GetComponent<Renderer> ().receiveShadows = false;
		soundOn.GetComponent<Renderer> ().useLightProbes = false;
		soundOn.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		// Sound On's own material instance lets its alpha change without touching Music On, which
		// sits in the same place.
		soundOnMaterial = soundOn.GetComponent<Renderer> ().material;
		tempColor = soundOnMaterial.color;
		tempColor.a = 0f;
		soundOnMaterial.color = tempColor;
		
		soundOn.SetActive (false);
		
		// Sound Off
		
		soundOff = new GameObject ("SoundOff");
		// Sound Off completes the sound pair and mirrors Music Off.
		soundOffTextMesh = soundOff.AddComponent<TextMesh> ();
		
		soundOffTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		soundOffTextMesh.anchor = TextAnchor.UpperCenter;
		soundOffTextMesh.alignment = TextAlignment.Center;
		
		// Sound Off uses the shared 'OptionsOff' key, like Music Off.
		soundOffTextMesh.text = LocalizationManager.Instance.GetText ("OptionsOff");
		soundOffTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		soundOffTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		soundOffTransform = soundOff.transform;
		soundOffTransform.parent = optionsPopupRoot.transform;
		// This is the same position as Music Off at (0.6, 0.5), keeping Off to the right of On.
		soundOffTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.6f, 0.5f), cameraInterface.GetComponent<Camera> ());
		soundOffTransform.localRotation = Quaternion.identity;
		
		soundOffTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		soundOffWidth = Mathf.Abs (soundOff.GetComponent<Renderer> ().bounds.max.x - soundOff.GetComponent<Renderer> ().bounds.min.x);
		soundOffHeight = Mathf.Abs (soundOff.GetComponent<Renderer> ().bounds.max.y - soundOff.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider soundOffBoxCollider = soundOff.AddComponent<BoxCollider> ();
		soundOffBoxCollider.isTrigger = true;
		soundOffBoxCollider.size = soundOffBoxCollider.size * 1.25f;
		// Sound Off's collider ID is stored separately from Music Off's for the same reason as
		// Sound On's: the colliders overlap but remain distinguishable.
		soundOffInstanceID = soundOffBoxCollider.GetInstanceID ();
		soundOff.layer = 5;
		
		soundOff.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		soundOff.GetComponent<Renderer> ().receiveShadows = false;
		soundOff.GetComponent<Renderer> ().useLightProbes = false;
		soundOff.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		soundOffMaterial = soundOff.GetComponent<Renderer> ().material;
		tempColor = soundOffMaterial.color;
		tempColor.a = 0f;
		soundOffMaterial.color = tempColor;
		
		soundOff.SetActive (false);
		
		// Difficulty Title
		
		difficultyTitle = new GameObject ("DifficultyTitle");
		// The difficulty title is the third heading built at the shared title spot.
		TextMesh difficultyTitleTextMesh = difficultyTitle.AddComponent<TextMesh> ();
		
		difficultyTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		difficultyTitleTextMesh.anchor = TextAnchor.UpperCenter;
		difficultyTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsDifficulty' key supplies the heading text.
		difficultyTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsDifficulty");
		difficultyTitleTextMesh.color = Color.white;
		
		difficultyTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform difficultyTitleTransform = difficultyTitle.transform;
		difficultyTitleTransform.parent = optionsPopupRoot.transform;
		// The difficulty title shares (0.5, 0.75) with the music and sound titles.
		difficultyTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.5f, 0.75f), cameraInterface.GetComponent<Camera> ());
		difficultyTitleTransform.localRotation = Quaternion.identity;
		
		difficultyTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1f);			
		difficultyTitle.layer = 5;
		
		difficultyTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		difficultyTitle.GetComponent<Renderer> ().receiveShadows = false;
		difficultyTitle.GetComponent<Renderer> ().useLightProbes = false;
		difficultyTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		difficultyTitleMaterial = difficultyTitle.GetComponent<Renderer> ().material;
		tempColor = difficultyTitleMaterial.color;
		tempColor.a = 0f;
		difficultyTitleMaterial.color = tempColor;
		
		difficultyTitle.SetActive (false);
		
		// Difficulty Easy
		
		difficultyEasy = new GameObject ("DifficultyEasy");
		// Easy is the first of three difficulty entries. Like the On/Off entries, it keeps its
		// TextMesh, transform and material in fields.
		difficultyEasyTextMesh = difficultyEasy.AddComponent<TextMesh> ();
		
		difficultyEasyTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		difficultyEasyTextMesh.anchor = TextAnchor.UpperCenter;
		difficultyEasyTextMesh.alignment = TextAlignment.Center;
		
		// Difficulty labels are looked up through LocalizationKey.DIFFICULTY at indices 1, 2 and 3
		// for Easy, Normal and Hard. Index 0 is not read here, so the array needs at least four
		// entries.
		difficultyEasyTextMesh.text = LocalizationManager.Instance.GetText (LocalizationKey.DIFFICULTY [1]);
		difficultyEasyTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		difficultyEasyTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		difficultyEasyTransform = difficultyEasy.transform;
		difficultyEasyTransform.parent = optionsPopupRoot.transform;
		// Three entries share one line at 0.3, 0.5 and 0.7, spaced 0.2 apart and centred on 0.5.
		// The two-entry On/Off rows use 0.4 and 0.6 instead.
		difficultyEasyTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.3f, 0.5f), cameraInterface.GetComponent<Camera> ());
		difficultyEasyTransform.localRotation = Quaternion.identity;
		
		difficultyEasyTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		// Easy's measured size reflects its own localized label. It is taken before the collider
		// exists, while the object is active and fully scaled.
		difficultyEasyWidth = Mathf.Abs (difficultyEasy.GetComponent<Renderer> ().bounds.max.x - difficultyEasy.GetComponent<Renderer> ().bounds.min.x);
		difficultyEasyHeight = Mathf.Abs (difficultyEasy.GetComponent<Renderer> ().bounds.max.y - difficultyEasy.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider difficultyEasyBoxCollider = difficultyEasy.AddComponent<BoxCollider> ();
		difficultyEasyBoxCollider.isTrigger = true;
		difficultyEasyBoxCollider.size = difficultyEasyBoxCollider.size * 1.25f;
		// Each difficulty entry stores its own collider ID, and the three entries do not overlap.
		difficultyEasyInstanceID = difficultyEasyBoxCollider.GetInstanceID ();
		difficultyEasy.layer = 5;
		
		difficultyEasy.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		difficultyEasy.GetComponent<Renderer> ().receiveShadows = false;
		difficultyEasy.GetComponent<Renderer> ().useLightProbes = false;
		difficultyEasy.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		difficultyEasyMaterial = difficultyEasy.GetComponent<Renderer> ().material;
		tempColor = difficultyEasyMaterial.color;
		tempColor.a = 0f;
		difficultyEasyMaterial.color = tempColor;
		
		// Easy stays hidden until something activates it and raises its alpha.
		difficultyEasy.SetActive (false);
		
		// Difficulty Normal
		
		difficultyNormal = new GameObject ("DifficultyNormal");
		// Normal is built with the same steps as Easy, at the middle position.
		difficultyNormalTextMesh = difficultyNormal.AddComponent<TextMesh> ();
		
		difficultyNormalTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		difficultyNormalTextMesh.anchor = TextAnchor.UpperCenter;
		difficultyNormalTextMesh.alignment = TextAlignment.Center;
		
		// Index 2 of LocalizationKey.DIFFICULTY gives Normal's key.
		difficultyNormalTextMesh.text = LocalizationManager.Instance.GetText (LocalizationKey.DIFFICULTY [2]);
		difficultyNormalTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		difficultyNormalTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		difficultyNormalTransform = difficultyNormal.transform;
		difficultyNormalTransform.parent = optionsPopupRoot.transform;
		// Normal sits at 0.5, the centre of the three difficulty entries and directly under the
		// title's first coordinate.
		difficultyNormalTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.5f), cameraInterface.GetComponent<Camera> ());
		difficultyNormalTransform.localRotation = Quaternion.identity;
		
		difficultyNormalTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		difficultyNormalWidth = Mathf.Abs (difficultyNormal.GetComponent<Renderer> ().bounds.max.x - difficultyNormal.GetComponent<Renderer> ().bounds.min.x);
		difficultyNormalHeight = Mathf.Abs (difficultyNormal.GetComponent<Renderer> ().bounds.max.y - difficultyNormal.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider difficultyNormalBoxCollider = difficultyNormal.AddComponent<BoxCollider> ();
		difficultyNormalBoxCollider.isTrigger = true;
		difficultyNormalBoxCollider.size = difficultyNormalBoxCollider.size * 1.25f;
		// Normal's collider ID is kept apart from Easy's and Hard's.
		difficultyNormalInstanceID = difficultyNormalBoxCollider.GetInstanceID ();
		difficultyNormal.layer = 5;
		
		difficultyNormal.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		difficultyNormal.GetComponent<Renderer> ().receiveShadows = false;
		difficultyNormal.GetComponent<Renderer> ().useLightProbes = false;
		difficultyNormal.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		difficultyNormalMaterial = difficultyNormal.GetComponent<Renderer> ().material;
		tempColor = difficultyNormalMaterial.color;
		tempColor.a = 0f;
		difficultyNormalMaterial.color = tempColor;
		
		difficultyNormal.SetActive (false);
		
		// Difficulty Hard
		
		difficultyHard = new GameObject ("DifficultyHard");
		// Hard is the rightmost difficulty entry.
		difficultyHardTextMesh = difficultyHard.AddComponent<TextMesh> ();
		
		difficultyHardTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		difficultyHardTextMesh.anchor = TextAnchor.UpperCenter;
		difficultyHardTextMesh.alignment = TextAlignment.Center;
		
		// Index 3 of LocalizationKey.DIFFICULTY gives Hard's key, the highest index this method
		// reads from that array.
		difficultyHardTextMesh.text = LocalizationManager.Instance.GetText (LocalizationKey.DIFFICULTY [3]);
		difficultyHardTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		difficultyHardTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		difficultyHardTransform = difficultyHard.transform;
		difficultyHardTransform.parent = optionsPopupRoot.transform;
		// Hard sits at 0.7, the same 0.2 step from Normal as Easy on the other side.
		difficultyHardTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.5f), cameraInterface.GetComponent<Camera> ());
		difficultyHardTransform.localRotation = Quaternion.identity;
		
		difficultyHardTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		difficultyHardWidth = Mathf.Abs (difficultyHard.GetComponent<Renderer> ().bounds.max.x - difficultyHard.GetComponent<Renderer> ().bounds.min.x);
		difficultyHardHeight = Mathf.Abs (difficultyHard.GetComponent<Renderer> ().bounds.max.y - difficultyHard.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider difficultyHardBoxCollider = difficultyHard.AddComponent<BoxCollider> ();
		difficultyHardBoxCollider.isTrigger = true;
		difficultyHardBoxCollider.size = difficultyHardBoxCollider.size * 1.25f;
		// Hard's collider ID completes the three IDs stored for the difficulty choices.
		difficultyHardInstanceID = difficultyHardBoxCollider.GetInstanceID ();
		difficultyHard.layer = 5;
		
		difficultyHard.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		difficultyHard.GetComponent<Renderer> ().receiveShadows = false;
		difficultyHard.GetComponent<Renderer> ().useLightProbes = false;
		difficultyHard.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		difficultyHardMaterial = difficultyHard.GetComponent<Renderer> ().material;
		tempColor = difficultyHardMaterial.color;
		tempColor.a = 0f;
		difficultyHardMaterial.color = tempColor;
		
		difficultyHard.SetActive (false);
		
		// Graphics Title
		
		graphicsTitle = new GameObject ("GraphicsTitle");
		// The graphics page heading. The rows built after it each pair a left-anchored label with
		// its choices.
		TextMesh graphicsTitleTextMesh = graphicsTitle.AddComponent<TextMesh> ();
		
		graphicsTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsTitleTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsGraphics' key supplies the page heading.
		graphicsTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsGraphics");
		graphicsTitleTextMesh.color = Color.white;
		
		graphicsTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform graphicsTitleTransform = graphicsTitle.transform;
		graphicsTitleTransform.parent = optionsPopupRoot.transform;
		// The graphics and controls titles sit higher, at second coordinate 0.9, than the 0.75
		// used by the music, sound and difficulty titles. This leaves room for the settings rows
		// below.
		graphicsTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.5f, 0.9f), cameraInterface.GetComponent<Camera> ());
		graphicsTitleTransform.localRotation = Quaternion.identity;
		
		graphicsTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1f);			
		graphicsTitle.layer = 5;
		
		graphicsTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsTitle.GetComponent<Renderer> ().receiveShadows = false;
		graphicsTitle.GetComponent<Renderer> ().useLightProbes = false;
		graphicsTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsTitleMaterial = graphicsTitle.GetComponent<Renderer> ().material;
		tempColor = graphicsTitleMaterial.color;
		tempColor.a = 0f;
		graphicsTitleMaterial.color = tempColor;
		
		graphicsTitle.SetActive (false);
		
		// Graphics Display Title
		
		graphicsDisplayTitle = new GameObject ("GraphicsDisplayTitle");
		// Row label for the display settings, the first of five graphics row labels.
		TextMesh graphicsDisplayTitleTextMesh = graphicsDisplayTitle.AddComponent<TextMesh> ();
		
		graphicsDisplayTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		// Row labels on the graphics page anchor MiddleLeft, so their position at first coordinate
		// 0.085 marks the left end of the text and longer translations grow to the right. The
		// Center alignment only affects text that spans several lines.
		graphicsDisplayTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		graphicsDisplayTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsGraphicsDisplay' key supplies the label for the resolution and window-mode
		// rows.
		graphicsDisplayTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsGraphicsDisplay");
		graphicsDisplayTitleTextMesh.color = Color.white;
		
		graphicsDisplayTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform graphicsDisplayTitleTransform = graphicsDisplayTitle.transform;
		graphicsDisplayTitleTransform.parent = optionsPopupRoot.transform;
		// This label sits at 0.7, between the resolution line at 0.75 and the window-mode line at
		// 0.65, so it covers both rows.
		graphicsDisplayTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.7f), cameraInterface.GetComponent<Camera> ());
		graphicsDisplayTitleTransform.localRotation = Quaternion.identity;
		
		// Row labels use 0.0035, smaller than the 0.004 page titles and equal to the choice
		// entries.
		graphicsDisplayTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);			
		graphicsDisplayTitle.layer = 5;
		
		graphicsDisplayTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsDisplayTitle.GetComponent<Renderer> ().receiveShadows = false;
		graphicsDisplayTitle.GetComponent<Renderer> ().useLightProbes = false;
		graphicsDisplayTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsDisplayTitleMaterial = graphicsDisplayTitle.GetComponent<Renderer> ().material;
		tempColor = graphicsDisplayTitleMaterial.color;
		tempColor.a = 0f;
		graphicsDisplayTitleMaterial.color = tempColor;
		
		graphicsDisplayTitle.SetActive (false);
		
		// Graphics Display Resolution
		
		graphicsDisplayResolution = new GameObject ("GraphicsDisplayResolution");
		// The resolution readout keeps its TextMesh in a field, along with the size and collider
		// data shared with the other clickable entries.
		graphicsDisplayResolutionTextMesh = graphicsDisplayResolution.AddComponent<TextMesh> ();
		
		graphicsDisplayResolutionTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsDisplayResolutionTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsDisplayResolutionTextMesh.alignment = TextAlignment.Center;
		
		// The text is built from the entry at currentResolutionIndex; for example, width 1920 and
		// height 1080 produce "1920 x 1080". The index must lie within supportedResolution or this
		// line throws.
		graphicsDisplayResolutionTextMesh.text = GraphicsState.Instance.supportedResolution [GraphicsState.Instance.currentResolutionIndex].width + " x " + GraphicsState.Instance.supportedResolution [GraphicsState.Instance.currentResolutionIndex].height;
		// The readout is white rather than grey, matching the titles, while the selectable choices
		// start grey.
		graphicsDisplayResolutionTextMesh.color = new Color (1f, 1f, 1f);
		
		graphicsDisplayResolutionTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsDisplayResolutionTransform = graphicsDisplayResolution.transform;
		graphicsDisplayResolutionTransform.parent = optionsPopupRoot.transform;
		// The readout is centred at 0.6, midway between the left arrow at 0.5 and the right arrow
		// at 0.7 on the same 0.75 line.
		graphicsDisplayResolutionTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.6f, 0.75f), cameraInterface.GetComponent<Camera> ());
		graphicsDisplayResolutionTransform.localRotation = Quaternion.identity;
		
		graphicsDisplayResolutionTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		// The readout's width depends on the character count of the resolution string at build
		// time, so it changes with the digits of the resolution shown.
		graphicsDisplayResolutionWidth = Mathf.Abs (graphicsDisplayResolution.GetComponent<Renderer> ().bounds.max.x - graphicsDisplayResolution.GetComponent<Renderer> ().bounds.min.x);
		graphicsDisplayResolutionHeight = Mathf.Abs (graphicsDisplayResolution.GetComponent<Renderer> ().bounds.max.y - graphicsDisplayResolution.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsDisplayResolutionBoxCollider = graphicsDisplayResolution.AddComponent<BoxCollider> ();
		graphicsDisplayResolutionBoxCollider.isTrigger = true;
		graphicsDisplayResolutionBoxCollider.size = graphicsDisplayResolutionBoxCollider.size * 1.25f;
		// The resolution readout also gets a trigger collider and a stored ID, like the other
		// clickable text.
		graphicsDisplayResolutionInstanceID = graphicsDisplayResolutionBoxCollider.GetInstanceID ();
		graphicsDisplayResolution.layer = 5;
		
		graphicsDisplayResolution.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsDisplayResolution.GetComponent<Renderer> ().receiveShadows = false;
		graphicsDisplayResolution.GetComponent<Renderer> ().useLightProbes = false;
		graphicsDisplayResolution.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsDisplayResolutionMaterial = graphicsDisplayResolution.GetComponent<Renderer> ().material;
		tempColor = graphicsDisplayResolutionMaterial.color;
		tempColor.a = 0f;
		graphicsDisplayResolutionMaterial.color = tempColor;
		
		graphicsDisplayResolution.SetActive (false);
		
		// Graphics Resolution Arrow Left
		
		graphicsArrowLeft = UnityEngine.Object.Instantiate (modifiedPlane);
		graphicsArrowLeft.name = "GraphicsArrowLeft";
		// The same SwipeArrow material asset is assigned to both arrows; their orientations alone
		// make them point different ways.
		graphicsArrowLeft.GetComponent<Renderer> ().material = (Material)Resources.Load ("MenuInterface/SwipeArrow");
		
		graphicsArrowLeftTransform = graphicsArrowLeft.transform;
		graphicsArrowLeftTransform.parent = optionsPopupRoot.transform;
		// First coordinate 0.5 places the left arrow just left of the resolution readout at 0.6.
		graphicsArrowLeftTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.75f), cameraInterface.GetComponent<Camera> ());
		// Both arrows use x = 180 and y = 0 and differ by 180 degrees about z (270 against 90). As
		// a result, the same arrow texture points in opposite directions on the two planes.
		graphicsArrowLeftTransform.localRotation = Quaternion.Euler (180f, 0f, 270f);
		
		// The arrow scale factor of 0.025 is about seven times the text factor of 0.0035.
		graphicsArrowLeftTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.025f, 0.025f, 1f);
		graphicsArrowLeft.layer = 5;
		
		// Reading Renderer.material after the assignment gives the left arrow its own instance for
		// alpha changes, as with the text entries.
		graphicsArrowLeftMaterial = graphicsArrowLeft.GetComponent<Renderer> ().material;
		tempColor = graphicsArrowLeftMaterial.color;
		tempColor.a = 0f;
		graphicsArrowLeftMaterial.color = tempColor;
		
		// The left arrow is hidden and transparent like everything else built here.
		graphicsArrowLeft.SetActive (false);
				
		// Graphics Resolution Arrow Right
		
		graphicsArrowRight = UnityEngine.Object.Instantiate (modifiedPlane);
		graphicsArrowRight.name = "GraphicsArrowRight";
		graphicsArrowRight.GetComponent<Renderer> ().material = (Material)Resources.Load ("MenuInterface/SwipeArrow");
		
		graphicsArrowRightTransform = graphicsArrowRight.transform;
		graphicsArrowRightTransform.parent = optionsPopupRoot.transform;
		// The right arrow sits at 0.7, completing the arrow–readout–arrow group around 0.6.
		graphicsArrowRightTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.75f), cameraInterface.GetComponent<Camera> ());
		// A z rotation of 90 against the left arrow's 270 flips the arrow to face the other way.
		graphicsArrowRightTransform.localRotation = Quaternion.Euler (180f, 0f, 90f);
		
		graphicsArrowRightTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.025f, 0.025f, 1f);
		graphicsArrowRight.layer = 5;
		
		// The right arrow gets its own material instance, so the two arrows can be faded
		// independently.
		graphicsArrowRightMaterial = graphicsArrowRight.GetComponent<Renderer> ().material;
		tempColor = graphicsArrowRightMaterial.color;
		tempColor.a = 0f;
		graphicsArrowRightMaterial.color = tempColor;
		
		graphicsArrowRight.SetActive (false);
		
		// The arrow button scale is the left arrow's x scale; the right arrow has the same value
		// because both use the same scale call. The pressed scale is 80%, so 0.05 would become
		// 0.04, a deeper press than the 85% used for text buttons.
		arrowButtonScale = graphicsArrowLeftTransform.localScale.x * 1.0f;
		arrowButtonPressedScale = arrowButtonScale * 0.8f;
		
		// Graphics Display Full Screen
		
		graphicsDisplayFullScreen = new GameObject ("GraphicsDisplayFullScreen");
		// Full Screen is the first window-mode choice, on the line just below the resolution
		// readout.
		graphicsDisplayFullScreenTextMesh = graphicsDisplayFullScreen.AddComponent<TextMesh> ();
		
		graphicsDisplayFullScreenTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsDisplayFullScreenTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsDisplayFullScreenTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsGraphicsFullScreen' key supplies the text.
		graphicsDisplayFullScreenTextMesh.text = LocalizationManager.Instance.GetText ("OptionsGraphicsFullScreen");
		graphicsDisplayFullScreenTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsDisplayFullScreenTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsDisplayFullScreenTransform = graphicsDisplayFullScreen.transform;
		graphicsDisplayFullScreenTransform.parent = optionsPopupRoot.transform;
		// Full Screen sits at 0.5 and Windowed at 0.7 on the 0.65 line, one step below the
		// resolution line at 0.75.
		graphicsDisplayFullScreenTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.65f), cameraInterface.GetComponent<Camera> ());
		graphicsDisplayFullScreenTransform.localRotation = Quaternion.identity;
		
		graphicsDisplayFullScreenTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		// Full Screen's size is measured from its own localized text, after scaling and while the
		// object is active.
		graphicsDisplayFullScreenWidth = Mathf.Abs (graphicsDisplayFullScreen.GetComponent<Renderer> ().bounds.max.x - graphicsDisplayFullScreen.GetComponent<Renderer> ().bounds.min.x);
		graphicsDisplayFullScreenHeight = Mathf.Abs (graphicsDisplayFullScreen.GetComponent<Renderer> ().bounds.max.y - graphicsDisplayFullScreen.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsDisplayFullScreenBoxCollider = graphicsDisplayFullScreen.AddComponent<BoxCollider> ();
		graphicsDisplayFullScreenBoxCollider.isTrigger = true;
		graphicsDisplayFullScreenBoxCollider.size = graphicsDisplayFullScreenBoxCollider.size * 1.25f;
		// Full Screen's collider ID is stored for the full-screen choice.
		graphicsDisplayFullScreenInstanceID = graphicsDisplayFullScreenBoxCollider.GetInstanceID ();
		graphicsDisplayFullScreen.layer = 5;
		
		graphicsDisplayFullScreen.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsDisplayFullScreen.GetComponent<Renderer> ().receiveShadows = false;
		graphicsDisplayFullScreen.GetComponent<Renderer> ().useLightProbes = false;
		graphicsDisplayFullScreen.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsDisplayFullScreenMaterial = graphicsDisplayFullScreen.GetComponent<Renderer> ().material;
		tempColor = graphicsDisplayFullScreenMaterial.color;
		tempColor.a = 0f;
		graphicsDisplayFullScreenMaterial.color = tempColor;
		
		graphicsDisplayFullScreen.SetActive (false);
		
		// Graphics Display Windowed
		
		graphicsDisplayWindowed = new GameObject ("GraphicsDisplayWindowed");
		// Windowed is the second window-mode choice.
		graphicsDisplayWindowedTextMesh = graphicsDisplayWindowed.AddComponent<TextMesh> ();
		
		graphicsDisplayWindowedTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsDisplayWindowedTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsDisplayWindowedTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsGraphicsWindowed' key supplies the text.
		graphicsDisplayWindowedTextMesh.text = LocalizationManager.Instance.GetText ("OptionsGraphicsWindowed");
		graphicsDisplayWindowedTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsDisplayWindowedTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsDisplayWindowedTransform = graphicsDisplayWindowed.transform;
		graphicsDisplayWindowedTransform.parent = optionsPopupRoot.transform;
		// Windowed sits at 0.7, the right-hand column of the graphics page's two-choice layout.
		graphicsDisplayWindowedTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.65f), cameraInterface.GetComponent<Camera> ());
		graphicsDisplayWindowedTransform.localRotation = Quaternion.identity;
		
		graphicsDisplayWindowedTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsDisplayWindowedWidth = Mathf.Abs (graphicsDisplayWindowed.GetComponent<Renderer> ().bounds.max.x - graphicsDisplayWindowed.GetComponent<Renderer> ().bounds.min.x);
		graphicsDisplayWindowedHeight = Mathf.Abs (graphicsDisplayWindowed.GetComponent<Renderer> ().bounds.max.y - graphicsDisplayWindowed.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsDisplayWindowedBoxCollider = graphicsDisplayWindowed.AddComponent<BoxCollider> ();
		graphicsDisplayWindowedBoxCollider.isTrigger = true;
		graphicsDisplayWindowedBoxCollider.size = graphicsDisplayWindowedBoxCollider.size * 1.25f;
		// Windowed's collider ID is kept separately from Full Screen's.
		graphicsDisplayWindowedInstanceID = graphicsDisplayWindowedBoxCollider.GetInstanceID ();
		graphicsDisplayWindowed.layer = 5;
		
		graphicsDisplayWindowed.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsDisplayWindowed.GetComponent<Renderer> ().receiveShadows = false;
		graphicsDisplayWindowed.GetComponent<Renderer> ().useLightProbes = false;
		graphicsDisplayWindowed.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsDisplayWindowedMaterial = graphicsDisplayWindowed.GetComponent<Renderer> ().material;
		tempColor = graphicsDisplayWindowedMaterial.color;
		tempColor.a = 0f;
		graphicsDisplayWindowedMaterial.color = tempColor;
		
		graphicsDisplayWindowed.SetActive (false);
		
		// Graphics Bloom Title
		
		graphicsBloomTitle = new GameObject ("GraphicsBloomTitle");
		// The bloom row label, left-anchored like the other graphics row labels.
		TextMesh graphicsBloomTitleTextMesh = graphicsBloomTitle.AddComponent<TextMesh> ();
		
		graphicsBloomTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsBloomTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		graphicsBloomTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsGraphicsBloom' key supplies the row label.
		graphicsBloomTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsGraphicsBloom");
		graphicsBloomTitleTextMesh.color = Color.white;
		
		graphicsBloomTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform graphicsBloomTitleTransform = graphicsBloomTitle.transform;
		graphicsBloomTitleTransform.parent = optionsPopupRoot.transform;
		// The bloom row sits on the 0.55 line, 0.1 below the window-mode line.
		graphicsBloomTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.55f), cameraInterface.GetComponent<Camera> ());
		graphicsBloomTitleTransform.localRotation = Quaternion.identity;
		
		graphicsBloomTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);			
		graphicsBloomTitle.layer = 5;
		
		graphicsBloomTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsBloomTitle.GetComponent<Renderer> ().receiveShadows = false;
		graphicsBloomTitle.GetComponent<Renderer> ().useLightProbes = false;
		graphicsBloomTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsBloomTitleMaterial = graphicsBloomTitle.GetComponent<Renderer> ().material;
		tempColor = graphicsBloomTitleMaterial.color;
		tempColor.a = 0f;
		graphicsBloomTitleMaterial.color = tempColor;
		
		graphicsBloomTitle.SetActive (false);
		
		// Graphics Bloom On
		
		graphicsBloomOn = new GameObject ("GraphicsBloomOn");
		// Bloom On is built with the same construction as the other On entries, on the bloom line.
		graphicsBloomOnTextMesh = graphicsBloomOn.AddComponent<TextMesh> ();
		
		graphicsBloomOnTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsBloomOnTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsBloomOnTextMesh.alignment = TextAlignment.Center;
		
		// The shared 'OptionsOn' key is used here as well.
		graphicsBloomOnTextMesh.text = LocalizationManager.Instance.GetText ("OptionsOn");
		graphicsBloomOnTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsBloomOnTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsBloomOnTransform = graphicsBloomOn.transform;
		graphicsBloomOnTransform.parent = optionsPopupRoot.transform;
		// On sits at 0.5 and Off at 0.7, the column pattern shared by every two-choice graphics
		// row. The label at 0.085 lies to the left of both.
		graphicsBloomOnTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.55f), cameraInterface.GetComponent<Camera> ());
		graphicsBloomOnTransform.localRotation = Quaternion.identity;
		
		graphicsBloomOnTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsBloomOnWidth = Mathf.Abs (graphicsBloomOn.GetComponent<Renderer> ().bounds.max.x - graphicsBloomOn.GetComponent<Renderer> ().bounds.min.x);
		graphicsBloomOnHeight = Mathf.Abs (graphicsBloomOn.GetComponent<Renderer> ().bounds.max.y - graphicsBloomOn.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsBloomOnBoxCollider = graphicsBloomOn.AddComponent<BoxCollider> ();
		graphicsBloomOnBoxCollider.isTrigger = true;
		graphicsBloomOnBoxCollider.size = graphicsBloomOnBoxCollider.size * 1.25f;
		// Bloom On stores its collider ID like every other selectable entry.
		graphicsBloomOnInstanceID = graphicsBloomOnBoxCollider.GetInstanceID ();
		graphicsBloomOn.layer = 5;
		
		graphicsBloomOn.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsBloomOn.GetComponent<Renderer> ().receiveShadows = false;
		graphicsBloomOn.GetComponent<Renderer> ().useLightProbes = false;
		graphicsBloomOn.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsBloomOnMaterial = graphicsBloomOn.GetComponent<Renderer> ().material;
		tempColor = graphicsBloomOnMaterial.color;
		tempColor.a = 0f;
		graphicsBloomOnMaterial.color = tempColor;
		
		graphicsBloomOn.SetActive (false);
		
		// Graphics Bloom Off
		
		graphicsBloomOff = new GameObject ("GraphicsBloomOff");
		// Bloom Off completes the bloom pair.
		graphicsBloomOffTextMesh = graphicsBloomOff.AddComponent<TextMesh> ();
		
		graphicsBloomOffTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsBloomOffTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsBloomOffTextMesh.alignment = TextAlignment.Center;
		
		graphicsBloomOffTextMesh.text = LocalizationManager.Instance.GetText ("OptionsOff");
		graphicsBloomOffTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsBloomOffTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsBloomOffTransform = graphicsBloomOff.transform;
		graphicsBloomOffTransform.parent = optionsPopupRoot.transform;
		// Bloom Off sits at 0.7 on the 0.55 line.
		graphicsBloomOffTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.55f), cameraInterface.GetComponent<Camera> ());
		graphicsBloomOffTransform.localRotation = Quaternion.identity;
		
		graphicsBloomOffTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsBloomOffWidth = Mathf.Abs (graphicsBloomOff.GetComponent<Renderer> ().bounds.max.x - graphicsBloomOff.GetComponent<Renderer> ().bounds.min.x);
		graphicsBloomOffHeight = Mathf.Abs (graphicsBloomOff.GetComponent<Renderer> ().bounds.max.y - graphicsBloomOff.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsBloomOffBoxCollider = graphicsBloomOff.AddComponent<BoxCollider> ();
		graphicsBloomOffBoxCollider.isTrigger = true;
		graphicsBloomOffBoxCollider.size = graphicsBloomOffBoxCollider.size * 1.25f;
		// Bloom Off's collider ID is stored separately from Bloom On's.
		graphicsBloomOffInstanceID = graphicsBloomOffBoxCollider.GetInstanceID ();
		graphicsBloomOff.layer = 5;
		
		graphicsBloomOff.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsBloomOff.GetComponent<Renderer> ().receiveShadows = false;
		graphicsBloomOff.GetComponent<Renderer> ().useLightProbes = false;
		graphicsBloomOff.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsBloomOffMaterial = graphicsBloomOff.GetComponent<Renderer> ().material;
		tempColor = graphicsBloomOffMaterial.color;
		tempColor.a = 0f;
		graphicsBloomOffMaterial.color = tempColor;
		
		graphicsBloomOff.SetActive (false);
		
		// Graphics Crease Shading Title
		
		graphicsCreaseShadingTitle = new GameObject ("GraphicsCreaseShadingTitle");
		// The crease shading row label.
		TextMesh graphicsCreaseShadingTitleTextMesh = graphicsCreaseShadingTitle.AddComponent<TextMesh> ();
		
		graphicsCreaseShadingTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsCreaseShadingTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		graphicsCreaseShadingTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsGraphicsCreaseShading' key supplies the label.
		graphicsCreaseShadingTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsGraphicsCreaseShading");
		graphicsCreaseShadingTitleTextMesh.color = Color.white;
		
		graphicsCreaseShadingTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform graphicsCreaseShadingTitleTransform = graphicsCreaseShadingTitle.transform;
		graphicsCreaseShadingTitleTransform.parent = optionsPopupRoot.transform;
		// The crease shading row sits on the 0.45 line, continuing the 0.1 spacing below bloom.
		graphicsCreaseShadingTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.45f), cameraInterface.GetComponent<Camera> ());
		graphicsCreaseShadingTitleTransform.localRotation = Quaternion.identity;
		
		graphicsCreaseShadingTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);			
		graphicsCreaseShadingTitle.layer = 5;
		
		graphicsCreaseShadingTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsCreaseShadingTitle.GetComponent<Renderer> ().receiveShadows = false;
		graphicsCreaseShadingTitle.GetComponent<Renderer> ().useLightProbes = false;
		graphicsCreaseShadingTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsCreaseShadingTitleMaterial = graphicsCreaseShadingTitle.GetComponent<Renderer> ().material;
		tempColor = graphicsCreaseShadingTitleMaterial.color;
		tempColor.a = 0f;
		graphicsCreaseShadingTitleMaterial.color = tempColor;
		
		graphicsCreaseShadingTitle.SetActive (false);
		
		// Graphics Crease Shading On
		
		graphicsCreaseShadingOn = new GameObject ("GraphicsCreaseShadingOn");
		// Crease Shading On is the left choice of its row.
		graphicsCreaseShadingOnTextMesh = graphicsCreaseShadingOn.AddComponent<TextMesh> ();
		
		graphicsCreaseShadingOnTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsCreaseShadingOnTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsCreaseShadingOnTextMesh.alignment = TextAlignment.Center;
		
		graphicsCreaseShadingOnTextMesh.text = LocalizationManager.Instance.GetText ("OptionsOn");
		graphicsCreaseShadingOnTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsCreaseShadingOnTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsCreaseShadingOnTransform = graphicsCreaseShadingOn.transform;
		graphicsCreaseShadingOnTransform.parent = optionsPopupRoot.transform;
		// Crease Shading On sits at 0.5 on the 0.45 line.
		graphicsCreaseShadingOnTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.45f), cameraInterface.GetComponent<Camera> ());
		graphicsCreaseShadingOnTransform.localRotation = Quaternion.identity;
		
		graphicsCreaseShadingOnTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsCreaseShadingOnWidth = Mathf.Abs (graphicsCreaseShadingOn.GetComponent<Renderer> ().bounds.max.x - graphicsCreaseShadingOn.GetComponent<Renderer> ().bounds.min.x);
		graphicsCreaseShadingOnHeight = Mathf.Abs (graphicsCreaseShadingOn.GetComponent<Renderer> ().bounds.max.y - graphicsCreaseShadingOn.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsCreaseShadingOnBoxCollider = graphicsCreaseShadingOn.AddComponent<BoxCollider> ();
		graphicsCreaseShadingOnBoxCollider.isTrigger = true;
		graphicsCreaseShadingOnBoxCollider.size = graphicsCreaseShadingOnBoxCollider.size * 1.25f;
		// Crease Shading On's collider ID is stored for this choice.
		graphicsCreaseShadingOnInstanceID = graphicsCreaseShadingOnBoxCollider.GetInstanceID ();
		graphicsCreaseShadingOn.layer = 5;
		
		graphicsCreaseShadingOn.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsCreaseShadingOn.GetComponent<Renderer> ().receiveShadows = false;
		graphicsCreaseShadingOn.GetComponent<Renderer> ().useLightProbes = false;
		graphicsCreaseShadingOn.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsCreaseShadingOnMaterial = graphicsCreaseShadingOn.GetComponent<Renderer> ().material;
		tempColor = graphicsCreaseShadingOnMaterial.color;
		tempColor.a = 0f;
		graphicsCreaseShadingOnMaterial.color = tempColor;
		
		graphicsCreaseShadingOn.SetActive (false);
		
		// Graphics Crease Shading Off
		
		graphicsCreaseShadingOff = new GameObject ("GraphicsCreaseShadingOff");
		// Crease Shading Off is the right choice of its row.
		graphicsCreaseShadingOffTextMesh = graphicsCreaseShadingOff.AddComponent<TextMesh> ();
		
		graphicsCreaseShadingOffTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsCreaseShadingOffTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsCreaseShadingOffTextMesh.alignment = TextAlignment.Center;
		
		graphicsCreaseShadingOffTextMesh.text = LocalizationManager.Instance.GetText ("OptionsOff");
		graphicsCreaseShadingOffTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsCreaseShadingOffTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsCreaseShadingOffTransform = graphicsCreaseShadingOff.transform;
		graphicsCreaseShadingOffTransform.parent = optionsPopupRoot.transform;
		// Crease Shading Off sits at 0.7 on the 0.45 line.
		graphicsCreaseShadingOffTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.45f), cameraInterface.GetComponent<Camera> ());
		graphicsCreaseShadingOffTransform.localRotation = Quaternion.identity;
		
		graphicsCreaseShadingOffTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsCreaseShadingOffWidth = Mathf.Abs (graphicsCreaseShadingOff.GetComponent<Renderer> ().bounds.max.x - graphicsCreaseShadingOff.GetComponent<Renderer> ().bounds.min.x);
		graphicsCreaseShadingOffHeight = Mathf.Abs (graphicsCreaseShadingOff.GetComponent<Renderer> ().bounds.max.y - graphicsCreaseShadingOff.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsCreaseShadingOffBoxCollider = graphicsCreaseShadingOff.AddComponent<BoxCollider> ();
		graphicsCreaseShadingOffBoxCollider.isTrigger = true;
		graphicsCreaseShadingOffBoxCollider.size = graphicsCreaseShadingOffBoxCollider.size * 1.25f;
		// Crease Shading Off's collider ID completes the pair.
		graphicsCreaseShadingOffInstanceID = graphicsCreaseShadingOffBoxCollider.GetInstanceID ();
		graphicsCreaseShadingOff.layer = 5;
		
		graphicsCreaseShadingOff.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsCreaseShadingOff.GetComponent<Renderer> ().receiveShadows = false;
		graphicsCreaseShadingOff.GetComponent<Renderer> ().useLightProbes = false;
		graphicsCreaseShadingOff.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsCreaseShadingOffMaterial = graphicsCreaseShadingOff.GetComponent<Renderer> ().material;
		tempColor = graphicsCreaseShadingOffMaterial.color;
		tempColor.a = 0f;
		graphicsCreaseShadingOffMaterial.color = tempColor;
		
		graphicsCreaseShadingOff.SetActive (false);
		
		// Graphics Shadow Resolution Title
		
		graphicsShadowResolutionTitle = new GameObject ("GraphicsShadowResolutionTitle");
		// The shadow resolution row label. This is the only graphics row with three choices.
		TextMesh graphicsShadowResolutionTitleTextMesh = graphicsShadowResolutionTitle.AddComponent<TextMesh> ();
		
		graphicsShadowResolutionTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsShadowResolutionTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		graphicsShadowResolutionTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsGraphicsShadowResolution' key supplies the label.
		graphicsShadowResolutionTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsGraphicsShadowResolution");
		graphicsShadowResolutionTitleTextMesh.color = Color.white;
		
		graphicsShadowResolutionTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform graphicsShadowResolutionTitleTransform = graphicsShadowResolutionTitle.transform;
		graphicsShadowResolutionTitleTransform.parent = optionsPopupRoot.transform;
		// The shadow resolution row sits on the 0.35 line.
		graphicsShadowResolutionTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.35f), cameraInterface.GetComponent<Camera> ());
		graphicsShadowResolutionTitleTransform.localRotation = Quaternion.identity;
		
		graphicsShadowResolutionTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);			
		graphicsShadowResolutionTitle.layer = 5;
		
		graphicsShadowResolutionTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsShadowResolutionTitle.GetComponent<Renderer> ().receiveShadows = false;
		graphicsShadowResolutionTitle.GetComponent<Renderer> ().useLightProbes = false;
		graphicsShadowResolutionTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsShadowResolutionTitleMaterial = graphicsShadowResolutionTitle.GetComponent<Renderer> ().material;
		tempColor = graphicsShadowResolutionTitleMaterial.color;
		tempColor.a = 0f;
		graphicsShadowResolutionTitleMaterial.color = tempColor;
		
		graphicsShadowResolutionTitle.SetActive (false);
		
		// Graphics Shadow Resolution High
		
		graphicsShadowResolutionHigh = new GameObject ("GraphicsShadowResolutionHigh");
		// High is the leftmost of the three shadow resolution choices.
		graphicsShadowResolutionHighTextMesh = graphicsShadowResolutionHigh.AddComponent<TextMesh> ();
		
		graphicsShadowResolutionHighTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsShadowResolutionHighTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsShadowResolutionHighTextMesh.alignment = TextAlignment.Center;
		
		// High, Medium and Low use the keys 'OptionsHigh', 'OptionsMedium' and 'OptionsLow',
		// listed left to right from the highest setting to the lowest.
		graphicsShadowResolutionHighTextMesh.text = LocalizationManager.Instance.GetText ("OptionsHigh");
		graphicsShadowResolutionHighTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsShadowResolutionHighTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsShadowResolutionHighTransform = graphicsShadowResolutionHigh.transform;
		graphicsShadowResolutionHighTransform.parent = optionsPopupRoot.transform;
		// High sits at 0.5, the first column shared with the On entries above.
		graphicsShadowResolutionHighTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.35f), cameraInterface.GetComponent<Camera> ());
		graphicsShadowResolutionHighTransform.localRotation = Quaternion.identity;
		
		graphicsShadowResolutionHighTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsShadowResolutionHighWidth = Mathf.Abs (graphicsShadowResolutionHigh.GetComponent<Renderer> ().bounds.max.x - graphicsShadowResolutionHigh.GetComponent<Renderer> ().bounds.min.x);
		graphicsShadowResolutionHighHeight = Mathf.Abs (graphicsShadowResolutionHigh.GetComponent<Renderer> ().bounds.max.y - graphicsShadowResolutionHigh.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsShadowResolutionHighBoxCollider = graphicsShadowResolutionHigh.AddComponent<BoxCollider> ();
		graphicsShadowResolutionHighBoxCollider.isTrigger = true;
		graphicsShadowResolutionHighBoxCollider.size = graphicsShadowResolutionHighBoxCollider.size * 1.25f;
		// High's collider ID is stored for the first shadow choice.
		graphicsShadowResolutionHighInstanceID = graphicsShadowResolutionHighBoxCollider.GetInstanceID ();
		graphicsShadowResolutionHigh.layer = 5;
		
		graphicsShadowResolutionHigh.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsShadowResolutionHigh.GetComponent<Renderer> ().receiveShadows = false;
		graphicsShadowResolutionHigh.GetComponent<Renderer> ().useLightProbes = false;
		graphicsShadowResolutionHigh.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsShadowResolutionHighMaterial = graphicsShadowResolutionHigh.GetComponent<Renderer> ().material;
		tempColor = graphicsShadowResolutionHighMaterial.color;
		tempColor.a = 0f;
		graphicsShadowResolutionHighMaterial.color = tempColor;
		
		graphicsShadowResolutionHigh.SetActive (false);
		
		// Graphics Shadow Resolution Medium
		
		graphicsShadowResolutionMedium = new GameObject ("GraphicsShadowResolutionMedium");
		// Medium is the middle shadow resolution choice.
		graphicsShadowResolutionMediumTextMesh = graphicsShadowResolutionMedium.AddComponent<TextMesh> ();
		
		graphicsShadowResolutionMediumTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsShadowResolutionMediumTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsShadowResolutionMediumTextMesh.alignment = TextAlignment.Center;
		
		graphicsShadowResolutionMediumTextMesh.text = LocalizationManager.Instance.GetText ("OptionsMedium");
		graphicsShadowResolutionMediumTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsShadowResolutionMediumTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsShadowResolutionMediumTransform = graphicsShadowResolutionMedium.transform;
		graphicsShadowResolutionMediumTransform.parent = optionsPopupRoot.transform;
		// Medium sits at 0.7, the column used by the Off entries.
		graphicsShadowResolutionMediumTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.35f), cameraInterface.GetComponent<Camera> ());
		graphicsShadowResolutionMediumTransform.localRotation = Quaternion.identity;
		
		graphicsShadowResolutionMediumTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsShadowResolutionMediumWidth = Mathf.Abs (graphicsShadowResolutionMedium.GetComponent<Renderer> ().bounds.max.x - graphicsShadowResolutionMedium.GetComponent<Renderer> ().bounds.min.x);
		graphicsShadowResolutionMediumHeight = Mathf.Abs (graphicsShadowResolutionMedium.GetComponent<Renderer> ().bounds.max.y - graphicsShadowResolutionMedium.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsShadowResolutionMediumBoxCollider = graphicsShadowResolutionMedium.AddComponent<BoxCollider> ();
		graphicsShadowResolutionMediumBoxCollider.isTrigger = true;
		graphicsShadowResolutionMediumBoxCollider.size = graphicsShadowResolutionMediumBoxCollider.size * 1.25f;
		// Medium's collider ID is stored separately from High's and Low's.
		graphicsShadowResolutionMediumInstanceID = graphicsShadowResolutionMediumBoxCollider.GetInstanceID ();
		graphicsShadowResolutionMedium.layer = 5;
		
		graphicsShadowResolutionMedium.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsShadowResolutionMedium.GetComponent<Renderer> ().receiveShadows = false;
		graphicsShadowResolutionMedium.GetComponent<Renderer> ().useLightProbes = false;
		graphicsShadowResolutionMedium.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsShadowResolutionMediumMaterial = graphicsShadowResolutionMedium.GetComponent<Renderer> ().material;
		tempColor = graphicsShadowResolutionMediumMaterial.color;
		tempColor.a = 0f;
		graphicsShadowResolutionMediumMaterial.color = tempColor;
		
		graphicsShadowResolutionMedium.SetActive (false);
		
		// Graphics Shadow Resolution Low
		
		graphicsShadowResolutionLow = new GameObject ("GraphicsShadowResolutionLow");
		// Low is the third shadow resolution choice.
		graphicsShadowResolutionLowTextMesh = graphicsShadowResolutionLow.AddComponent<TextMesh> ();
		
		graphicsShadowResolutionLowTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsShadowResolutionLowTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsShadowResolutionLowTextMesh.alignment = TextAlignment.Center;
		
		graphicsShadowResolutionLowTextMesh.text = LocalizationManager.Instance.GetText ("OptionsLow");
		graphicsShadowResolutionLowTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsShadowResolutionLowTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsShadowResolutionLowTransform = graphicsShadowResolutionLow.transform;
		graphicsShadowResolutionLowTransform.parent = optionsPopupRoot.transform;
		// Low at 0.9 extends the 0.2 column spacing to a third column that no other graphics row
		// uses.
		graphicsShadowResolutionLowTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.9f, 0.35f), cameraInterface.GetComponent<Camera> ());
		graphicsShadowResolutionLowTransform.localRotation = Quaternion.identity;
		
		graphicsShadowResolutionLowTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsShadowResolutionLowWidth = Mathf.Abs (graphicsShadowResolutionLow.GetComponent<Renderer> ().bounds.max.x - graphicsShadowResolutionLow.GetComponent<Renderer> ().bounds.min.x);
		graphicsShadowResolutionLowHeight = Mathf.Abs (graphicsShadowResolutionLow.GetComponent<Renderer> ().bounds.max.y - graphicsShadowResolutionLow.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsShadowResolutionLowBoxCollider = graphicsShadowResolutionLow.AddComponent<BoxCollider> ();
		graphicsShadowResolutionLowBoxCollider.isTrigger = true;
		graphicsShadowResolutionLowBoxCollider.size = graphicsShadowResolutionLowBoxCollider.size * 1.25f;
		// Low's collider ID completes the three stored for shadow resolution.
		graphicsShadowResolutionLowInstanceID = graphicsShadowResolutionLowBoxCollider.GetInstanceID ();
		graphicsShadowResolutionLow.layer = 5;
		
		graphicsShadowResolutionLow.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsShadowResolutionLow.GetComponent<Renderer> ().receiveShadows = false;
		graphicsShadowResolutionLow.GetComponent<Renderer> ().useLightProbes = false;
		graphicsShadowResolutionLow.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsShadowResolutionLowMaterial = graphicsShadowResolutionLow.GetComponent<Renderer> ().material;
		tempColor = graphicsShadowResolutionLowMaterial.color;
		tempColor.a = 0f;
		graphicsShadowResolutionLowMaterial.color = tempColor;
		
		graphicsShadowResolutionLow.SetActive (false);
		
		// Graphics Ambient Occlusion Title
		
		graphicsAmbientOcclusionTitle = new GameObject ("GraphicsAmbientOcclusionTitle");
		// The ambient occlusion row label, the last row label on the graphics page.
		TextMesh graphicsAmbientOcclusionTitleTextMesh = graphicsAmbientOcclusionTitle.AddComponent<TextMesh> ();
		
		graphicsAmbientOcclusionTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsAmbientOcclusionTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		graphicsAmbientOcclusionTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsGraphicsAmbientOcclusion' key supplies the label.
		graphicsAmbientOcclusionTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsGraphicsAmbientOcclusion");
		graphicsAmbientOcclusionTitleTextMesh.color = Color.white;
		
		graphicsAmbientOcclusionTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform graphicsAmbientOcclusionTitleTransform = graphicsAmbientOcclusionTitle.transform;
		graphicsAmbientOcclusionTitleTransform.parent = optionsPopupRoot.transform;
		// The ambient occlusion row sits on the 0.25 line, the lowest settings row on the page.
		graphicsAmbientOcclusionTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.25f), cameraInterface.GetComponent<Camera> ());
		graphicsAmbientOcclusionTitleTransform.localRotation = Quaternion.identity;
		
		graphicsAmbientOcclusionTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);			
		graphicsAmbientOcclusionTitle.layer = 5;
		
		graphicsAmbientOcclusionTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsAmbientOcclusionTitle.GetComponent<Renderer> ().receiveShadows = false;
		graphicsAmbientOcclusionTitle.GetComponent<Renderer> ().useLightProbes = false;
		graphicsAmbientOcclusionTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsAmbientOcclusionTitleMaterial = graphicsAmbientOcclusionTitle.GetComponent<Renderer> ().material;
		tempColor = graphicsAmbientOcclusionTitleMaterial.color;
		tempColor.a = 0f;
		graphicsAmbientOcclusionTitleMaterial.color = tempColor;
		
		graphicsAmbientOcclusionTitle.SetActive (false);
		
		// Graphics Ambient Occlusion On
		
		graphicsAmbientOcclusionOn = new GameObject ("GraphicsAmbientOcclusionOn");
		// Ambient Occlusion On is the left choice of the last row.
		graphicsAmbientOcclusionOnTextMesh = graphicsAmbientOcclusionOn.AddComponent<TextMesh> ();
		
		graphicsAmbientOcclusionOnTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsAmbientOcclusionOnTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsAmbientOcclusionOnTextMesh.alignment = TextAlignment.Center;
		
		graphicsAmbientOcclusionOnTextMesh.text = LocalizationManager.Instance.GetText ("OptionsOn");
		graphicsAmbientOcclusionOnTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsAmbientOcclusionOnTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsAmbientOcclusionOnTransform = graphicsAmbientOcclusionOn.transform;
		graphicsAmbientOcclusionOnTransform.parent = optionsPopupRoot.transform;
		// Ambient Occlusion On sits at 0.5 on the 0.25 line.
		graphicsAmbientOcclusionOnTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.25f), cameraInterface.GetComponent<Camera> ());
		graphicsAmbientOcclusionOnTransform.localRotation = Quaternion.identity;
		
		graphicsAmbientOcclusionOnTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsAmbientOcclusionOnWidth = Mathf.Abs (graphicsAmbientOcclusionOn.GetComponent<Renderer> ().bounds.max.x - graphicsAmbientOcclusionOn.GetComponent<Renderer> ().bounds.min.x);
		graphicsAmbientOcclusionOnHeight = Mathf.Abs (graphicsAmbientOcclusionOn.GetComponent<Renderer> ().bounds.max.y - graphicsAmbientOcclusionOn.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsAmbientOcclusionOnBoxCollider = graphicsAmbientOcclusionOn.AddComponent<BoxCollider> ();
		graphicsAmbientOcclusionOnBoxCollider.isTrigger = true;
		graphicsAmbientOcclusionOnBoxCollider.size = graphicsAmbientOcclusionOnBoxCollider.size * 1.25f;
		// Ambient Occlusion On's collider ID is stored for this choice.
		graphicsAmbientOcclusionOnInstanceID = graphicsAmbientOcclusionOnBoxCollider.GetInstanceID ();
		graphicsAmbientOcclusionOn.layer = 5;
		
		graphicsAmbientOcclusionOn.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsAmbientOcclusionOn.GetComponent<Renderer> ().receiveShadows = false;
		graphicsAmbientOcclusionOn.GetComponent<Renderer> ().useLightProbes = false;
		graphicsAmbientOcclusionOn.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsAmbientOcclusionOnMaterial = graphicsAmbientOcclusionOn.GetComponent<Renderer> ().material;
		tempColor = graphicsAmbientOcclusionOnMaterial.color;
		tempColor.a = 0f;
		graphicsAmbientOcclusionOnMaterial.color = tempColor;
		
		graphicsAmbientOcclusionOn.SetActive (false);
		
		// Graphics Ambient Occlusion Off
		
		graphicsAmbientOcclusionOff = new GameObject ("GraphicsAmbientOcclusionOff");
		// Ambient Occlusion Off is the right choice of the last row.
		graphicsAmbientOcclusionOffTextMesh = graphicsAmbientOcclusionOff.AddComponent<TextMesh> ();
		
		graphicsAmbientOcclusionOffTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsAmbientOcclusionOffTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsAmbientOcclusionOffTextMesh.alignment = TextAlignment.Center;
		
		graphicsAmbientOcclusionOffTextMesh.text = LocalizationManager.Instance.GetText ("OptionsOff");
		graphicsAmbientOcclusionOffTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		graphicsAmbientOcclusionOffTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsAmbientOcclusionOffTransform = graphicsAmbientOcclusionOff.transform;
		graphicsAmbientOcclusionOffTransform.parent = optionsPopupRoot.transform;
		// Ambient Occlusion Off sits at 0.7 on the 0.25 line.
		graphicsAmbientOcclusionOffTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.25f), cameraInterface.GetComponent<Camera> ());
		graphicsAmbientOcclusionOffTransform.localRotation = Quaternion.identity;
		
		graphicsAmbientOcclusionOffTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsAmbientOcclusionOffWidth = Mathf.Abs (graphicsAmbientOcclusionOff.GetComponent<Renderer> ().bounds.max.x - graphicsAmbientOcclusionOff.GetComponent<Renderer> ().bounds.min.x);
		graphicsAmbientOcclusionOffHeight = Mathf.Abs (graphicsAmbientOcclusionOff.GetComponent<Renderer> ().bounds.max.y - graphicsAmbientOcclusionOff.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsAmbientOcclusionOffBoxCollider = graphicsAmbientOcclusionOff.AddComponent<BoxCollider> ();
		graphicsAmbientOcclusionOffBoxCollider.isTrigger = true;
		graphicsAmbientOcclusionOffBoxCollider.size = graphicsAmbientOcclusionOffBoxCollider.size * 1.25f;
		// Ambient Occlusion Off's collider ID is kept apart from the On entry's.
		graphicsAmbientOcclusionOffInstanceID = graphicsAmbientOcclusionOffBoxCollider.GetInstanceID ();
		graphicsAmbientOcclusionOff.layer = 5;
		
		graphicsAmbientOcclusionOff.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsAmbientOcclusionOff.GetComponent<Renderer> ().receiveShadows = false;
		graphicsAmbientOcclusionOff.GetComponent<Renderer> ().useLightProbes = false;
		graphicsAmbientOcclusionOff.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsAmbientOcclusionOffMaterial = graphicsAmbientOcclusionOff.GetComponent<Renderer> ().material;
		tempColor = graphicsAmbientOcclusionOffMaterial.color;
		tempColor.a = 0f;
		graphicsAmbientOcclusionOffMaterial.color = tempColor;
		
		graphicsAmbientOcclusionOff.SetActive (false);
		
		// Graphics Default
		
		graphicsDefault = new GameObject ("GraphicsDefault");
		// The graphics Default button, built as a selectable text entry.
		graphicsDefaultTextMesh = graphicsDefault.AddComponent<TextMesh> ();
		
		graphicsDefaultTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsDefaultTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsDefaultTextMesh.alignment = TextAlignment.Center;
		
		graphicsDefaultTextMesh.text = LocalizationManager.Instance.GetText ("OptionsDefault");
		// Default is white rather than the grey of the choices, matching the Apply button next to
		// it.
		graphicsDefaultTextMesh.color = Color.white;
		
		graphicsDefaultTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsDefaultTransform = graphicsDefault.transform;
		graphicsDefaultTransform.parent = optionsPopupRoot.transform;
		// Default sits at (0.6, 0.1) and Apply at (0.8, 0.1). The controls page builds its own
		// Default and Apply at exactly these positions, so the buttons of the two pages coincide
		// on screen.
		graphicsDefaultTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.6f, 0.1f), cameraInterface.GetComponent<Camera> ());
		graphicsDefaultTransform.localRotation = Quaternion.identity;
		
		graphicsDefaultTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsDefaultWidth = Mathf.Abs (graphicsDefault.GetComponent<Renderer> ().bounds.max.x - graphicsDefault.GetComponent<Renderer> ().bounds.min.x);
		graphicsDefaultHeight = Mathf.Abs (graphicsDefault.GetComponent<Renderer> ().bounds.max.y - graphicsDefault.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsDefaultBoxCollider = graphicsDefault.AddComponent<BoxCollider> ();
		graphicsDefaultBoxCollider.isTrigger = true;
		graphicsDefaultBoxCollider.size = graphicsDefaultBoxCollider.size * 1.25f;
		// Default's collider ID is separate from the controls page's Default, even though both
		// buttons occupy one spot.
		graphicsDefaultInstanceID = graphicsDefaultBoxCollider.GetInstanceID ();
		graphicsDefault.layer = 5;
		
		graphicsDefault.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsDefault.GetComponent<Renderer> ().receiveShadows = false;
		graphicsDefault.GetComponent<Renderer> ().useLightProbes = false;
		graphicsDefault.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsDefaultMaterial = graphicsDefault.GetComponent<Renderer> ().material;
		tempColor = graphicsDefaultMaterial.color;
		tempColor.a = 0f;
		graphicsDefaultMaterial.color = tempColor;
		
		graphicsDefault.SetActive (false);
		
		// Graphics Apply
		
		graphicsApply = new GameObject ("GraphicsApply");
		// The graphics Apply button.
		graphicsApplyTextMesh = graphicsApply.AddComponent<TextMesh> ();
		
		graphicsApplyTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		graphicsApplyTextMesh.anchor = TextAnchor.UpperCenter;
		graphicsApplyTextMesh.alignment = TextAlignment.Center;
		
		// 'OptionsApply' is used by both Apply buttons.
		graphicsApplyTextMesh.text = LocalizationManager.Instance.GetText ("OptionsApply");
		graphicsApplyTextMesh.color = Color.white;
		
		graphicsApplyTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		graphicsApplyTransform = graphicsApply.transform;
		graphicsApplyTransform.parent = optionsPopupRoot.transform;
		// Apply sits at 0.8, to the right of Default on the bottom 0.1 line.
		graphicsApplyTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.8f, 0.1f), cameraInterface.GetComponent<Camera> ());
		graphicsApplyTransform.localRotation = Quaternion.identity;
		
		graphicsApplyTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		graphicsApplyWidth = Mathf.Abs (graphicsApply.GetComponent<Renderer> ().bounds.max.x - graphicsApply.GetComponent<Renderer> ().bounds.min.x);
		graphicsApplyHeight = Mathf.Abs (graphicsApply.GetComponent<Renderer> ().bounds.max.y - graphicsApply.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider graphicsApplyBoxCollider = graphicsApply.AddComponent<BoxCollider> ();
		graphicsApplyBoxCollider.isTrigger = true;
		graphicsApplyBoxCollider.size = graphicsApplyBoxCollider.size * 1.25f;
		// The graphics Apply collider ID is distinct from the controls Apply ID.
		graphicsApplyInstanceID = graphicsApplyBoxCollider.GetInstanceID ();
		graphicsApply.layer = 5;
		
		graphicsApply.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		graphicsApply.GetComponent<Renderer> ().receiveShadows = false;
		graphicsApply.GetComponent<Renderer> ().useLightProbes = false;
		graphicsApply.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		graphicsApplyMaterial = graphicsApply.GetComponent<Renderer> ().material;
		tempColor = graphicsApplyMaterial.color;
		tempColor.a = 0f;
		graphicsApplyMaterial.color = tempColor;
		
		graphicsApply.SetActive (false);
		
		// Controls Title
		
		controlsTitle = new GameObject ("ControlsTitle");
		// The controls page heading.
		TextMesh controlsTitleTextMesh = controlsTitle.AddComponent<TextMesh> ();
		
		controlsTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		controlsTitleTextMesh.anchor = TextAnchor.UpperCenter;
		controlsTitleTextMesh.alignment = TextAlignment.Center;
		
		controlsTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControls");
		controlsTitleTextMesh.color = Color.white;
		
		controlsTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform controlsTitleTransform = controlsTitle.transform;
		controlsTitleTransform.parent = optionsPopupRoot.transform;
		// The controls title shares (0.5, 0.9) with the graphics title.
		controlsTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.5f, 0.9f), cameraInterface.GetComponent<Camera> ());
		controlsTitleTransform.localRotation = Quaternion.identity;
		
		controlsTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1f);			
		controlsTitle.layer = 5;
		
		controlsTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		controlsTitle.GetComponent<Renderer> ().receiveShadows = false;
		controlsTitle.GetComponent<Renderer> ().useLightProbes = false;
		controlsTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		controlsTitleMaterial = controlsTitle.GetComponent<Renderer> ().material;
		tempColor = controlsTitleMaterial.color;
		tempColor.a = 0f;
		controlsTitleMaterial.color = tempColor;
		
		controlsTitle.SetActive (false);
		
		// Controls Single Player
		
		singlePlayerTitle = new GameObject ("SinglePlayerTitle");
		// Column header above the first key slot of each action.
		TextMesh singlePlayerTitleTextMesh = singlePlayerTitle.AddComponent<TextMesh> ();
		
		singlePlayerTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		singlePlayerTitleTextMesh.anchor = TextAnchor.UpperCenter;
		singlePlayerTitleTextMesh.alignment = TextAlignment.Center;
		
		// This key, 'MenuSinglePlayerTitle', lacks the Options prefix that the other keys in this
		// method carry.
		singlePlayerTitleTextMesh.text = LocalizationManager.Instance.GetText ("MenuSinglePlayerTitle");
		singlePlayerTitleTextMesh.color = Color.white;
		
		singlePlayerTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform singlePlayerTitleTransform = singlePlayerTitle.transform;
		singlePlayerTitleTransform.parent = optionsPopupRoot.transform;
		// This header sits at 0.5 on the first coordinate, the same as key slot index 0 of every
		// action below.
		singlePlayerTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.5f, 0.75f), cameraInterface.GetComponent<Camera> ());
		singlePlayerTitleTransform.localRotation = Quaternion.identity;
		
		singlePlayerTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);			
		singlePlayerTitle.layer = 5;
		
		singlePlayerTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		singlePlayerTitle.GetComponent<Renderer> ().receiveShadows = false;
		singlePlayerTitle.GetComponent<Renderer> ().useLightProbes = false;
		singlePlayerTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		singlePlayerTitleMaterial = singlePlayerTitle.GetComponent<Renderer> ().material;
		tempColor = singlePlayerTitleMaterial.color;
		tempColor.a = 0f;
		singlePlayerTitleMaterial.color = tempColor;
		
		singlePlayerTitle.SetActive (false);
		
		// Controls Multiplayer
		
		multiplayerTitle = new GameObject ("MultiplayerTitle");
		// Header that spans the two player columns.
		TextMesh multiplayerTitleTextMesh = multiplayerTitle.AddComponent<TextMesh> ();
		
		multiplayerTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		multiplayerTitleTextMesh.anchor = TextAnchor.UpperCenter;
		multiplayerTitleTextMesh.alignment = TextAlignment.Center;
		
		multiplayerTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControlsMultiplayer");
		multiplayerTitleTextMesh.color = Color.white;
		
		multiplayerTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform multiplayerTitleTransform = multiplayerTitle.transform;
		multiplayerTitleTransform.parent = optionsPopupRoot.transform;
		// 0.7875 is the midpoint of 0.7 and 0.875, so this header is centred over the Player 1 and
		// Player 2 columns. Its second coordinate of 0.79 places it above their 0.71.
		multiplayerTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.7875f, 0.79f), cameraInterface.GetComponent<Camera> ());
		multiplayerTitleTransform.localRotation = Quaternion.identity;
		
		multiplayerTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);			
		multiplayerTitle.layer = 5;
		
		multiplayerTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		multiplayerTitle.GetComponent<Renderer> ().receiveShadows = false;
		multiplayerTitle.GetComponent<Renderer> ().useLightProbes = false;
		multiplayerTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		multiplayerTitleMaterial = multiplayerTitle.GetComponent<Renderer> ().material;
		tempColor = multiplayerTitleMaterial.color;
		tempColor.a = 0f;
		multiplayerTitleMaterial.color = tempColor;
		
		multiplayerTitle.SetActive (false);
		
		// Controls Player 1
		
		player1Title = new GameObject ("Player1Title");
		// Column header for the key slots at index 1.
		TextMesh player1TitleTextMesh = player1Title.AddComponent<TextMesh> ();
		
		player1TitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		player1TitleTextMesh.anchor = TextAnchor.UpperCenter;
		player1TitleTextMesh.alignment = TextAlignment.Center;
		
		player1TitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControlsPlayer1");
		player1TitleTextMesh.color = Color.white;
		
		player1TitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform player1TitleTransform = player1Title.transform;
		player1TitleTransform.parent = optionsPopupRoot.transform;
		// Player 1 sits at 0.7, matching key slot index 1 of every action.
		player1TitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.7f, 0.71f), cameraInterface.GetComponent<Camera> ());
		player1TitleTransform.localRotation = Quaternion.identity;
		
		player1TitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);			
		player1Title.layer = 5;
		
		player1Title.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		player1Title.GetComponent<Renderer> ().receiveShadows = false;
		player1Title.GetComponent<Renderer> ().useLightProbes = false;
		player1Title.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		player1TitleMaterial = player1Title.GetComponent<Renderer> ().material;
		tempColor = player1TitleMaterial.color;
		tempColor.a = 0f;
		player1TitleMaterial.color = tempColor;
		
		player1Title.SetActive (false);
		
		// Controls Player 2
		
		player2Title = new GameObject ("Player2Title");
		// Column header for the key slots at index 2.
		TextMesh player2TitleTextMesh = player2Title.AddComponent<TextMesh> ();
		
		player2TitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		player2TitleTextMesh.anchor = TextAnchor.UpperCenter;
		player2TitleTextMesh.alignment = TextAlignment.Center;
		
		player2TitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControlsPlayer2");
		player2TitleTextMesh.color = Color.white;
		
		player2TitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform player2TitleTransform = player2Title.transform;
		player2TitleTransform.parent = optionsPopupRoot.transform;
		// Player 2 sits at 0.875, matching key slot index 2 of every action.
		player2TitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.875f, 0.71f), cameraInterface.GetComponent<Camera> ());
		player2TitleTransform.localRotation = Quaternion.identity;
		
		player2TitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);			
		player2Title.layer = 5;
		
		player2Title.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		player2Title.GetComponent<Renderer> ().receiveShadows = false;
		player2Title.GetComponent<Renderer> ().useLightProbes = false;
		player2Title.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		player2TitleMaterial = player2Title.GetComponent<Renderer> ().material;
		tempColor = player2TitleMaterial.color;
		tempColor.a = 0f;
		player2TitleMaterial.color = tempColor;
		
		player2Title.SetActive (false);
		
		// Controls Move Up
		
		moveUpTitle = new GameObject ("MoveUpTitle");
		// The first of seven action labels on the controls page.
		TextMesh moveUpTitleTextMesh = moveUpTitle.AddComponent<TextMesh> ();
		
		moveUpTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		// Action labels anchor MiddleLeft, so each begins at 0.085 and extends to the right.
		moveUpTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		moveUpTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsControlsMoveUp' key supplies the label.
		moveUpTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControlsMoveUp");
		moveUpTitleTextMesh.color = Color.white;
		
		moveUpTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform moveUpTitleTransform = moveUpTitle.transform;
		moveUpTitleTransform.parent = optionsPopupRoot.transform;
		// Action labels run down the left edge from 0.61 in steps of 0.07: 0.61, 0.54, 0.47, 0.40,
		// 0.33, 0.26 and 0.19 for the seven actions. Each label's key slots use the same second
		// coordinate.
		moveUpTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.61f), cameraInterface.GetComponent<Camera> ());
		moveUpTitleTransform.localRotation = Quaternion.identity;
		
		// 0.00325 is the smallest text factor in this method and is shared by the labels and key
		// slots on the controls page.
		moveUpTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);			
		moveUpTitle.layer = 5;
		
		moveUpTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		moveUpTitle.GetComponent<Renderer> ().receiveShadows = false;
		moveUpTitle.GetComponent<Renderer> ().useLightProbes = false;
		moveUpTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		moveUpTitleMaterial = moveUpTitle.GetComponent<Renderer> ().material;
		tempColor = moveUpTitleMaterial.color;
		tempColor.a = 0f;
		moveUpTitleMaterial.color = tempColor;
		
		moveUpTitle.SetActive (false);
		
		// Controls Move Right
		
		moveRightTitle = new GameObject ("MoveRightTitle");
		// The Move Right label.
		TextMesh moveRightTitleTextMesh = moveRightTitle.AddComponent<TextMesh> ();
		
		moveRightTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		moveRightTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		moveRightTitleTextMesh.alignment = TextAlignment.Center;
		
		moveRightTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControlsMoveRight");
		moveRightTitleTextMesh.color = Color.white;
		
		moveRightTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform moveRightTitleTransform = moveRightTitle.transform;
		moveRightTitleTransform.parent = optionsPopupRoot.transform;
		// Move Right sits on the 0.54 line, one 0.07 step below Move Up.
		moveRightTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.54f), cameraInterface.GetComponent<Camera> ());
		moveRightTitleTransform.localRotation = Quaternion.identity;
		
		moveRightTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);			
		moveRightTitle.layer = 5;
		
		moveRightTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		moveRightTitle.GetComponent<Renderer> ().receiveShadows = false;
		moveRightTitle.GetComponent<Renderer> ().useLightProbes = false;
		moveRightTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		moveRightTitleMaterial = moveRightTitle.GetComponent<Renderer> ().material;
		tempColor = moveRightTitleMaterial.color;
		tempColor.a = 0f;
		moveRightTitleMaterial.color = tempColor;
		
		moveRightTitle.SetActive (false);
		
		// Controls Move Down
		
		moveDownTitle = new GameObject ("MoveDownTitle");
		// The Move Down label.
		TextMesh moveDownTitleTextMesh = moveDownTitle.AddComponent<TextMesh> ();
		
		moveDownTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		moveDownTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		moveDownTitleTextMesh.alignment = TextAlignment.Center;
		
		moveDownTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControlsMoveDown");
		moveDownTitleTextMesh.color = Color.white;
		
		moveDownTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform moveDownTitleTransform = moveDownTitle.transform;
		moveDownTitleTransform.parent = optionsPopupRoot.transform;
		// Move Down sits on the 0.47 line.
		moveDownTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.47f), cameraInterface.GetComponent<Camera> ());
		moveDownTitleTransform.localRotation = Quaternion.identity;
		
		moveDownTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);			
		moveDownTitle.layer = 5;
		
		moveDownTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		moveDownTitle.GetComponent<Renderer> ().receiveShadows = false;
		moveDownTitle.GetComponent<Renderer> ().useLightProbes = false;
		moveDownTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		moveDownTitleMaterial = moveDownTitle.GetComponent<Renderer> ().material;
		tempColor = moveDownTitleMaterial.color;
		tempColor.a = 0f;
		moveDownTitleMaterial.color = tempColor;
		
		moveDownTitle.SetActive (false);
		
		// Controls Move Left
		
		moveLeftTitle = new GameObject ("MoveLeftTitle");
		// The Move Left label.
		TextMesh moveLeftTitleTextMesh = moveLeftTitle.AddComponent<TextMesh> ();
		
		moveLeftTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		moveLeftTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		moveLeftTitleTextMesh.alignment = TextAlignment.Center;
		
		moveLeftTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControlsMoveLeft");
		moveLeftTitleTextMesh.color = Color.white;
		
		moveLeftTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform moveLeftTitleTransform = moveLeftTitle.transform;
		moveLeftTitleTransform.parent = optionsPopupRoot.transform;
		// Move Left sits on the 0.40 line.
		moveLeftTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.4f), cameraInterface.GetComponent<Camera> ());
		moveLeftTitleTransform.localRotation = Quaternion.identity;
		
		moveLeftTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);			
		moveLeftTitle.layer = 5;
		
		moveLeftTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		moveLeftTitle.GetComponent<Renderer> ().receiveShadows = false;
		moveLeftTitle.GetComponent<Renderer> ().useLightProbes = false;
		moveLeftTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		moveLeftTitleMaterial = moveLeftTitle.GetComponent<Renderer> ().material;
		tempColor = moveLeftTitleMaterial.color;
		tempColor.a = 0f;
		moveLeftTitleMaterial.color = tempColor;
		
		moveLeftTitle.SetActive (false);
		
		
		// Controls Plantsportation
		
		plantsportationTitle = new GameObject ("PlantsportationTitle");
		// Here the local variables use a shorter prefix than the field plantsportationTitle they
		// belong to.
		TextMesh plantsportTitleTextMesh = plantsportationTitle.AddComponent<TextMesh> ();
		
		plantsportTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		plantsportTitleTextMesh.anchor = TextAnchor.MiddleLeft;
		plantsportTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsControlsPlantsportation' key supplies the label.
		plantsportTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControlsPlantsportation");
		plantsportTitleTextMesh.color = Color.white;
		
		plantsportTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform plantsportTitleTransform = plantsportationTitle.transform;
		plantsportTitleTransform.parent = optionsPopupRoot.transform;
		// The Plantsportation label sits on the 0.33 line.
		plantsportTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.33f), cameraInterface.GetComponent<Camera> ());
		plantsportTitleTransform.localRotation = Quaternion.identity;
		
		plantsportTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);			
		plantsportationTitle.layer = 5;
		
		plantsportationTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		plantsportationTitle.GetComponent<Renderer> ().receiveShadows = false;
		plantsportationTitle.GetComponent<Renderer> ().useLightProbes = false;
		plantsportationTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		plantsportationTitleMaterial = plantsportationTitle.GetComponent<Renderer> ().material;
		tempColor = plantsportationTitleMaterial.color;
		tempColor.a = 0f;
		plantsportationTitleMaterial.color = tempColor;
		
		plantsportationTitle.SetActive (false);
		
		// Controls Plantsportation Cancel
		
		plantsportationCancelTitle = new GameObject ("PlantsportationCancelTitle");
		// The label for the cancel action.
		TextMesh plantsportTitleCancelTextMesh = plantsportationCancelTitle.AddComponent<TextMesh> ();
		
		plantsportTitleCancelTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		plantsportTitleCancelTextMesh.anchor = TextAnchor.MiddleLeft;
		plantsportTitleCancelTextMesh.alignment = TextAlignment.Center;
		
		plantsportTitleCancelTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControlsCancelPlantsportation");
		plantsportTitleCancelTextMesh.color = Color.white;
		
		plantsportTitleCancelTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform plantsportTitleCancelTransform = plantsportationCancelTitle.transform;
		plantsportTitleCancelTransform.parent = optionsPopupRoot.transform;
		// The cancel label sits on the 0.26 line.
		plantsportTitleCancelTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.26f), cameraInterface.GetComponent<Camera> ());
		plantsportTitleCancelTransform.localRotation = Quaternion.identity;
		
		plantsportTitleCancelTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);			
		plantsportationCancelTitle.layer = 5;
		
		plantsportationCancelTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		plantsportationCancelTitle.GetComponent<Renderer> ().receiveShadows = false;
		plantsportationCancelTitle.GetComponent<Renderer> ().useLightProbes = false;
		plantsportationCancelTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		plantsportationCancelTitleMaterial = plantsportationCancelTitle.GetComponent<Renderer> ().material;
		tempColor = plantsportationCancelTitleMaterial.color;
		tempColor.a = 0f;
		plantsportationCancelTitleMaterial.color = tempColor;
		
		plantsportationCancelTitle.SetActive (false);
		
		// Controls Plantsportation Undo
		
		plantsportationUndoTitle = new GameObject ("PlantsportationUndoTitle");
		// The label for the undo action, the last of the seven.
		TextMesh plantsportTitleUndoTextMesh = plantsportationUndoTitle.AddComponent<TextMesh> ();
		
		plantsportTitleUndoTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		plantsportTitleUndoTextMesh.anchor = TextAnchor.MiddleLeft;
		plantsportTitleUndoTextMesh.alignment = TextAlignment.Center;
		
		plantsportTitleUndoTextMesh.text = LocalizationManager.Instance.GetText ("OptionsControlsUndoPlantsportation");
		plantsportTitleUndoTextMesh.color = Color.white;
		
		plantsportTitleUndoTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform plantsportTitleUndoTransform = plantsportationUndoTitle.transform;
		plantsportTitleUndoTransform.parent = optionsPopupRoot.transform;
		// The undo label sits on the 0.19 line, the lowest action row.
		plantsportTitleUndoTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.085f, 0.19f), cameraInterface.GetComponent<Camera> ());
		plantsportTitleUndoTransform.localRotation = Quaternion.identity;
		
		plantsportTitleUndoTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);			
		plantsportationUndoTitle.layer = 5;
		
		plantsportationUndoTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		plantsportationUndoTitle.GetComponent<Renderer> ().receiveShadows = false;
		plantsportationUndoTitle.GetComponent<Renderer> ().useLightProbes = false;
		plantsportationUndoTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		plantsportationUndoTitleMaterial = plantsportationUndoTitle.GetComponent<Renderer> ().material;
		tempColor = plantsportationUndoTitleMaterial.color;
		tempColor.a = 0f;
		plantsportationUndoTitleMaterial.color = tempColor;
		
		plantsportationUndoTitle.SetActive (false);
		
		// These are seven parallel sets of arrays, one per action, each of length 3. Index i holds
		// the i-th key slot's object, transform, text mesh, measured size, collider ID and
		// material. The length must match the loop bound below and the ControlsState key-code
		// arrays the loop reads.
		controlsMoveUp = new GameObject[3];
		controlsMoveUpTransform = new Transform[3];
		controlsMoveUpTextMesh = new TextMesh[3];
		controlsMoveUpWidth = new float[3];
		controlsMoveUpHeight = new float[3];
		controlsMoveUpInstanceID = new int[3];
		controlsMoveUpMaterial = new Material[3];
		
		// The Move Right arrays follow the same layout as Move Up, with index i meaning the same
		// column.
		controlsMoveRight = new GameObject[3];
		controlsMoveRightTransform = new Transform[3];
		controlsMoveRightTextMesh = new TextMesh[3];
		controlsMoveRightWidth = new float[3];
		controlsMoveRightHeight = new float[3];
		controlsMoveRightInstanceID = new int[3];
		controlsMoveRightMaterial = new Material[3];
		
		// The Move Down arrays, three slots each.
		controlsMoveDown = new GameObject[3];
		controlsMoveDownTransform = new Transform[3];
		controlsMoveDownTextMesh = new TextMesh[3];
		controlsMoveDownWidth = new float[3];
		controlsMoveDownHeight = new float[3];
		controlsMoveDownInstanceID = new int[3];
		controlsMoveDownMaterial = new Material[3];
		
		// The Move Left arrays, three slots each.
		controlsMoveLeft = new GameObject[3];
		controlsMoveLeftTransform = new Transform[3];
		controlsMoveLeftTextMesh = new TextMesh[3];
		controlsMoveLeftWidth = new float[3];
		controlsMoveLeftHeight = new float[3];
		controlsMoveLeftInstanceID = new int[3];
		controlsMoveLeftMaterial = new Material[3];
		
		// The Plantsportation arrays, three slots each.
		controlsPlantsportation = new GameObject[3];
		controlsPlantsportationTransform = new Transform[3];
		controlsPlantsportationTextMesh = new TextMesh[3];
		controlsPlantsportationWidth = new float[3];
		controlsPlantsportationHeight = new float[3];
		controlsPlantsportationInstanceID = new int[3];
		controlsPlantsportationMaterial = new Material[3];
		
		// The Plantsportation Cancel arrays, three slots each.
		controlsPlantsportationCancel = new GameObject[3];
		controlsPlantsportationCancelTransform = new Transform[3];
		controlsPlantsportationCancelTextMesh = new TextMesh[3];
		controlsPlantsportationCancelWidth = new float[3];
		controlsPlantsportationCancelHeight = new float[3];
		controlsPlantsportationCancelInstanceID = new int[3];
		controlsPlantsportationCancelMaterial = new Material[3];
		
		// The Plantsportation Undo arrays, three slots each.
		controlsPlantsportationUndo = new GameObject[3];
		controlsPlantsportationUndoTransform = new Transform[3];
		controlsPlantsportationUndoTextMesh = new TextMesh[3];
		controlsPlantsportationUndoWidth = new float[3];
		controlsPlantsportationUndoHeight = new float[3];
		controlsPlantsportationUndoInstanceID = new int[3];
		controlsPlantsportationUndoMaterial = new Material[3];
		
		// i runs 0, 1 and 2 because the bound is inclusive, and each pass fills index i of all
		// seven action sets. After the loop, all 21 key slots (7 actions × 3) exist.
		for (int i = 0; i <= 2; i++) {
			// Controls Move Up Key
		
			controlsMoveUp [i] = new GameObject ("ControlsMoveUp" + (i + 1));
			controlsMoveUpTextMesh [i] = controlsMoveUp [i].AddComponent<TextMesh> ();
			
			controlsMoveUpTextMesh [i].font = LocalizationManager.Instance.GetSelectedLanguageFont ();
			controlsMoveUpTextMesh [i].anchor = TextAnchor.UpperCenter;
			controlsMoveUpTextMesh [i].alignment = TextAlignment.Center;
			
			// The slot shows the name of the bound key: moveUpKeyCode[i] from ControlsState,
			// passed through ControlsManager.GetKeyCodeString. The key-code array must have at
			// least three entries or this throws.
			controlsMoveUpTextMesh [i].text = ControlsManager.Instance.GetKeyCodeString (ControlsState.Instance.moveUpKeyCode [i]);
			controlsMoveUpTextMesh [i].color = Color.white;
			
			controlsMoveUpTextMesh [i].GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
			
			controlsMoveUpTransform [i] = controlsMoveUp [i].transform;
			controlsMoveUpTransform [i].parent = optionsPopupRoot.transform;
			
			// The three slots differ only in the first coordinate, chosen by index: 0.5, 0.7 and
			// 0.875. These line up under the Single Player, Player 1 and Player 2 headers. An
			// index outside 0–2 would leave the position unset.
			if (i == 0) {
				controlsMoveUpTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.61f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 1) {
				controlsMoveUpTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.61f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 2) {
				controlsMoveUpTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.875f, 0.61f), cameraInterface.GetComponent<Camera> ());
			}
			
			controlsMoveUpTransform [i].localRotation = Quaternion.identity;
			
			controlsMoveUpTransform [i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);
			// The size is measured from the current key name, so it reflects whichever key was
			// bound at build time.
			controlsMoveUpWidth [i] = Mathf.Abs (controlsMoveUp [i].GetComponent<Renderer> ().bounds.max.x - controlsMoveUp [i].GetComponent<Renderer> ().bounds.min.x);
			controlsMoveUpHeight [i] = Mathf.Abs (controlsMoveUp [i].GetComponent<Renderer> ().bounds.max.y - controlsMoveUp [i].GetComponent<Renderer> ().bounds.min.y);
			BoxCollider controlsMoveUpKeyBoxCollider = controlsMoveUp [i].AddComponent<BoxCollider> ();
			controlsMoveUpKeyBoxCollider.isTrigger = true;
			// Key slots get a fixed collider size of (30, 10, 0) in local units instead of the 25%
			// enlargement. Every slot therefore has the same hit area regardless of the key name's
			// length, even when that name is very short.
			controlsMoveUpKeyBoxCollider.size = new Vector3 (30f,10f,0f);
			
			// Move Up's collider ID for column i, stored at the same index.
			controlsMoveUpInstanceID [i] = controlsMoveUpKeyBoxCollider.GetInstanceID ();
			controlsMoveUp [i].layer = 5;
			
			controlsMoveUp [i].GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
			controlsMoveUp [i].GetComponent<Renderer> ().receiveShadows = false;
			controlsMoveUp [i].GetComponent<Renderer> ().useLightProbes = false;
			controlsMoveUp [i].GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			controlsMoveUpMaterial [i] = controlsMoveUp [i].GetComponent<Renderer> ().material;
			tempColor = controlsMoveUpMaterial [i].color;
			tempColor.a = 0f;
			controlsMoveUpMaterial [i].color = tempColor;
			
			// The slot starts hidden and transparent like the rest of the popup.
			controlsMoveUp [i].SetActive (false);
			
			// Controls Move Right Key
		
			controlsMoveRight [i] = new GameObject ("ControlsMoveRight" + (i + 1));
			controlsMoveRightTextMesh [i] = controlsMoveRight [i].AddComponent<TextMesh> ();
			
			controlsMoveRightTextMesh [i].font = LocalizationManager.Instance.GetSelectedLanguageFont ();
			controlsMoveRightTextMesh [i].anchor = TextAnchor.UpperCenter;
			controlsMoveRightTextMesh [i].alignment = TextAlignment.Center;
			
			// The text comes from moveRightKeyCode[i], which also needs at least three entries.
			controlsMoveRightTextMesh [i].text = ControlsManager.Instance.GetKeyCodeString (ControlsState.Instance.moveRightKeyCode [i]);
			controlsMoveRightTextMesh [i].color = Color.white;
			
			controlsMoveRightTextMesh [i].GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
			
			controlsMoveRightTransform [i] = controlsMoveRight [i].transform;
			controlsMoveRightTransform [i].parent = optionsPopupRoot.transform;
			
			// The same three columns on the 0.54 line, matching the Move Right label.
			if (i == 0) {
				controlsMoveRightTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.54f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 1) {
				controlsMoveRightTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.54f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 2) {
				controlsMoveRightTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.875f, 0.54f), cameraInterface.GetComponent<Camera> ());
			}
			
			controlsMoveRightTransform [i].localRotation = Quaternion.identity;
			
			controlsMoveRightTransform [i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);
			controlsMoveRightWidth [i] = Mathf.Abs (controlsMoveRight [i].GetComponent<Renderer> ().bounds.max.x - controlsMoveRight [i].GetComponent<Renderer> ().bounds.min.x);
			controlsMoveRightHeight [i] = Mathf.Abs (controlsMoveRight [i].GetComponent<Renderer> ().bounds.max.y - controlsMoveRight [i].GetComponent<Renderer> ().bounds.min.y);
			BoxCollider controlsMoveRightKeyBoxCollider = controlsMoveRight [i].AddComponent<BoxCollider> ();
			controlsMoveRightKeyBoxCollider.isTrigger = true;
			// Move Right uses the same fixed (30, 10, 0) box as Move Up, independent of the key
			// text.
			controlsMoveRightKeyBoxCollider.size = new Vector3 (30f,10f,0f);

			// Move Right's collider ID for column i.
			controlsMoveRightInstanceID [i] = controlsMoveRightKeyBoxCollider.GetInstanceID ();
			controlsMoveRight [i].layer = 5;
			
			controlsMoveRight [i].GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
			controlsMoveRight [i].GetComponent<Renderer> ().receiveShadows = false;
			controlsMoveRight [i].GetComponent<Renderer> ().useLightProbes = false;
			controlsMoveRight [i].GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			controlsMoveRightMaterial [i] = controlsMoveRight [i].GetComponent<Renderer> ().material;
			tempColor = controlsMoveRightMaterial [i].color;
			tempColor.a = 0f;
			controlsMoveRightMaterial [i].color = tempColor;
			
			controlsMoveRight [i].SetActive (false);
			
			// Controls Move Down Key
		
			controlsMoveDown [i] = new GameObject ("ControlsMoveDown" + (i + 1));
			controlsMoveDownTextMesh [i] = controlsMoveDown [i].AddComponent<TextMesh> ();
			
			controlsMoveDownTextMesh [i].font = LocalizationManager.Instance.GetSelectedLanguageFont ();
			controlsMoveDownTextMesh [i].anchor = TextAnchor.UpperCenter;
			controlsMoveDownTextMesh [i].alignment = TextAlignment.Center;
			
			// The text comes from moveDownKeyCode[i].
			controlsMoveDownTextMesh [i].text = ControlsManager.Instance.GetKeyCodeString (ControlsState.Instance.moveDownKeyCode [i]);
			controlsMoveDownTextMesh [i].color = Color.white;
			
			controlsMoveDownTextMesh [i].GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
			
			controlsMoveDownTransform [i] = controlsMoveDown [i].transform;
			controlsMoveDownTransform [i].parent = optionsPopupRoot.transform;
			
			// The three columns on the 0.47 line.
			if (i == 0) {
				controlsMoveDownTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.47f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 1) {
				controlsMoveDownTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.47f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 2) {
				controlsMoveDownTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.875f, 0.47f), cameraInterface.GetComponent<Camera> ());
			}
			
			controlsMoveDownTransform [i].localRotation = Quaternion.identity;
			
			controlsMoveDownTransform [i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);
			controlsMoveDownWidth [i] = Mathf.Abs (controlsMoveDown [i].GetComponent<Renderer> ().bounds.max.x - controlsMoveDown [i].GetComponent<Renderer> ().bounds.min.x);
			controlsMoveDownHeight [i] = Mathf.Abs (controlsMoveDown [i].GetComponent<Renderer> ().bounds.max.y - controlsMoveDown [i].GetComponent<Renderer> ().bounds.min.y);
			BoxCollider controlsMoveDownKeyBoxCollider = controlsMoveDown [i].AddComponent<BoxCollider> ();
			controlsMoveDownKeyBoxCollider.isTrigger = true;
			// Move Down also uses the fixed (30, 10, 0) box.
			controlsMoveDownKeyBoxCollider.size = new Vector3 (30f,10f,0f);
			
			// Move Down's collider ID for column i.
			controlsMoveDownInstanceID [i] = controlsMoveDownKeyBoxCollider.GetInstanceID ();
			controlsMoveDown [i].layer = 5;
			
			controlsMoveDown [i].GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
			controlsMoveDown [i].GetComponent<Renderer> ().receiveShadows = false;
			controlsMoveDown [i].GetComponent<Renderer> ().useLightProbes = false;
			controlsMoveDown [i].GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			controlsMoveDownMaterial [i] = controlsMoveDown [i].GetComponent<Renderer> ().material;
			tempColor = controlsMoveDownMaterial [i].color;
			tempColor.a = 0f;
			controlsMoveDownMaterial [i].color = tempColor;
			
			controlsMoveDown [i].SetActive (false);
			
			// Controls Move Left Key
		
			controlsMoveLeft [i] = new GameObject ("ControlsMoveLeft" + (i + 1));
			controlsMoveLeftTextMesh [i] = controlsMoveLeft [i].AddComponent<TextMesh> ();
			
			controlsMoveLeftTextMesh [i].font = LocalizationManager.Instance.GetSelectedLanguageFont ();
			controlsMoveLeftTextMesh [i].anchor = TextAnchor.UpperCenter;
			controlsMoveLeftTextMesh [i].alignment = TextAlignment.Center;
			
			// The text comes from moveLeftKeyCode[i].
			controlsMoveLeftTextMesh [i].text = ControlsManager.Instance.GetKeyCodeString (ControlsState.Instance.moveLeftKeyCode [i]);
			controlsMoveLeftTextMesh [i].color = Color.white;
			
			controlsMoveLeftTextMesh [i].GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
			
			controlsMoveLeftTransform [i] = controlsMoveLeft [i].transform;
			controlsMoveLeftTransform [i].parent = optionsPopupRoot.transform;
			
			// The three columns on the 0.40 line.
			if (i == 0) {
				controlsMoveLeftTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.4f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 1) {
				controlsMoveLeftTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.4f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 2) {
				controlsMoveLeftTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.875f, 0.4f), cameraInterface.GetComponent<Camera> ());
			}
			
			controlsMoveLeftTransform [i].localRotation = Quaternion.identity;
			
			controlsMoveLeftTransform [i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);
			controlsMoveLeftWidth [i] = Mathf.Abs (controlsMoveLeft [i].GetComponent<Renderer> ().bounds.max.x - controlsMoveLeft [i].GetComponent<Renderer> ().bounds.min.x);
			controlsMoveLeftHeight [i] = Mathf.Abs (controlsMoveLeft [i].GetComponent<Renderer> ().bounds.max.y - controlsMoveLeft [i].GetComponent<Renderer> ().bounds.min.y);
			BoxCollider controlsMoveLeftKeyBoxCollider = controlsMoveLeft [i].AddComponent<BoxCollider> ();
			controlsMoveLeftKeyBoxCollider.isTrigger = true;
			// Move Left also uses the fixed (30, 10, 0) box.
			controlsMoveLeftKeyBoxCollider.size = new Vector3 (30f,10f,0f);
			
			// Move Left's collider ID for column i.
			controlsMoveLeftInstanceID [i] = controlsMoveLeftKeyBoxCollider.GetInstanceID ();
			controlsMoveLeft [i].layer = 5;
			
			controlsMoveLeft [i].GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
			controlsMoveLeft [i].GetComponent<Renderer> ().receiveShadows = false;
			controlsMoveLeft [i].GetComponent<Renderer> ().useLightProbes = false;
			controlsMoveLeft [i].GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			controlsMoveLeftMaterial [i] = controlsMoveLeft [i].GetComponent<Renderer> ().material;
			tempColor = controlsMoveLeftMaterial [i].color;
			tempColor.a = 0f;
			controlsMoveLeftMaterial [i].color = tempColor;
			
			controlsMoveLeft [i].SetActive (false);


			// Controls Plantsportation Key
		
			controlsPlantsportation [i] = new GameObject ("ControlsPlantsportation" + (i + 1));
			controlsPlantsportationTextMesh [i] = controlsPlantsportation [i].AddComponent<TextMesh> ();
			
			controlsPlantsportationTextMesh [i].font = LocalizationManager.Instance.GetSelectedLanguageFont ();
			controlsPlantsportationTextMesh [i].anchor = TextAnchor.UpperCenter;
			controlsPlantsportationTextMesh [i].alignment = TextAlignment.Center;
			
			// The text comes from plantsportationKeyCode[i].
			controlsPlantsportationTextMesh [i].text = ControlsManager.Instance.GetKeyCodeString (ControlsState.Instance.plantsportationKeyCode [i]);
			controlsPlantsportationTextMesh [i].color = Color.white;
			
			controlsPlantsportationTextMesh [i].GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
			
			controlsPlantsportationTransform [i] = controlsPlantsportation [i].transform;
			controlsPlantsportationTransform [i].parent = optionsPopupRoot.transform;
			
			// The three columns on the 0.33 line.
			if (i == 0) {
				controlsPlantsportationTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.33f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 1) {
				controlsPlantsportationTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.33f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 2) {
				controlsPlantsportationTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.875f, 0.33f), cameraInterface.GetComponent<Camera> ());
			}
			
			controlsPlantsportationTransform [i].localRotation = Quaternion.identity;
			
			controlsPlantsportationTransform [i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);
			controlsPlantsportationWidth [i] = Mathf.Abs (controlsPlantsportation [i].GetComponent<Renderer> ().bounds.max.x - controlsPlantsportation [i].GetComponent<Renderer> ().bounds.min.x);
			controlsPlantsportationHeight [i] = Mathf.Abs (controlsPlantsportation [i].GetComponent<Renderer> ().bounds.max.y - controlsPlantsportation [i].GetComponent<Renderer> ().bounds.min.y);
			BoxCollider controlsPlantsportationKeyBoxCollider = controlsPlantsportation [i].AddComponent<BoxCollider> ();
			controlsPlantsportationKeyBoxCollider.isTrigger = true;
			// Plantsportation also uses the fixed (30, 10, 0) box.
			controlsPlantsportationKeyBoxCollider.size = new Vector3 (30f,10f,0f);
			
			// Plantsportation's collider ID for column i.
			controlsPlantsportationInstanceID [i] = controlsPlantsportationKeyBoxCollider.GetInstanceID ();
			controlsPlantsportation [i].layer = 5;
			
			controlsPlantsportation [i].GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
			controlsPlantsportation [i].GetComponent<Renderer> ().receiveShadows = false;
			controlsPlantsportation [i].GetComponent<Renderer> ().useLightProbes = false;
			controlsPlantsportation [i].GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			controlsPlantsportationMaterial [i] = controlsPlantsportation [i].GetComponent<Renderer> ().material;
			tempColor = controlsPlantsportationMaterial [i].color;
			tempColor.a = 0f;
			controlsPlantsportationMaterial [i].color = tempColor;
			
			controlsPlantsportation [i].SetActive (false);
			
			// Controls Plantsportation Cancel Key
			
			controlsPlantsportationCancel [i] = new GameObject ("ControlsPlantsportationCancel" + (i + 1));
			controlsPlantsportationCancelTextMesh [i] = controlsPlantsportationCancel [i].AddComponent<TextMesh> ();
			
			controlsPlantsportationCancelTextMesh [i].font = LocalizationManager.Instance.GetSelectedLanguageFont ();
			controlsPlantsportationCancelTextMesh [i].anchor = TextAnchor.UpperCenter;
			controlsPlantsportationCancelTextMesh [i].alignment = TextAlignment.Center;
			
			// The text comes from plantsportationCancelKeyCode[i].
			controlsPlantsportationCancelTextMesh [i].text = ControlsManager.Instance.GetKeyCodeString (ControlsState.Instance.plantsportationCancelKeyCode [i]);
			controlsPlantsportationCancelTextMesh [i].color = Color.white;
			
			controlsPlantsportationCancelTextMesh [i].GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
			
			controlsPlantsportationCancelTransform [i] = controlsPlantsportationCancel [i].transform;
			controlsPlantsportationCancelTransform [i].parent = optionsPopupRoot.transform;
			
			// The three columns on the 0.26 line.
			if (i == 0) {
				controlsPlantsportationCancelTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.26f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 1) {
				controlsPlantsportationCancelTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.26f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 2) {
				controlsPlantsportationCancelTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.875f, 0.26f), cameraInterface.GetComponent<Camera> ());
			}
			
			controlsPlantsportationCancelTransform [i].localRotation = Quaternion.identity;
			
			controlsPlantsportationCancelTransform [i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);
			controlsPlantsportationCancelWidth [i] = Mathf.Abs (controlsPlantsportationCancel [i].GetComponent<Renderer> ().bounds.max.x - controlsPlantsportationCancel [i].GetComponent<Renderer> ().bounds.min.x);
			controlsPlantsportationCancelHeight [i] = Mathf.Abs (controlsPlantsportationCancel [i].GetComponent<Renderer> ().bounds.max.y - controlsPlantsportationCancel [i].GetComponent<Renderer> ().bounds.min.y);
			BoxCollider controlsPlantsportationCancelKeyBoxCollider = controlsPlantsportationCancel [i].AddComponent<BoxCollider> ();
			controlsPlantsportationCancelKeyBoxCollider.isTrigger = true;
			// Plantsportation Cancel also uses the fixed (30, 10, 0) box.
			controlsPlantsportationCancelKeyBoxCollider.size = new Vector3 (30f,10f,0f);
			
			// Plantsportation Cancel's collider ID for column i.
			controlsPlantsportationCancelInstanceID [i] = controlsPlantsportationCancelKeyBoxCollider.GetInstanceID ();
			controlsPlantsportationCancel [i].layer = 5;
			
			controlsPlantsportationCancel [i].GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
			controlsPlantsportationCancel [i].GetComponent<Renderer> ().receiveShadows = false;
			controlsPlantsportationCancel [i].GetComponent<Renderer> ().useLightProbes = false;
			controlsPlantsportationCancel [i].GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			controlsPlantsportationCancelMaterial [i] = controlsPlantsportationCancel [i].GetComponent<Renderer> ().material;
			tempColor = controlsPlantsportationCancelMaterial [i].color;
			tempColor.a = 0f;
			controlsPlantsportationCancelMaterial [i].color = tempColor;
			
			controlsPlantsportationCancel [i].SetActive (false);
		
			// Controls Plantsportation Undo Key
		
			controlsPlantsportationUndo [i] = new GameObject ("ControlPlantsportationUndo" + (i + 1));
			controlsPlantsportationUndoTextMesh [i] = controlsPlantsportationUndo [i].AddComponent<TextMesh> ();
			
			controlsPlantsportationUndoTextMesh [i].font = LocalizationManager.Instance.GetSelectedLanguageFont ();
			controlsPlantsportationUndoTextMesh [i].anchor = TextAnchor.UpperCenter;
			controlsPlantsportationUndoTextMesh [i].alignment = TextAlignment.Center;
			
			// The text comes from plantsportationUndoKeyCode[i].
			controlsPlantsportationUndoTextMesh [i].text = ControlsManager.Instance.GetKeyCodeString (ControlsState.Instance.plantsportationUndoKeyCode [i]);
			controlsPlantsportationUndoTextMesh [i].color = Color.white;
			
			controlsPlantsportationUndoTextMesh [i].GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
			
			controlsPlantsportationUndoTransform [i] = controlsPlantsportationUndo [i].transform;
			controlsPlantsportationUndoTransform [i].parent = optionsPopupRoot.transform;
			
			// The three columns on the 0.19 line, the bottom action row.
			if (i == 0) {
				controlsPlantsportationUndoTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.5f, 0.19f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 1) {
				controlsPlantsportationUndoTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.7f, 0.19f), cameraInterface.GetComponent<Camera> ());
			} else if (i == 2) {
				controlsPlantsportationUndoTransform [i].localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.875f, 0.19f), cameraInterface.GetComponent<Camera> ());
			}
			
			controlsPlantsportationUndoTransform [i].localRotation = Quaternion.identity;
			
			controlsPlantsportationUndoTransform [i].localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.00325f, 0.00325f, 1f);
			controlsPlantsportationUndoWidth [i] = Mathf.Abs (controlsPlantsportationUndo [i].GetComponent<Renderer> ().bounds.max.x - controlsPlantsportationUndo [i].GetComponent<Renderer> ().bounds.min.x);
			controlsPlantsportationUndoHeight [i] = Mathf.Abs (controlsPlantsportationUndo [i].GetComponent<Renderer> ().bounds.max.y - controlsPlantsportationUndo [i].GetComponent<Renderer> ().bounds.min.y);
			BoxCollider controlsPlantsportationUndoKeyBoxCollider = controlsPlantsportationUndo [i].AddComponent<BoxCollider> ();
			controlsPlantsportationUndoKeyBoxCollider.isTrigger = true;
			// Plantsportation Undo also uses the fixed (30, 10, 0) box.
			controlsPlantsportationUndoKeyBoxCollider.size = new Vector3 (30f,10f,0f);
			
			// Plantsportation Undo's collider ID for column i.
			controlsPlantsportationUndoInstanceID [i] = controlsPlantsportationUndoKeyBoxCollider.GetInstanceID ();
			controlsPlantsportationUndo [i].layer = 5;
			
			controlsPlantsportationUndo [i].GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
			controlsPlantsportationUndo [i].GetComponent<Renderer> ().receiveShadows = false;
			controlsPlantsportationUndo [i].GetComponent<Renderer> ().useLightProbes = false;
			controlsPlantsportationUndo [i].GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
			controlsPlantsportationUndoMaterial [i] = controlsPlantsportationUndo [i].GetComponent<Renderer> ().material;
			tempColor = controlsPlantsportationUndoMaterial [i].color;
			tempColor.a = 0f;
			controlsPlantsportationUndoMaterial [i].color = tempColor;
			
			// The last slot of pass i is hidden; the next pass builds column i + 1 for all seven
			// actions.
			controlsPlantsportationUndo [i].SetActive (false);
		}
		
		// The controls button scale is the x scale of the first Move Up slot. Every slot uses the
		// same 0.00325 call, so this one value stands for all 21.
		controlsButtonScale = controlsMoveUpTransform [0].localScale.x * 1.0f;
		// The pressed scale is 85% of normal: a normal x scale of 0.01 becomes 0.0085.
		controlsButtonPressedScale = controlsButtonScale * 0.85f;
		
		// Controls Default
		
		controlsDefault = new GameObject ("ControlsDefault");
		// The Default button on the controls page, separate from the graphics page's Default.
		controlsDefaultTextMesh = controlsDefault.AddComponent<TextMesh> ();
		
		controlsDefaultTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		controlsDefaultTextMesh.anchor = TextAnchor.UpperCenter;
		controlsDefaultTextMesh.alignment = TextAlignment.Center;
		
		// This reuses the 'OptionsDefault' key, so both Default buttons show the same text.
		controlsDefaultTextMesh.text = LocalizationManager.Instance.GetText ("OptionsDefault");
		controlsDefaultTextMesh.color = Color.white;
		
		controlsDefaultTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		controlsDefaultTransform = controlsDefault.transform;
		controlsDefaultTransform.parent = optionsPopupRoot.transform;
		// Same position as the graphics Default at (0.6, 0.1), so the two Default buttons overlap
		// exactly on screen.
		controlsDefaultTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.6f, 0.1f), cameraInterface.GetComponent<Camera> ());
		controlsDefaultTransform.localRotation = Quaternion.identity;
		
		controlsDefaultTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		controlsDefaultWidth = Mathf.Abs (controlsDefault.GetComponent<Renderer> ().bounds.max.x - controlsDefault.GetComponent<Renderer> ().bounds.min.x);
		controlsDefaultHeight = Mathf.Abs (controlsDefault.GetComponent<Renderer> ().bounds.max.y - controlsDefault.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider controlsDefaultBoxCollider = controlsDefault.AddComponent<BoxCollider> ();
		controlsDefaultBoxCollider.isTrigger = true;
		controlsDefaultBoxCollider.size = controlsDefaultBoxCollider.size * 1.25f;
		// The controls Default collider ID, kept separate from the graphics Default ID at the same
		// position.
		controlsDefaultInstanceID = controlsDefaultBoxCollider.GetInstanceID ();
		controlsDefault.layer = 5;
		
		controlsDefault.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		controlsDefault.GetComponent<Renderer> ().receiveShadows = false;
		controlsDefault.GetComponent<Renderer> ().useLightProbes = false;
		controlsDefault.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		controlsDefaultMaterial = controlsDefault.GetComponent<Renderer> ().material;
		tempColor = controlsDefaultMaterial.color;
		tempColor.a = 0f;
		controlsDefaultMaterial.color = tempColor;
		
		controlsDefault.SetActive (false);
		
		// Controls Apply
		
		controlsApply = new GameObject ("ControlsApply");
		// The Apply button on the controls page.
		controlsApplyTextMesh = controlsApply.AddComponent<TextMesh> ();
		
		controlsApplyTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		controlsApplyTextMesh.anchor = TextAnchor.UpperCenter;
		controlsApplyTextMesh.alignment = TextAlignment.Center;
		
		controlsApplyTextMesh.text = LocalizationManager.Instance.GetText ("OptionsApply");
		controlsApplyTextMesh.color = Color.white;
		
		controlsApplyTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		controlsApplyTransform = controlsApply.transform;
		controlsApplyTransform.parent = optionsPopupRoot.transform;
		// Same position as the graphics Apply at (0.8, 0.1).
		controlsApplyTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.8f, 0.1f), cameraInterface.GetComponent<Camera> ());
		controlsApplyTransform.localRotation = Quaternion.identity;
		
		controlsApplyTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		controlsApplyWidth = Mathf.Abs (controlsApply.GetComponent<Renderer> ().bounds.max.x - controlsApply.GetComponent<Renderer> ().bounds.min.x);
		controlsApplyHeight = Mathf.Abs (controlsApply.GetComponent<Renderer> ().bounds.max.y - controlsApply.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider controlsApplyBoxCollider = controlsApply.AddComponent<BoxCollider> ();
		controlsApplyBoxCollider.isTrigger = true;
		controlsApplyBoxCollider.size = controlsApplyBoxCollider.size * 1.25f;
		// The controls Apply collider ID, distinct from the graphics Apply ID.
		controlsApplyInstanceID = controlsApplyBoxCollider.GetInstanceID ();
		controlsApply.layer = 5;
		
		controlsApply.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		controlsApply.GetComponent<Renderer> ().receiveShadows = false;
		controlsApply.GetComponent<Renderer> ().useLightProbes = false;
		controlsApply.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		controlsApplyMaterial = controlsApply.GetComponent<Renderer> ().material;
		tempColor = controlsApplyMaterial.color;
		tempColor.a = 0f;
		controlsApplyMaterial.color = tempColor;
		
		controlsApply.SetActive (false);
		
		// Language Title
		
		languageTitle = new GameObject ("LanguageTitle");
		// The language page heading.
		TextMesh languageTitleTextMesh = languageTitle.AddComponent<TextMesh> ();
		
		languageTitleTextMesh.font = LocalizationManager.Instance.GetSelectedLanguageFont ();
		languageTitleTextMesh.anchor = TextAnchor.UpperCenter;
		languageTitleTextMesh.alignment = TextAlignment.Center;
		
		// The 'OptionsLanguage' key supplies the heading.
		languageTitleTextMesh.text = LocalizationManager.Instance.GetText ("OptionsLanguage");
		languageTitleTextMesh.color = Color.white;
		
		languageTitleTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetSelectedLanguageFont ().material;
		
		Transform languageTitleTransform = languageTitle.transform;
		languageTitleTransform.parent = optionsPopupRoot.transform;
		// The language title sits at 0.8, between the 0.75 of the music title and the 0.9 of the
		// graphics title.
		languageTitleTransform.localPosition = MultiresolutionUtility.CalculatePosition (1f, new Vector2 (0.5f, 0.8f), cameraInterface.GetComponent<Camera> ());
		languageTitleTransform.localRotation = Quaternion.identity;
		
		languageTitleTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.004f, 0.004f, 1f);			
		languageTitle.layer = 5;
		
		languageTitle.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageTitle.GetComponent<Renderer> ().receiveShadows = false;
		languageTitle.GetComponent<Renderer> ().useLightProbes = false;
		languageTitle.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageTitleMaterial = languageTitle.GetComponent<Renderer> ().material;
		tempColor = languageTitleMaterial.color;
		tempColor.a = 0f;
		languageTitleMaterial.color = tempColor;
		
		languageTitle.SetActive (false);
		
		// Language English
		
		languageEnglish = new GameObject ("LanguageEnglish");
		// English is the first of twelve language entries.
		languageEnglishTextMesh = languageEnglish.AddComponent<TextMesh> ();
		
		// Language names use a fixed font per script rather than the selected language's font:
		// Latin for the Latin-script names, Cyrillic for Russian, and Logographic for Japanese,
		// Korean and both Chinese entries. Each name can then be drawn in its own script whichever
		// language is active.
		languageEnglishTextMesh.font = LocalizationManager.Instance.GetLatinFont ();
		languageEnglishTextMesh.anchor = TextAnchor.UpperCenter;
		languageEnglishTextMesh.alignment = TextAlignment.Center;
		
		// Names are literal strings in each language's own spelling, not localization keys, so
		// they read the same in every interface language.
		languageEnglishTextMesh.text = "English";
		languageEnglishTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		// The renderer material must come from the same Latin font assigned above, or the glyph
		// texture would not match.
		languageEnglishTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLatinFont ().material;
		
		languageEnglishTransform = languageEnglish.transform;
		languageEnglishTransform.parent = optionsPopupRoot.transform;
		// The twelve names form a grid of four columns at 0.2, 0.4, 0.6 and 0.8 and three lines at
		// 0.6, 0.4 and 0.2. English occupies the top-left cell.
		languageEnglishTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.2f, 0.6f), cameraInterface.GetComponent<Camera> ());
		languageEnglishTransform.localRotation = Quaternion.identity;
		
		languageEnglishTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageEnglishWidth = Mathf.Abs (languageEnglish.GetComponent<Renderer> ().bounds.max.x - languageEnglish.GetComponent<Renderer> ().bounds.min.x);
		languageEnglishHeight = Mathf.Abs (languageEnglish.GetComponent<Renderer> ().bounds.max.y - languageEnglish.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageEnglishBoxCollider = languageEnglish.AddComponent<BoxCollider> ();
		languageEnglishBoxCollider.isTrigger = true;
		languageEnglishBoxCollider.size = languageEnglishBoxCollider.size * 1.25f;
		// English's collider ID is stored like that of every other selectable entry.
		languageEnglishInstanceID = languageEnglishBoxCollider.GetInstanceID ();
		languageEnglish.layer = 5;
		
		languageEnglish.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageEnglish.GetComponent<Renderer> ().receiveShadows = false;
		languageEnglish.GetComponent<Renderer> ().useLightProbes = false;
		languageEnglish.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageEnglishMaterial = languageEnglish.GetComponent<Renderer> ().material;
		tempColor = languageEnglishMaterial.color;
		tempColor.a = 0f;
		languageEnglishMaterial.color = tempColor;
		
		languageEnglish.SetActive (false);
		
		// Language German
		
		languageGerman = new GameObject ("LanguageGerman");
		// German, second in the top line.
		languageGermanTextMesh = languageGerman.AddComponent<TextMesh> ();
		
		// German uses the Latin font, the same as English.
		languageGermanTextMesh.font = LocalizationManager.Instance.GetLatinFont ();
		languageGermanTextMesh.anchor = TextAnchor.UpperCenter;
		languageGermanTextMesh.alignment = TextAlignment.Center;
		
		languageGermanTextMesh.text = "Deutsch";
		languageGermanTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		languageGermanTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLatinFont ().material;
		
		languageGermanTransform = languageGerman.transform;
		languageGermanTransform.parent = optionsPopupRoot.transform;
		// German sits at 0.4 on the 0.6 line.
		languageGermanTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.4f, 0.6f), cameraInterface.GetComponent<Camera> ());
		languageGermanTransform.localRotation = Quaternion.identity;
		
		languageGermanTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageGermanWidth = Mathf.Abs (languageGerman.GetComponent<Renderer> ().bounds.max.x - languageGerman.GetComponent<Renderer> ().bounds.min.x);
		languageGermanHeight = Mathf.Abs (languageGerman.GetComponent<Renderer> ().bounds.max.y - languageGerman.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageGermanBoxCollider = languageGerman.AddComponent<BoxCollider> ();
		languageGermanBoxCollider.isTrigger = true;
		languageGermanBoxCollider.size = languageGermanBoxCollider.size * 1.25f;
		// German's collider ID.
		languageGermanInstanceID = languageGermanBoxCollider.GetInstanceID ();
		languageGerman.layer = 5;
		
		languageGerman.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageGerman.GetComponent<Renderer> ().receiveShadows = false;
		languageGerman.GetComponent<Renderer> ().useLightProbes = false;
		languageGerman.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageGermanMaterial = languageGerman.GetComponent<Renderer> ().material;
		tempColor = languageGermanMaterial.color;
		tempColor.a = 0f;
		languageGermanMaterial.color = tempColor;
		
		languageGerman.SetActive (false);
		
		// Language Dutch
		
		languageDutch = new GameObject ("LanguageDutch");
		// Dutch, third in the top line.
		languageDutchTextMesh = languageDutch.AddComponent<TextMesh> ();
		
		languageDutchTextMesh.font = LocalizationManager.Instance.GetLatinFont ();
		languageDutchTextMesh.anchor = TextAnchor.UpperCenter;
		languageDutchTextMesh.alignment = TextAlignment.Center;
		
		languageDutchTextMesh.text = "Nederlands";
		languageDutchTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		languageDutchTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLatinFont ().material;
		
		languageDutchTransform = languageDutch.transform;
		languageDutchTransform.parent = optionsPopupRoot.transform;
		// Dutch sits at 0.6 on the 0.6 line.
		languageDutchTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.6f, 0.6f), cameraInterface.GetComponent<Camera> ());
		languageDutchTransform.localRotation = Quaternion.identity;
		
		languageDutchTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageDutchWidth = Mathf.Abs (languageDutch.GetComponent<Renderer> ().bounds.max.x - languageDutch.GetComponent<Renderer> ().bounds.min.x);
		languageDutchHeight = Mathf.Abs (languageDutch.GetComponent<Renderer> ().bounds.max.y - languageDutch.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageDutchBoxCollider = languageDutch.AddComponent<BoxCollider> ();
		languageDutchBoxCollider.isTrigger = true;
		languageDutchBoxCollider.size = languageDutchBoxCollider.size * 1.25f;
		// Dutch's collider ID.
		languageDutchInstanceID = languageDutchBoxCollider.GetInstanceID ();
		languageDutch.layer = 5;
		
		languageDutch.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageDutch.GetComponent<Renderer> ().receiveShadows = false;
		languageDutch.GetComponent<Renderer> ().useLightProbes = false;
		languageDutch.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageDutchMaterial = languageDutch.GetComponent<Renderer> ().material;
		tempColor = languageDutchMaterial.color;
		tempColor.a = 0f;
		languageDutchMaterial.color = tempColor;
		
		languageDutch.SetActive (false);
		
		// Language French
		
		languageFrench = new GameObject ("LanguageFrench");
		// French, last in the top line.
		languageFrenchTextMesh = languageFrench.AddComponent<TextMesh> ();
		
		languageFrenchTextMesh.font = LocalizationManager.Instance.GetLatinFont ();
		languageFrenchTextMesh.anchor = TextAnchor.UpperCenter;
		languageFrenchTextMesh.alignment = TextAlignment.Center;
		
		// The name includes a non-ASCII letter, so the Latin font needs that glyph for it to
		// render.
		languageFrenchTextMesh.text = "Français";
		languageFrenchTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		languageFrenchTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLatinFont ().material;
		
		languageFrenchTransform = languageFrench.transform;
		languageFrenchTransform.parent = optionsPopupRoot.transform;
		// French sits at 0.8 on the 0.6 line, the top-right cell.
		languageFrenchTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.8f, 0.6f), cameraInterface.GetComponent<Camera> ());
		languageFrenchTransform.localRotation = Quaternion.identity;
		
		languageFrenchTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageFrenchWidth = Mathf.Abs (languageFrench.GetComponent<Renderer> ().bounds.max.x - languageFrench.GetComponent<Renderer> ().bounds.min.x);
		languageFrenchHeight = Mathf.Abs (languageFrench.GetComponent<Renderer> ().bounds.max.y - languageFrench.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageFrenchBoxCollider = languageFrench.AddComponent<BoxCollider> ();
		languageFrenchBoxCollider.isTrigger = true;
		languageFrenchBoxCollider.size = languageFrenchBoxCollider.size * 1.25f;
		// French's collider ID.
		languageFrenchInstanceID = languageFrenchBoxCollider.GetInstanceID ();
		languageFrench.layer = 5;
		
		languageFrench.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageFrench.GetComponent<Renderer> ().receiveShadows = false;
		languageFrench.GetComponent<Renderer> ().useLightProbes = false;
		languageFrench.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageFrenchMaterial = languageFrench.GetComponent<Renderer> ().material;
		tempColor = languageFrenchMaterial.color;
		tempColor.a = 0f;
		languageFrenchMaterial.color = tempColor;
		
		languageFrench.SetActive (false);
		
		// Language Italian
		
		languageItalian = new GameObject ("LanguageItalian");
		// Italian begins the second line.
		languageItalianTextMesh = languageItalian.AddComponent<TextMesh> ();
		
		languageItalianTextMesh.font = LocalizationManager.Instance.GetLatinFont ();
		languageItalianTextMesh.anchor = TextAnchor.UpperCenter;
		languageItalianTextMesh.alignment = TextAlignment.Center;
		
		languageItalianTextMesh.text = "Italiano";
		languageItalianTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		languageItalianTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLatinFont ().material;
		
		languageItalianTransform = languageItalian.transform;
		languageItalianTransform.parent = optionsPopupRoot.transform;
		// Italian sits at 0.2 on the 0.4 line.
		languageItalianTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.2f, 0.4f), cameraInterface.GetComponent<Camera> ());
		languageItalianTransform.localRotation = Quaternion.identity;
		
		languageItalianTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageItalianWidth = Mathf.Abs (languageItalian.GetComponent<Renderer> ().bounds.max.x - languageItalian.GetComponent<Renderer> ().bounds.min.x);
		languageItalianHeight = Mathf.Abs (languageItalian.GetComponent<Renderer> ().bounds.max.y - languageItalian.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageItalianBoxCollider = languageItalian.AddComponent<BoxCollider> ();
		languageItalianBoxCollider.isTrigger = true;
		languageItalianBoxCollider.size = languageItalianBoxCollider.size * 1.25f;
		// Italian's collider ID.
		languageItalianInstanceID = languageItalianBoxCollider.GetInstanceID ();
		languageItalian.layer = 5;
		
		languageItalian.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageItalian.GetComponent<Renderer> ().receiveShadows = false;
		languageItalian.GetComponent<Renderer> ().useLightProbes = false;
		languageItalian.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageItalianMaterial = languageItalian.GetComponent<Renderer> ().material;
		tempColor = languageItalianMaterial.color;
		tempColor.a = 0f;
		languageItalianMaterial.color = tempColor;
		
		languageItalian.SetActive (false);
		
		// Language Spanish
		
		languageSpanish = new GameObject ("LanguageSpanish");
		// Spanish, second in the middle line.
		languageSpanishTextMesh = languageSpanish.AddComponent<TextMesh> ();
		
		languageSpanishTextMesh.font = LocalizationManager.Instance.GetLatinFont ();
		languageSpanishTextMesh.anchor = TextAnchor.UpperCenter;
		languageSpanishTextMesh.alignment = TextAlignment.Center;
		
		languageSpanishTextMesh.text = "Español";
		languageSpanishTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		languageSpanishTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLatinFont ().material;
		
		languageSpanishTransform = languageSpanish.transform;
		languageSpanishTransform.parent = optionsPopupRoot.transform;
		// Spanish sits at 0.4 on the 0.4 line.
		languageSpanishTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.4f, 0.4f), cameraInterface.GetComponent<Camera> ());
		languageSpanishTransform.localRotation = Quaternion.identity;
		
		languageSpanishTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageSpanishWidth = Mathf.Abs (languageSpanish.GetComponent<Renderer> ().bounds.max.x - languageSpanish.GetComponent<Renderer> ().bounds.min.x);
		languageSpanishHeight = Mathf.Abs (languageSpanish.GetComponent<Renderer> ().bounds.max.y - languageSpanish.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageSpanishBoxCollider = languageSpanish.AddComponent<BoxCollider> ();
		languageSpanishBoxCollider.isTrigger = true;
		languageSpanishBoxCollider.size = languageSpanishBoxCollider.size * 1.25f;
		// Spanish's collider ID.
		languageSpanishInstanceID = languageSpanishBoxCollider.GetInstanceID ();
		languageSpanish.layer = 5;
		
		languageSpanish.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageSpanish.GetComponent<Renderer> ().receiveShadows = false;
		languageSpanish.GetComponent<Renderer> ().useLightProbes = false;
		languageSpanish.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageSpanishMaterial = languageSpanish.GetComponent<Renderer> ().material;
		tempColor = languageSpanishMaterial.color;
		tempColor.a = 0f;
		languageSpanishMaterial.color = tempColor;
		
		languageSpanish.SetActive (false);
		
		// Language Brazilian Portuguese
		
		languageBrazilianPortuguese = new GameObject ("LanguageBrazilianPortuguese");
		// Brazilian Portuguese, third in the middle line.
		languageBrazilianPortugueseTextMesh = languageBrazilianPortuguese.AddComponent<TextMesh> ();
		
		languageBrazilianPortugueseTextMesh.font = LocalizationManager.Instance.GetLatinFont ();
		languageBrazilianPortugueseTextMesh.anchor = TextAnchor.UpperCenter;
		languageBrazilianPortugueseTextMesh.alignment = TextAlignment.Center;
		
		// The name carries a region tag in parentheses, making it one of the longer labels and
		// widening its measured width and collider.
		languageBrazilianPortugueseTextMesh.text = "Português (BR)";
		languageBrazilianPortugueseTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		languageBrazilianPortugueseTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLatinFont ().material;
		
		languageBrazilianPortugueseTransform = languageBrazilianPortuguese.transform;
		languageBrazilianPortugueseTransform.parent = optionsPopupRoot.transform;
		// Brazilian Portuguese sits at 0.6 on the 0.4 line.
		languageBrazilianPortugueseTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.6f, 0.4f), cameraInterface.GetComponent<Camera> ());
		languageBrazilianPortugueseTransform.localRotation = Quaternion.identity;
		
		languageBrazilianPortugueseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageBrazilianPortugueseWidth = Mathf.Abs (languageBrazilianPortuguese.GetComponent<Renderer> ().bounds.max.x - languageBrazilianPortuguese.GetComponent<Renderer> ().bounds.min.x);
		languageBrazilianPortugueseHeight = Mathf.Abs (languageBrazilianPortuguese.GetComponent<Renderer> ().bounds.max.y - languageBrazilianPortuguese.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageBrazilianPortugueseBoxCollider = languageBrazilianPortuguese.AddComponent<BoxCollider> ();
		languageBrazilianPortugueseBoxCollider.isTrigger = true;
		languageBrazilianPortugueseBoxCollider.size = languageBrazilianPortugueseBoxCollider.size * 1.25f;
		// Brazilian Portuguese's collider ID.
		languageBrazilianPortugueseInstanceID = languageBrazilianPortugueseBoxCollider.GetInstanceID ();
		languageBrazilianPortuguese.layer = 5;
		
		languageBrazilianPortuguese.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageBrazilianPortuguese.GetComponent<Renderer> ().receiveShadows = false;
		languageBrazilianPortuguese.GetComponent<Renderer> ().useLightProbes = false;
		languageBrazilianPortuguese.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageBrazilianPortugueseMaterial = languageBrazilianPortuguese.GetComponent<Renderer> ().material;
		tempColor = languageBrazilianPortugueseMaterial.color;
		tempColor.a = 0f;
		languageBrazilianPortugueseMaterial.color = tempColor;
		
		languageBrazilianPortuguese.SetActive (false);
		
		// Language Russian
		
		languageRussian = new GameObject ("LanguageRussian");
		// Russian, the only entry drawn with the Cyrillic font.
		languageRussianTextMesh = languageRussian.AddComponent<TextMesh> ();
		
		// The Cyrillic font is requested here because the name is written in that script.
		languageRussianTextMesh.font = LocalizationManager.Instance.GetCyrillicFont ();
		languageRussianTextMesh.anchor = TextAnchor.UpperCenter;
		languageRussianTextMesh.alignment = TextAlignment.Center;
		
		languageRussianTextMesh.text = "Pусский";
		languageRussianTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		// The renderer material must come from the same Cyrillic font, or the glyphs would not
		// match the texture.
		languageRussianTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetCyrillicFont ().material;
		
		languageRussianTransform = languageRussian.transform;
		languageRussianTransform.parent = optionsPopupRoot.transform;
		// Russian sits at 0.8 on the 0.4 line, the right end of the middle line.
		languageRussianTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.8f, 0.4f), cameraInterface.GetComponent<Camera> ());
		languageRussianTransform.localRotation = Quaternion.identity;
		
		languageRussianTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageRussianWidth = Mathf.Abs (languageRussian.GetComponent<Renderer> ().bounds.max.x - languageRussian.GetComponent<Renderer> ().bounds.min.x);
		languageRussianHeight = Mathf.Abs (languageRussian.GetComponent<Renderer> ().bounds.max.y - languageRussian.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageRussianBoxCollider = languageRussian.AddComponent<BoxCollider> ();
		languageRussianBoxCollider.isTrigger = true;
		languageRussianBoxCollider.size = languageRussianBoxCollider.size * 1.25f;
		// Russian's collider ID.
		languageRussianInstanceID = languageRussianBoxCollider.GetInstanceID ();
		languageRussian.layer = 5;
		
		languageRussian.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageRussian.GetComponent<Renderer> ().receiveShadows = false;
		languageRussian.GetComponent<Renderer> ().useLightProbes = false;
		languageRussian.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageRussianMaterial = languageRussian.GetComponent<Renderer> ().material;
		tempColor = languageRussianMaterial.color;
		tempColor.a = 0f;
		languageRussianMaterial.color = tempColor;
		
		languageRussian.SetActive (false);
		
		// Language Japanese
		
		languageJapanese = new GameObject ("LanguageJapanese");
		// Japanese begins the bottom line and is the first of four entries using the Logographic
		// font.
		languageJapaneseTextMesh = languageJapanese.AddComponent<TextMesh> ();
		
		// The Logographic font is requested for the CJK scripts of the last four names.
		languageJapaneseTextMesh.font = LocalizationManager.Instance.GetLogographicFont ();
		languageJapaneseTextMesh.anchor = TextAnchor.UpperCenter;
		languageJapaneseTextMesh.alignment = TextAlignment.Center;
		
		languageJapaneseTextMesh.text = "日本語";
		languageJapaneseTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		// The renderer material must come from the same Logographic font as the TextMesh.
		languageJapaneseTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLogographicFont ().material;
		
		languageJapaneseTransform = languageJapanese.transform;
		languageJapaneseTransform.parent = optionsPopupRoot.transform;
		// Japanese sits at 0.2 on the 0.2 line.
		languageJapaneseTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.2f, 0.2f), cameraInterface.GetComponent<Camera> ());
		languageJapaneseTransform.localRotation = Quaternion.identity;
		
		languageJapaneseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageJapaneseWidth = Mathf.Abs (languageJapanese.GetComponent<Renderer> ().bounds.max.x - languageJapanese.GetComponent<Renderer> ().bounds.min.x);
		languageJapaneseHeight = Mathf.Abs (languageJapanese.GetComponent<Renderer> ().bounds.max.y - languageJapanese.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageJapaneseBoxCollider = languageJapanese.AddComponent<BoxCollider> ();
		languageJapaneseBoxCollider.isTrigger = true;
		languageJapaneseBoxCollider.size = languageJapaneseBoxCollider.size * 1.25f;
		// Japanese's collider ID.
		languageJapaneseInstanceID = languageJapaneseBoxCollider.GetInstanceID ();
		languageJapanese.layer = 5;
		
		languageJapanese.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageJapanese.GetComponent<Renderer> ().receiveShadows = false;
		languageJapanese.GetComponent<Renderer> ().useLightProbes = false;
		languageJapanese.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageJapaneseMaterial = languageJapanese.GetComponent<Renderer> ().material;
		tempColor = languageJapaneseMaterial.color;
		tempColor.a = 0f;
		languageJapaneseMaterial.color = tempColor;
		
		languageJapanese.SetActive (false);
		
		// Language Korean
		
		languageKorean = new GameObject ("LanguageKorean");
		// Korean, second in the bottom line, also using the Logographic font.
		languageKoreanTextMesh = languageKorean.AddComponent<TextMesh> ();
		
		languageKoreanTextMesh.font = LocalizationManager.Instance.GetLogographicFont ();
		languageKoreanTextMesh.anchor = TextAnchor.UpperCenter;
		languageKoreanTextMesh.alignment = TextAlignment.Center;
		
		languageKoreanTextMesh.text = "한국어";
		languageKoreanTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		languageKoreanTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLogographicFont ().material;
		
		languageKoreanTransform = languageKorean.transform;
		languageKoreanTransform.parent = optionsPopupRoot.transform;
		// Korean sits at 0.4 on the 0.2 line.
		languageKoreanTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.4f, 0.2f), cameraInterface.GetComponent<Camera> ());
		languageKoreanTransform.localRotation = Quaternion.identity;
		
		languageKoreanTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageKoreanWidth = Mathf.Abs (languageKorean.GetComponent<Renderer> ().bounds.max.x - languageKorean.GetComponent<Renderer> ().bounds.min.x);
		languageKoreanHeight = Mathf.Abs (languageKorean.GetComponent<Renderer> ().bounds.max.y - languageKorean.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageKoreanBoxCollider = languageKorean.AddComponent<BoxCollider> ();
		languageKoreanBoxCollider.isTrigger = true;
		languageKoreanBoxCollider.size = languageKoreanBoxCollider.size * 1.25f;
		// Korean's collider ID.
		languageKoreanInstanceID = languageKoreanBoxCollider.GetInstanceID ();
		languageKorean.layer = 5;
		
		languageKorean.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageKorean.GetComponent<Renderer> ().receiveShadows = false;
		languageKorean.GetComponent<Renderer> ().useLightProbes = false;
		languageKorean.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageKoreanMaterial = languageKorean.GetComponent<Renderer> ().material;
		tempColor = languageKoreanMaterial.color;
		tempColor.a = 0f;
		languageKoreanMaterial.color = tempColor;
		
		languageKorean.SetActive (false);
		
		// Language Simplified Chinese
		
		languageSimplifiedChinese = new GameObject ("LanguageSimplifiedChinese");
		// Simplified Chinese, third in the bottom line.
		languageSimplifiedChineseTextMesh = languageSimplifiedChinese.AddComponent<TextMesh> ();
		
		languageSimplifiedChineseTextMesh.font = LocalizationManager.Instance.GetLogographicFont ();
		languageSimplifiedChineseTextMesh.anchor = TextAnchor.UpperCenter;
		languageSimplifiedChineseTextMesh.alignment = TextAlignment.Center;
		
		// The parenthesised part separates this name from the Traditional Chinese entry, which
		// otherwise begins with the same characters.
		languageSimplifiedChineseTextMesh.text = "中文 (简体)";
		languageSimplifiedChineseTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		languageSimplifiedChineseTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLogographicFont ().material;
		
		languageSimplifiedChineseTransform = languageSimplifiedChinese.transform;
		languageSimplifiedChineseTransform.parent = optionsPopupRoot.transform;
		// Simplified Chinese sits at 0.6 on the 0.2 line.
		languageSimplifiedChineseTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.6f, 0.2f), cameraInterface.GetComponent<Camera> ());
		languageSimplifiedChineseTransform.localRotation = Quaternion.identity;
		
		languageSimplifiedChineseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageSimplifiedChineseWidth = Mathf.Abs (languageSimplifiedChinese.GetComponent<Renderer> ().bounds.max.x - languageSimplifiedChinese.GetComponent<Renderer> ().bounds.min.x);
		languageSimplifiedChineseHeight = Mathf.Abs (languageSimplifiedChinese.GetComponent<Renderer> ().bounds.max.y - languageSimplifiedChinese.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageSimplifiedChineseBoxCollider = languageSimplifiedChinese.AddComponent<BoxCollider> ();
		languageSimplifiedChineseBoxCollider.isTrigger = true;
		languageSimplifiedChineseBoxCollider.size = languageSimplifiedChineseBoxCollider.size * 1.25f;
		// Simplified Chinese's collider ID.
		languageSimplifiedChineseInstanceID = languageSimplifiedChineseBoxCollider.GetInstanceID ();
		languageSimplifiedChinese.layer = 5;
		
		languageSimplifiedChinese.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageSimplifiedChinese.GetComponent<Renderer> ().receiveShadows = false;
		languageSimplifiedChinese.GetComponent<Renderer> ().useLightProbes = false;
		languageSimplifiedChinese.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageSimplifiedChineseMaterial = languageSimplifiedChinese.GetComponent<Renderer> ().material;
		tempColor = languageSimplifiedChineseMaterial.color;
		tempColor.a = 0f;
		languageSimplifiedChineseMaterial.color = tempColor;
		
		languageSimplifiedChinese.SetActive (false);
		
		// Language Traditional Chinese
		
		languageTraditionalChinese = new GameObject ("LanguageTraditionalChinese");
		// Traditional Chinese, the last language entry.
		languageTraditionalChineseTextMesh = languageTraditionalChinese.AddComponent<TextMesh> ();
		
		languageTraditionalChineseTextMesh.font = LocalizationManager.Instance.GetLogographicFont ();
		languageTraditionalChineseTextMesh.anchor = TextAnchor.UpperCenter;
		languageTraditionalChineseTextMesh.alignment = TextAlignment.Center;
		
		languageTraditionalChineseTextMesh.text = "中文 (繁體)";
		languageTraditionalChineseTextMesh.color = new Color (0.5f, 0.5f, 0.5f);
		
		languageTraditionalChineseTextMesh.GetComponent<Renderer> ().material = LocalizationManager.Instance.GetLogographicFont ().material;
		
		languageTraditionalChineseTransform = languageTraditionalChinese.transform;
		languageTraditionalChineseTransform.parent = optionsPopupRoot.transform;
		// Traditional Chinese sits at 0.8 on the 0.2 line, the bottom-right cell of the grid.
		languageTraditionalChineseTransform.localPosition = MultiresolutionUtility.CalculatePosition (9f, new Vector2 (0.8f, 0.2f), cameraInterface.GetComponent<Camera> ());
		languageTraditionalChineseTransform.localRotation = Quaternion.identity;
		
		languageTraditionalChineseTransform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference (MultiresolutionUtility.ScreenReference.WIDTH, 0.0035f, 0.0035f, 1f);
		languageTraditionalChineseWidth = Mathf.Abs (languageTraditionalChinese.GetComponent<Renderer> ().bounds.max.x - languageTraditionalChinese.GetComponent<Renderer> ().bounds.min.x);
		languageTraditionalChineseHeight = Mathf.Abs (languageTraditionalChinese.GetComponent<Renderer> ().bounds.max.y - languageTraditionalChinese.GetComponent<Renderer> ().bounds.min.y);
		BoxCollider languageTraditionalChineseBoxCollider = languageTraditionalChinese.AddComponent<BoxCollider> ();
		languageTraditionalChineseBoxCollider.isTrigger = true;
		languageTraditionalChineseBoxCollider.size = languageTraditionalChineseBoxCollider.size * 1.25f;
		// Traditional Chinese's collider ID, the last ID stored by this method.
		languageTraditionalChineseInstanceID = languageTraditionalChineseBoxCollider.GetInstanceID ();
		languageTraditionalChinese.layer = 5;
		
		languageTraditionalChinese.GetComponent<Renderer> ().shadowCastingMode = Rendering.ShadowCastingMode.Off;
		languageTraditionalChinese.GetComponent<Renderer> ().receiveShadows = false;
		languageTraditionalChinese.GetComponent<Renderer> ().useLightProbes = false;
		languageTraditionalChinese.GetComponent<Renderer> ().reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
		languageTraditionalChineseMaterial = languageTraditionalChinese.GetComponent<Renderer> ().material;
		tempColor = languageTraditionalChineseMaterial.color;
		tempColor.a = 0f;
		languageTraditionalChineseMaterial.color = tempColor;
		
		// This is the last element built. After this line, every field the popup uses is set, and
		// every child of the root is inactive with alpha 0.
		languageTraditionalChinese.SetActive (false);
	}
}
