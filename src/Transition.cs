/*
 * Covers the screen with a black or white overlay and animates its alpha to fade out and back in,
 * and can load a scene while the overlay is opaque. The singleton is built on first access on a
 * persistent GameObject carrying a GUITexture. Awake makes 1×1 solid textures that the coroutines
 * swap in. Fade ramps alpha up, holds, then ramps down. FadeLoad ramps up to black, saves
 * preferences and sometimes cloud data, loads the scene, waits, then ramps down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Transition : MonoBehaviour {
	private static Transition instance;
	private Color tempColor;

	private static GameObject transitionLayer;
	private Texture2D blackLayerTexture;
	private Texture2D whiteLayerTexture;

	public static Transition Instance {
		get {
			if (instance == null) {
				transitionLayer = new GameObject ("Layer");
				// GUITexture positions are viewport fractions, so 0.5, 0.5 centers the overlay.
				transitionLayer.transform.localPosition = new Vector3 (0.5F, 0.5F, 1000F);
				transitionLayer.transform.localRotation = Quaternion.identity;
				transitionLayer.transform.localScale = Vector3.one;
				transitionLayer.AddComponent<GUITexture> ();
				transitionLayer.layer = 5;
				instance = transitionLayer.AddComponent<Transition> ();
				DontDestroyOnLoad (transitionLayer);
			}
			return instance;
		}
	}

	public void Awake () {
		// A single pixel is enough because the GUITexture stretches it over the screen.
		blackLayerTexture = new Texture2D (1, 1);
		blackLayerTexture.SetPixel (0, 0, Color.black);
		blackLayerTexture.Apply ();

		whiteLayerTexture = new Texture2D (1, 1);
		whiteLayerTexture.SetPixel (0, 0, Color.white);
		whiteLayerTexture.Apply ();
	}

	// Sets a new transition animation which changes alpha of transition layer over time.
	public void Fade (float length, float delay, bool isBlackColor) {
		StartCoroutine (FadeProcedure (length, delay, isBlackColor));
	}

	public void FadeLoad (string sceneName, float fadeOutLength, float fadeInLength, float delay) {
		StartCoroutine (FadeLoadProcedure (sceneName, fadeOutLength, fadeInLength, delay));
	}

	private IEnumerator FadeProcedure (float length, float delay, bool isBlackColor) {
		if (isBlackColor) {
			transitionLayer.GetComponent<GUITexture> ().texture = blackLayerTexture;
		}
		else {
			transitionLayer.GetComponent<GUITexture> ().texture = whiteLayerTexture;
		}

		tempColor = transitionLayer.GetComponent<GUITexture> ().color;
		// Each step adds the frame's share of length; at 60 fps with length 0.5, i grows by about
		// 0.033, so the ramp takes about 30 steps.
		for (float i = 0; i < 1; i += Time.deltaTime * (1 / length)) {
			tempColor.a = Mathfx.Linear (0, 1, i);
			transitionLayer.GetComponent<GUITexture> ().color = tempColor;
			yield return new WaitForSeconds (0.01F);
		}
		// The loop exits before i reaches 1, so alpha is snapped to fully opaque.
		tempColor.a = 1;
		transitionLayer.GetComponent<GUITexture> ().color = tempColor;

		yield return new WaitForSeconds (delay);

		tempColor = transitionLayer.GetComponent<GUITexture> ().color;
		for (float i = 0; i < 1; i += Time.deltaTime * (1 / length)) {
			tempColor.a = Mathfx.Linear (1, 0, i);
			transitionLayer.GetComponent<GUITexture> ().color = tempColor;
			yield return new WaitForSeconds (0.01F);
		}
		tempColor.a = 0;
		transitionLayer.GetComponent<GUITexture> ().color = tempColor;

		yield break;
	}

	private IEnumerator FadeLoadProcedure (string sceneName, float fadeOutLength, float fadeInLength, float delay) {
		transitionLayer.GetComponent<GUITexture> ().texture = blackLayerTexture;
		tempColor = transitionLayer.GetComponent<GUITexture> ().color;
		for (float i = 0; i < 1; i += Time.deltaTime * (1 / fadeOutLength)) {
			tempColor.a = Mathfx.Linear (0, 1, i);
			transitionLayer.GetComponent<GUITexture> ().color = tempColor;
			yield return new WaitForSeconds (0.01F);
		}
		tempColor.a = 1;
		transitionLayer.GetComponent<GUITexture> ().color = tempColor;

		// Writes PlayerPrefs to disk before the scene changes.
		PlayerPrefs.Save ();

		// Cloud saving applies only when leaving GalleryShow, Menu, or a scene whose name starts
		// with Stage or LocalSpeedrace; the length checks keep Substring in range.
		if (Application.loadedLevelName.Equals ("GalleryShow") || Application.loadedLevelName.Equals ("Menu") || ((Application.loadedLevelName.Length >= 5) && Application.loadedLevelName.Substring (0, 5).Equals ("Stage")) || ((Application.loadedLevelName.Length >= 14) && Application.loadedLevelName.Substring (0, 14).Equals ("LocalSpeedrace"))) {
			if (CloudSaveManager.Instance.isCloudSaveEnabled) {
				CloudSaveManager.Instance.SaveToCloud ();
			}
		}
		// The overlay is still opaque here, so the load and asset cleanup happen behind it.
		Application.LoadLevel (sceneName);
		Resources.UnloadUnusedAssets ();
		GC.Collect ();
		// Waits an extra half second on top of delay before fading back in.
		yield return new WaitForSeconds (0.5F + delay);

		tempColor = transitionLayer.GetComponent<GUITexture> ().color;
		for (float i = 0; i < 1; i += Time.deltaTime * (1 / fadeInLength)) {
			tempColor.a = Mathfx.Linear (1, 0, i);
			transitionLayer.GetComponent<GUITexture> ().color = tempColor;
			yield return new WaitForSeconds (0.01F);
		}
		tempColor.a = 0;
		transitionLayer.GetComponent<GUITexture> ().color = tempColor;

		yield break;
	}
}
