/*
 * Runs the options popups (graphics, controls, language, music, sound, difficulty) and the camera
 * moves between the title and the gallery as coroutines on this MonoBehaviour. Each handler first
 * clears isEnableInput, plays the tap sound and waits on an interface animation, then updates
 * state and sets isEnableInput back to true. Graphics and controls choices go only into the *Temp
 * fields until a confirm coroutine copies them into GraphicsState or ControlsState. Confirms that
 * change graphics or language save and reload the current scene through Transition.FadeLoad and
 * never re-enable input here. Closing a popup always runs the same steps: hide the center hover,
 * fade the black layer, wait for the popup to hide, then put the hover and currentHoverInstanceID
 * back on the matching options entry.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class MenuActionTrigger : MonoBehaviour {

	/// <summary>
	/// Records the window mode only in isFullScreenTemp. The screen is untouched until
	/// TouchGraphicsSelect confirms, and the value is stored only after the toggle animation has
	/// finished.
	/// </summary>
	private IEnumerator TouchGraphicsDisplayWindowSelect(bool isFullScreen) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsDisplayWindowSelect(isFullScreen));
		isFullScreenTemp = isFullScreen;

		isEnableInput = true;
	}

	/// <summary>
	/// Same pattern as the window-mode select: the bloom choice waits in isBloomOnTemp until the
	/// graphics popup is confirmed.
	/// </summary>
	private IEnumerator TouchGraphicsBloomSelect(bool isBloomOn) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsBloomSelect(isBloomOn));
		isBloomOnTemp = isBloomOn;

		isEnableInput = true;
	}

	/// <summary>
	/// Stores the crease shading choice in isCreaseShadingOnTemp after the animation. It has no
	/// effect until TouchGraphicsSelect compares and applies the temp values.
	/// </summary>
	private IEnumerator TouchGraphicsCreaseShadingSelect(bool isCreaseShadingOn) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsCreaseShadingSelect(isCreaseShadingOn));
		isCreaseShadingOnTemp = isCreaseShadingOn;

		isEnableInput = true;
	}

	/// <summary>
	/// Holds the chosen ShadowResolution in shadowResolutionTemp. It is applied, saved and followed
	/// by a scene reload only if the graphics popup is confirmed with a changed value.
	/// </summary>
	private IEnumerator TouchGraphicsShadowResolutionSelect(ShadowResolution shadowResolution) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsShadowResolutionSelect(shadowResolution));
		shadowResolutionTemp = shadowResolution;

		isEnableInput = true;
	}

	/// <summary>
	/// Stores the ambient occlusion choice in isAmbientOcclusionOnTemp. Closing the popup instead
	/// of confirming leaves GraphicsState as it was.
	/// </summary>
	private IEnumerator TouchGraphicsAmbientOcclusionSelect(bool isAmbientOcclusionOn) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsAmbientOcclusionSelect(isAmbientOcclusionOn));
		isAmbientOcclusionOnTemp = isAmbientOcclusionOn;

		isEnableInput = true;
	}

	/// <summary>
	/// Confirms the graphics popup in one of three ways: reset to a hardware-based default and
	/// reload, apply changed temp values and reload, or close the popup when nothing differs. Only
	/// the close branch re-enables input, because both other branches leave the scene through
	/// FadeLoad.
	/// </summary>
	private IEnumerator TouchGraphicsSelect(bool isGraphicsDefault) {
		isEnableInput = false;
		// Cleared before the animation so the popup counts as closed for the whole confirm,
		// including the reload branches that never reach HideGraphicsPopup.
		isGraphicsPopupCreated = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsSelect(isGraphicsDefault));
		// Default preset follows the hardware. For example, image effects supported, 4096 MB
		// system memory, 2048 MB graphics memory, a Depth render texture format and shader level
		// 30 give bloom, crease shading, HIGH shadows and ambient occlusion.
		if (isGraphicsDefault) {
			if (SystemInfo.supportsImageEffects) {
				GraphicsState.Instance.isBloomOn = true;
				// Both limits are strict, so exactly 2048 MB of system memory fails and takes the
				// low-memory branch below, which keeps bloom and crease shading but uses LOW
				// shadows and no ambient occlusion.
				if (SystemInfo.systemMemorySize > 2048 && SystemInfo.graphicsMemorySize > 1792) {
					if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.Depth)) {
						GraphicsState.Instance.isCreaseShadingOn = true;
						// Shader level 30 or above is the only path that sets HIGH shadows and
						// ambient occlusion.
						if (SystemInfo.graphicsShaderLevel >= 30) {
							GraphicsState.Instance.shadowResolution = ShadowResolution.HIGH;
							GraphicsState.Instance.isAmbientOcclusionOn = true;
						} else {
							GraphicsState.Instance.shadowResolution = ShadowResolution.LOW;
							GraphicsState.Instance.isAmbientOcclusionOn = false;
						}
					} else {
						// Without Depth render texture support, crease shading is turned off even
						// on machines that pass the memory check.
						GraphicsState.Instance.isCreaseShadingOn = false;
						GraphicsState.Instance.shadowResolution = ShadowResolution.LOW;
						GraphicsState.Instance.isAmbientOcclusionOn = false;
					}
				} else {
					// Low memory alone still keeps crease shading on. Only shadows and ambient
					// occlusion drop.
					GraphicsState.Instance.isCreaseShadingOn = true;
					GraphicsState.Instance.shadowResolution = ShadowResolution.LOW;
					GraphicsState.Instance.isAmbientOcclusionOn = false;
				}
			} else {
				// Without image effects every effect is off and shadows are LOW, whatever the
				// memory.
				GraphicsState.Instance.isBloomOn = false;
				GraphicsState.Instance.isCreaseShadingOn = false;
				GraphicsState.Instance.shadowResolution = ShadowResolution.LOW;
				GraphicsState.Instance.isAmbientOcclusionOn = false;
			}
			
			// The default always forces full screen. FindCurrentResolutionIndex must run before
			// the next line, because currentResolutionIndex is used to index supportedResolution
			// there.
			GraphicsState.Instance.isFullScreen = true;
			GraphicsState.Instance.FindCurrentResolutionIndex();
			
			Screen.SetResolution(GraphicsState.Instance.supportedResolution[GraphicsState.Instance.currentResolutionIndex].width, GraphicsState.Instance.supportedResolution[GraphicsState.Instance.currentResolutionIndex].height, GraphicsState.Instance.isFullScreen);
			// The default values are saved after the resolution change, then the scene is reloaded
			// so it starts with the new settings.
			GraphicsState.Instance.SaveGraphicsData();

			// The music fade is started but not awaited. It runs alongside the scene transition.
			StartCoroutine(menuMusic.FadeOutAll());
			
			Transition.Instance.FadeLoad(Application.loadedLevelName, 0.75F, 0.75F, 0.0F);
		} else if (GraphicsState.Instance.currentResolutionIndex != currentResolutionIndexTemp || GraphicsState.Instance.isFullScreen != isFullScreenTemp || GraphicsState.Instance.isBloomOn != isBloomOnTemp || GraphicsState.Instance.isCreaseShadingOn != isCreaseShadingOnTemp || GraphicsState.Instance.shadowResolution != shadowResolutionTemp || GraphicsState.Instance.isAmbientOcclusionOn != isAmbientOcclusionOnTemp) {
			// All six temp values are copied, including the unchanged ones, so GraphicsState
			// matches exactly what the popup showed.
			GraphicsState.Instance.currentResolutionIndex = currentResolutionIndexTemp;
			GraphicsState.Instance.isFullScreen = isFullScreenTemp;
			GraphicsState.Instance.isBloomOn = isBloomOnTemp;
			GraphicsState.Instance.isCreaseShadingOn = isCreaseShadingOnTemp;
			GraphicsState.Instance.shadowResolution = shadowResolutionTemp;
			GraphicsState.Instance.isAmbientOcclusionOn = isAmbientOcclusionOnTemp;
			GraphicsState.Instance.SaveGraphicsData();

			// The resolution is set from the index that was just copied, with the copied window
			// mode.
			Screen.SetResolution(GraphicsState.Instance.supportedResolution[GraphicsState.Instance.currentResolutionIndex].width, GraphicsState.Instance.supportedResolution[GraphicsState.Instance.currentResolutionIndex].height, GraphicsState.Instance.isFullScreen);

			StartCoroutine(menuMusic.FadeOutAll());

			Transition.Instance.FadeLoad(Application.loadedLevelName, 0.75F, 0.75F, 0.0F);
		} else {
			optionsPopupInterface.HideHoverCenter();
			StartCoroutine(menuInterface.HideBlackLayer());
			yield return StartCoroutine(optionsPopupInterface.HideGraphicsPopup());
			menuInterface.ShowHoverInOptions(menuInterface.GetGraphicsInstanceID());
			currentHoverInstanceID = menuInterface.GetGraphicsInstanceID();

			isEnableInput = true;
		}
	}

	/// <summary>
	/// Opens the controls popup and copies the live key bindings into the temp arrays. All
	/// rebinding then edits only the copies until TouchControlsSelect applies them.
	/// </summary>
	private IEnumerator TouchControls() {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(menuInterface.TwitchControls());
		menuInterface.HideHoverRight();
		StartCoroutine(menuInterface.ShowBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.ShowControlsPopup());
		optionsPopupInterface.ShowHoverInControls();
		// The hover starts on the first move-up slot of the popup.
		currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(0);

		// Copies three slots per action. The loop bound assumes each ControlsState key array and
		// each temp array holds at least three entries.
		for (int i = 0; i < 3; i++) {
			moveUpKeyCodeTemp[i] = ControlsState.Instance.moveUpKeyCode[i];
			moveRightKeyCodeTemp[i] = ControlsState.Instance.moveRightKeyCode[i];
			moveDownKeyCodeTemp[i] = ControlsState.Instance.moveDownKeyCode[i];
			moveLeftKeyCodeTemp[i] = ControlsState.Instance.moveLeftKeyCode[i];
			plantsportationKeyCodeTemp[i] = ControlsState.Instance.plantsportationKeyCode[i];
			plantsportationCancelKeyCodeTemp[i] = ControlsState.Instance.plantsportationCancelKeyCode[i];
			plantsportationUndoKeyCodeTemp[i] = ControlsState.Instance.plantsportationUndoKeyCode[i];
		}

		// Marked as created only after the popup is shown and the temp arrays are filled.
		isControlsPopupCreated = true;
		isEnableInput = true;
	}

	/// <summary>
	/// Rebinds one slot of the move-up key. It first shows the slot as empty with KeyCode.None,
	/// then waits frame by frame until a key accepted by ControlsManager.IsValidKeyCode is pressed,
	/// and finally stores it in moveUpKeyCodeTemp[index] and shows it in the slot.
	/// </summary>
	private IEnumerator TouchControlsMoveUpSelect(int index) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsMoveUpSelect(index, KeyCode.None));
		isGetNewKeyCode = true;
		KeyCode newKeyCode = KeyCode.None;
		while (isGetNewKeyCode) {
			// The scan goes through every KeyCode and does not stop at the first match. If two
			// valid keys go down in the same frame, the one later in the enum's order is kept.
			// Invalid keys are ignored and waiting continues.
			foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode))) {
				if (Input.GetKeyDown(keyCode)) {
					if (ControlsManager.Instance.IsValidKeyCode(keyCode)) {
						isGetNewKeyCode = false;
						newKeyCode = keyCode;
					}
				}
			}
			// The loop polls once every frame. GetKeyDown is only true on the
			// frame of the press, so each pass checks that frame.
			yield return null;
		}
		// isGetNewKeyCode is a field, so if other code sets it to false, the wait ends and
		// KeyCode.None is stored here.
		moveUpKeyCodeTemp[index] = newKeyCode;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		// The second Twitch call shows the new key in the slot that the first call left blank.
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsMoveUpSelect(index, newKeyCode));

		isEnableInput = true;
	}

	/// <summary>
	/// Same capture loop as the move-up rebind, but the result goes into
	/// moveRightKeyCodeTemp[index] and the right-movement slot animation.
	/// </summary>
	private IEnumerator TouchControlsMoveRightSelect(int index) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsMoveRightSelect(index, KeyCode.None));
		isGetNewKeyCode = true;
		KeyCode newKeyCode = KeyCode.None;
		while (isGetNewKeyCode) {
			foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode))) {
				if (Input.GetKeyDown(keyCode)) {
					if (ControlsManager.Instance.IsValidKeyCode(keyCode)) {
						isGetNewKeyCode = false;
						newKeyCode = keyCode;
					}
				}
			}
			yield return null;
		}
		moveRightKeyCodeTemp[index] = newKeyCode;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsMoveRightSelect(index, newKeyCode));

		isEnableInput = true;
	}
	
	/// <summary>
	/// Captures one valid key for slot index of move-down and stores it only in moveDownKeyCodeTemp
	/// until the popup is confirmed.
	/// </summary>
	private IEnumerator TouchControlsMoveDownSelect(int index) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsMoveDownSelect(index, KeyCode.None));
		isGetNewKeyCode = true;
		KeyCode newKeyCode = KeyCode.None;
		while (isGetNewKeyCode) {
			foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode))) {
				if (Input.GetKeyDown(keyCode)) {
					if (ControlsManager.Instance.IsValidKeyCode(keyCode)) {
						isGetNewKeyCode = false;
						newKeyCode = keyCode;
					}
				}
			}
			yield return null;
		}
		moveDownKeyCodeTemp[index] = newKeyCode;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsMoveDownSelect(index, newKeyCode));

		isEnableInput = true;
	}

	/// <summary>
	/// Rebinds a move-left slot with the same per-frame key scan, writing to
	/// moveLeftKeyCodeTemp[index].
	/// </summary>
	private IEnumerator TouchControlsMoveLeftSelect(int index) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsMoveLeftSelect(index, KeyCode.None));
		isGetNewKeyCode = true;
		KeyCode newKeyCode = KeyCode.None;
		while (isGetNewKeyCode) {
			foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode))) {
				if (Input.GetKeyDown(keyCode)) {
					if (ControlsManager.Instance.IsValidKeyCode(keyCode)) {
						isGetNewKeyCode = false;
						newKeyCode = keyCode;
					}
				}
			}
			yield return null;
		}
		moveLeftKeyCodeTemp[index] = newKeyCode;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsMoveLeftSelect(index, newKeyCode));

		isEnableInput = true;
	}

	/// <summary>
	/// Rebinds a plantsportation slot. The captured key waits in plantsportationKeyCodeTemp[index]
	/// until SetApply is called.
	/// </summary>
	private IEnumerator TouchControlsPlantsportationSelect(int index) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsPlantsportationSelect(index, KeyCode.None));
		isGetNewKeyCode = true;
		KeyCode newKeyCode = KeyCode.None;
		while (isGetNewKeyCode) {
			foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode))) {
				if (Input.GetKeyDown(keyCode)) {
					if (ControlsManager.Instance.IsValidKeyCode(keyCode)) {
						isGetNewKeyCode = false;
						newKeyCode = keyCode;
					}
				}
			}
			yield return null;
		}
		plantsportationKeyCodeTemp[index] = newKeyCode;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsPlantsportationSelect(index, newKeyCode));

		isEnableInput = true;
	}

	/// <summary>
	/// Rebinds a plantsportation cancel slot and stores the captured key in
	/// plantsportationCancelKeyCodeTemp[index].
	/// </summary>
	private IEnumerator TouchControlsPlantsportationCancelSelect(int index) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsPlantsportationCancelSelect(index, KeyCode.None));
		isGetNewKeyCode = true;
		KeyCode newKeyCode = KeyCode.None;
		while (isGetNewKeyCode) {
			foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode))) {
				if (Input.GetKeyDown(keyCode)) {
					if (ControlsManager.Instance.IsValidKeyCode(keyCode)) {
						isGetNewKeyCode = false;
						newKeyCode = keyCode;
					}
				}
			}
			yield return null;
		}
		plantsportationCancelKeyCodeTemp[index] = newKeyCode;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsPlantsportationCancelSelect(index, newKeyCode));

		isEnableInput = true;
	}

	/// <summary>
	/// Rebinds a plantsportation undo slot and stores the captured key in
	/// plantsportationUndoKeyCodeTemp[index].
	/// </summary>
	private IEnumerator TouchControlsPlantsportationUndoSelect(int index) {
		isEnableInput = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsPlantsportationUndoSelect(index, KeyCode.None));
		isGetNewKeyCode = true;
		KeyCode newKeyCode = KeyCode.None;
		while (isGetNewKeyCode) {
			foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode))) {
				if (Input.GetKeyDown(keyCode)) {
					if (ControlsManager.Instance.IsValidKeyCode(keyCode)) {
						isGetNewKeyCode = false;
						newKeyCode = keyCode;
					}
				}
			}
			yield return null;
		}
		plantsportationUndoKeyCodeTemp[index] = newKeyCode;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsPlantsportationUndoSelect(index, newKeyCode));

		isEnableInput = true;
	}

	/// <summary>
	/// Confirms the controls popup. Unlike graphics and language, neither choice reloads the scene:
	/// the popup always closes and input comes back.
	/// </summary>
	private IEnumerator TouchControlsSelect(bool isControlsDefault) {
		isEnableInput = false;
		isControlsPopupCreated = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchControlsSelect(isControlsDefault));
		if (isControlsDefault) {
			// Default ignores every edit in the temp arrays.
			ControlsState.Instance.SetDefault();
		} else {
			// Passes all seven temp arrays in the order up, right, down, left, plantsportation,
			// cancel, undo.
			ControlsState.Instance.SetApply(moveUpKeyCodeTemp, moveRightKeyCodeTemp, moveDownKeyCodeTemp, moveLeftKeyCodeTemp, plantsportationKeyCodeTemp, plantsportationCancelKeyCodeTemp, plantsportationUndoKeyCodeTemp);
		}
		optionsPopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.HideControlsPopup());
		menuInterface.ShowHoverInOptions(menuInterface.GetControlsInstanceID());
		currentHoverInstanceID = menuInterface.GetControlsInstanceID();

		isEnableInput = true;
	}
	
	/// <summary>
	/// Opens the language popup and puts the hover on the button for the language that is active
	/// now.
	/// </summary>
	private IEnumerator TouchLanguage() {
		isEnableInput = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(menuInterface.TwitchLanguage());
		menuInterface.HideHoverRight();
		StartCoroutine(menuInterface.ShowBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.ShowLanguagePopup());
		optionsPopupInterface.ShowHoverInLanguage();

		// If PlayerState holds a language not listed in this chain, currentHoverInstanceID keeps
		// whatever value it had before.
		if (PlayerState.Instance.language == Language.ENGLISH) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageEnglishInstanceID();
		} else if (PlayerState.Instance.language == Language.GERMAN) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageGermanInstanceID();
		} else if (PlayerState.Instance.language == Language.DUTCH) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageDutchInstanceID();
		} else if (PlayerState.Instance.language == Language.FRENCH) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageFrenchInstanceID();
		} else if (PlayerState.Instance.language == Language.ITALIAN) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageItalianInstanceID();
		} else if (PlayerState.Instance.language == Language.SPANISH) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageSpanishInstanceID();
		} else if (PlayerState.Instance.language == Language.BRAZILIAN_PORTUGUESE) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID();
		} else if (PlayerState.Instance.language == Language.RUSSIAN) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageRussianInstanceID();
		} else if (PlayerState.Instance.language == Language.JAPANESE) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageJapaneseInstanceID();
		} else if (PlayerState.Instance.language == Language.KOREAN) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageKoreanInstanceID();
		} else if (PlayerState.Instance.language == Language.SIMPLIFIED_CHINESE) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID();
		} else if (PlayerState.Instance.language == Language.TRADITIONAL_CHINESE) {
			currentHoverInstanceID = optionsPopupInterface.GetLanguageTraditionalChineseInstanceID();
		}

		// Set only once the popup is shown and the hover is placed.
		isLanguagePopupCreated = true;

		isEnableInput = true;
	}
	
	/// <summary>
	/// Applies a language choice. Picking a different language saves it and reloads the current
	/// scene. Picking the active language only closes the popup.
	/// </summary>
	private IEnumerator TouchLanguageSelect(Language language) {
		isEnableInput = false;
		isLanguagePopupCreated = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchLanguageSelect(language));
		if (PlayerState.Instance.language != language) {
			PlayerState.Instance.language = language;
			// Saved before the reload starts, so the reloaded scene reads the new language.
			PlayerState.Instance.SaveMenuData();

			StartCoroutine(menuMusic.FadeOutAll());

			Transition.Instance.FadeLoad(Application.loadedLevelName, 0.75F, 0.75F, 0.0F);
		} else {
			optionsPopupInterface.HideHoverCenter();
			StartCoroutine(menuInterface.HideBlackLayer());
			yield return StartCoroutine(optionsPopupInterface.HideLanguagePopup());
			menuInterface.ShowHoverInOptions(menuInterface.GetLanguageInstanceID());
			currentHoverInstanceID = menuInterface.GetLanguageInstanceID();

			isEnableInput = true;
		}
	}
	
	/// <summary>
	/// Closes the music popup without any extra state change and returns focus to the Music entry
	/// in the options list.
	/// </summary>
	private IEnumerator TouchCloseMusicPopup() {
		isEnableInput = false;
		isMusicPopupCreated = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		optionsPopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.HideMusicPopup());
		menuInterface.ShowHoverInOptions(menuInterface.GetMusicInstanceID());
		currentHoverInstanceID = menuInterface.GetMusicInstanceID();
		
		isEnableInput = true;
	}
	
	/// <summary>
	/// Closes the sound popup and puts the hover back on the Sound entry.
	/// </summary>
	private IEnumerator TouchCloseSoundPopup() {
		isEnableInput = false;
		isSoundPopupCreated = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		optionsPopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.HideSoundPopup());
		menuInterface.ShowHoverInOptions(menuInterface.GetSoundInstanceID());
		currentHoverInstanceID = menuInterface.GetSoundInstanceID();
		
		isEnableInput = true;
	}
	
	/// <summary>
	/// Closes the difficulty popup and returns focus to the Difficulty entry.
	/// </summary>
	private IEnumerator TouchCloseDifficultyPopup() {
		isEnableInput = false;
		isDifficultyPopupCreated = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		optionsPopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.HideDifficultyPopup());
		menuInterface.ShowHoverInOptions(menuInterface.GetDifficultyInstanceID());
		currentHoverInstanceID = menuInterface.GetDifficultyInstanceID();
		
		isEnableInput = true;
	}
	
	/// <summary>
	/// Closes the graphics popup without copying the temp values, so GraphicsState keeps its
	/// previous settings.
	/// </summary>
	private IEnumerator TouchCloseGraphicsPopup() {
		isEnableInput = false;
		isGraphicsPopupCreated = false;

		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		optionsPopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.HideGraphicsPopup());
		menuInterface.ShowHoverInOptions(menuInterface.GetGraphicsInstanceID());
		currentHoverInstanceID = menuInterface.GetGraphicsInstanceID();

		isEnableInput = true;
	}
	
	/// <summary>
	/// Closes the controls popup without calling SetApply, so rebinds held in the temp arrays are
	/// not applied.
	/// </summary>
	private IEnumerator TouchCloseControlsPopup() {
		isEnableInput = false;
		isControlsPopupCreated = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		optionsPopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.HideControlsPopup());
		menuInterface.ShowHoverInOptions(menuInterface.GetControlsInstanceID());
		currentHoverInstanceID = menuInterface.GetControlsInstanceID();
		
		isEnableInput = true;
	}

	/// <summary>
	/// Closes the language popup and leaves PlayerState.language unchanged.
	/// </summary>
	private IEnumerator TouchCloseLanguagePopup() {
		isEnableInput = false;
		isLanguagePopupCreated = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		optionsPopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.HideLanguagePopup());
		menuInterface.ShowHoverInOptions(menuInterface.GetLanguageInstanceID());
		currentHoverInstanceID = menuInterface.GetLanguageInstanceID();
		
		isEnableInput = true;
	}
	
	/// <summary>
	/// Moves from the title to the gallery. isInTitle is cleared at once, while isInGallery and
	/// input are set only after the camera move has had TITLE_GALLERY_DURATION to play.
	/// </summary>
	private IEnumerator TitleToGallery() {
		isEnableInput = false;
		isInTitle = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(menuInterface.TwitchGallery());
		// These hides and fades are started without waiting, so they overlap the camera
		// cross-fade.
		StartCoroutine(titlePopupInterface.HideGameModeInfo());
		StartCoroutine(menuInterface.FadeOutTitle());
		menuInterface.HideHoverCenter();
		StartCoroutine(menuInterface.FadeInGallery());
		
		cameraAnimation.CrossFade("TitleToGallery", CAMERA_CROSS_FADE_TIME);
		yield return new WaitForSeconds(TITLE_GALLERY_DURATION);
		// Switches to the idle gallery clip once the transition time has passed.
		cameraAnimation.CrossFade("IdleGallery", CAMERA_CROSS_FADE_TIME);
		
		isInGallery = true;
		isEnableInput = true;
	}
	
	/// <summary>
	/// Returns from the gallery to the title. The gallery fades out, the camera waits
	/// HOLD_TO_TITLE_DURATION, then plays the return move and waits TITLE_GALLERY_DURATION before
	/// the title fades in.
	/// </summary>
	private IEnumerator GalleryToTitle() {
		isEnableInput = false;
		isInGallery = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		yield return StartCoroutine(menuInterface.TwitchBackGallery());
		StartCoroutine(menuInterface.FadeOutGallery());
		yield return new WaitForSeconds(HOLD_TO_TITLE_DURATION);
		
		cameraAnimation.CrossFade("GalleryToTitle", CAMERA_CROSS_FADE_TIME);
		yield return new WaitForSeconds(TITLE_GALLERY_DURATION);
		cameraAnimation.CrossFade("IdleTitle", CAMERA_CROSS_FADE_TIME);
		// The game-mode info is reset to single player to match the hover, which is placed on the
		// Single Player entry below.
		titlePopupInterface.ChangeGameModeInfo(GameModeInfo.SINGLE_PLAYER);
		StartCoroutine(titlePopupInterface.ShowGameModeInfo(true));
		yield return StartCoroutine(menuInterface.FadeInTitle());
		menuInterface.ShowHoverInTitle(menuInterface.GetSinglePlayerInstanceID());
		currentHoverInstanceID = menuInterface.GetSinglePlayerInstanceID();
		
		isInTitle = true;
		// isFirstSwipe is set again each time the title is re-entered from the gallery.
		isFirstSwipe = true;
		isEnableInput = true;
	}
	
	/// <summary>
	/// Starts a story scene from the gallery and is not a coroutine. Input is disabled and the
	/// music fade starts before the index check, and only align indexes 0 and 10 load a scene,
	/// Story1 and Story2 respectively.
	/// </summary>
	private void GalleryToStory() {
		isEnableInput = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0F, 0);
		StartCoroutine(menuMusic.FadeOutAll());
		if (menuInterface.GetCurrentGalleryAlignIndex() == 0) {
			Transition.Instance.FadeLoad("Story1", 1.5F, 0.75F, 5.5F);
		} else if (menuInterface.GetCurrentGalleryAlignIndex() == 10) {
			Transition.Instance.FadeLoad("Story2", 1.5F, 1.5F, 3.5F);
		}
	}
}
