/*
 * Drives the options menu's popups: a hover highlight that moves between the language buttons, and
 * popups for music, sound, difficulty and graphics that fade in and out. Each popup is a set of
 * GameObjects that are activated, have only the alpha of their materials animated from 0 to 1 or
 * back, and are then snapped to the final alpha so the step-wise loops always end exactly opaque
 * or transparent. The show and hide coroutines share the field tempColor, and they set the shared
 * flag isPopupCreated. The hover coroutine reads and writes the tempHover* and targetHover*
 * fields. Current settings are read from the PlayerState and GraphicsState singletons to decide
 * which option text is drawn white.
 */
using UnityEngine;
using System.Collections;

public partial class OptionsPopupInterface {
	/// <summary>
	/// Places the hover highlight on the button of the language currently stored in PlayerState,
	/// with no animation, and then shows it. The X scale is the button's width plus
	/// HOVER_OFFSET_WIDTH and the Y scale is its height. Z is forced to 1, while
	/// MoveHoverInLanguage keeps whatever Z the transform already has.
	/// </summary>
	public void ShowHoverInLanguage() {
		// Each branch copies the local position and rotation of one language button, so the hover
		// transform must share a parent space with those buttons for the copy to line up. If the
		// language matches no branch, the transform keeps its previous pose but is still activated
		// below.
		if(PlayerState.Instance.language == Language.ENGLISH) {
			hoverCenterTransform.localPosition 	= languageEnglishTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageEnglishTransform.localRotation;
			// The button is widened by HOVER_OFFSET_WIDTH. MoveHoverInLanguage adds the same
			// offset to its target, so a static placement and the end of an animated move give the
			// same width.
			hoverCenterTransform.localScale 	= new Vector3(languageEnglishWidth+HOVER_OFFSET_WIDTH, languageEnglishHeight, 1);
		} else if(PlayerState.Instance.language == Language.GERMAN) {
			hoverCenterTransform.localPosition 	= languageGermanTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageGermanTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageGermanWidth+HOVER_OFFSET_WIDTH, languageGermanHeight, 1);
		} else if(PlayerState.Instance.language == Language.DUTCH) {
			hoverCenterTransform.localPosition 	= languageDutchTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageDutchTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageDutchWidth+HOVER_OFFSET_WIDTH, languageDutchHeight, 1);
		} else if(PlayerState.Instance.language == Language.FRENCH) {
			hoverCenterTransform.localPosition 	= languageFrenchTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageFrenchTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageFrenchWidth+HOVER_OFFSET_WIDTH, languageFrenchHeight, 1);
		} else if(PlayerState.Instance.language == Language.ITALIAN) {
			hoverCenterTransform.localPosition 	= languageItalianTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageItalianTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageItalianWidth+HOVER_OFFSET_WIDTH, languageItalianHeight, 1);
		} else if(PlayerState.Instance.language == Language.SPANISH) {
			hoverCenterTransform.localPosition 	= languageSpanishTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageSpanishTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageSpanishWidth+HOVER_OFFSET_WIDTH, languageSpanishHeight, 1);
		} else if(PlayerState.Instance.language == Language.BRAZILIAN_PORTUGUESE) {
			hoverCenterTransform.localPosition 	= languageBrazilianPortugueseTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageBrazilianPortugueseTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageBrazilianPortugueseWidth+HOVER_OFFSET_WIDTH, languageBrazilianPortugueseHeight, 1);
		} else if(PlayerState.Instance.language == Language.RUSSIAN) {
			hoverCenterTransform.localPosition 	= languageRussianTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageRussianTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageRussianWidth+HOVER_OFFSET_WIDTH, languageRussianHeight, 1);
		} else if(PlayerState.Instance.language == Language.JAPANESE) {
			hoverCenterTransform.localPosition 	= languageJapaneseTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageJapaneseTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageJapaneseWidth+HOVER_OFFSET_WIDTH, languageJapaneseHeight, 1);
		} else if(PlayerState.Instance.language == Language.KOREAN) {
			hoverCenterTransform.localPosition 	= languageKoreanTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageKoreanTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageKoreanWidth+HOVER_OFFSET_WIDTH, languageKoreanHeight, 1);
		} else if(PlayerState.Instance.language == Language.SIMPLIFIED_CHINESE) {
			hoverCenterTransform.localPosition 	= languageSimplifiedChineseTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageSimplifiedChineseTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageSimplifiedChineseWidth+HOVER_OFFSET_WIDTH, languageSimplifiedChineseHeight, 1);
		} else if(PlayerState.Instance.language == Language.TRADITIONAL_CHINESE) {
			hoverCenterTransform.localPosition 	= languageTraditionalChineseTransform.localPosition;
			hoverCenterTransform.localRotation 	= languageTraditionalChineseTransform.localRotation;
			hoverCenterTransform.localScale 	= new Vector3(languageTraditionalChineseWidth+HOVER_OFFSET_WIDTH, languageTraditionalChineseHeight, 1);
		}

		// The highlight is activated only after its pose is set, so it never shows for a frame at
		// a stale position.
		hoverCenter.SetActive(true);
	}

	/// <summary>
	/// Animates the hover highlight from wherever it currently is to the language button whose
	/// instance ID matches instanceID. Because the start is read from the live transform, starting
	/// a new move part-way through an earlier one continues from the in-between pose instead of
	/// jumping. The tempHover* and targetHover* values are instance fields, so a second run started
	/// while one is still going overwrites the targets the first run reads on each step.
	/// </summary>
	public IEnumerator MoveHoverInLanguage(int instanceID) {
		// The start pose is taken before any target is chosen. Every interpolation below blends
		// from these values, so they must not be read from the transform inside the loop, which is
		// being changed.
		tempHoverPosition 		= hoverCenterTransform.localPosition;
		tempHoverRotation 		= hoverCenterTransform.localRotation;
		tempHoverScale 			= hoverCenterTransform.localScale;

		// instanceID is compared against the stored ID of each language button. If nothing
		// matches, targetHoverPosition, targetHoverRotation, targetHoverWidth and
		// targetHoverHeight keep the values left by the previous call, and the highlight moves
		// back toward that earlier target.
		if(instanceID == languageEnglishInstanceID) {	
			targetHoverPosition = languageEnglishTransform.localPosition;	
			targetHoverRotation = languageEnglishTransform.localRotation;	
			targetHoverWidth 	= languageEnglishWidth;
			targetHoverHeight 	= languageEnglishHeight;
		} else if(instanceID == languageGermanInstanceID) {	
			targetHoverPosition = languageGermanTransform.localPosition;	
			targetHoverRotation = languageGermanTransform.localRotation;	
			targetHoverWidth 	= languageGermanWidth;
			targetHoverHeight 	= languageGermanHeight;
		} else if(instanceID == languageDutchInstanceID) {	
			targetHoverPosition = languageDutchTransform.localPosition;	
			targetHoverRotation = languageDutchTransform.localRotation;	
			targetHoverWidth 	= languageDutchWidth;
			targetHoverHeight 	= languageDutchHeight;
		} else if(instanceID == languageFrenchInstanceID) {	
			targetHoverPosition = languageFrenchTransform.localPosition;	
			targetHoverRotation = languageFrenchTransform.localRotation;	
			targetHoverWidth 	= languageFrenchWidth;
			targetHoverHeight 	= languageFrenchHeight;
		} else if(instanceID == languageItalianInstanceID) {	
			targetHoverPosition = languageItalianTransform.localPosition;	
			targetHoverRotation = languageItalianTransform.localRotation;	
			targetHoverWidth 	= languageItalianWidth;
			targetHoverHeight 	= languageItalianHeight;
		} else if(instanceID == languageSpanishInstanceID) {	
			targetHoverPosition = languageSpanishTransform.localPosition;	
			targetHoverRotation = languageSpanishTransform.localRotation;	
			targetHoverWidth 	= languageSpanishWidth;
			targetHoverHeight 	= languageSpanishHeight;
		} else if(instanceID == languageBrazilianPortugueseInstanceID) {	
			targetHoverPosition = languageBrazilianPortugueseTransform.localPosition;	
			targetHoverRotation = languageBrazilianPortugueseTransform.localRotation;	
			targetHoverWidth 	= languageBrazilianPortugueseWidth;
			targetHoverHeight 	= languageBrazilianPortugueseHeight;
		} else if(instanceID == languageRussianInstanceID) {	
			targetHoverPosition = languageRussianTransform.localPosition;	
			targetHoverRotation = languageRussianTransform.localRotation;	
			targetHoverWidth 	= languageRussianWidth;
			targetHoverHeight 	= languageRussianHeight;
		} else if(instanceID == languageJapaneseInstanceID) {	
			targetHoverPosition = languageJapaneseTransform.localPosition;	
			targetHoverRotation = languageJapaneseTransform.localRotation;	
			targetHoverWidth 	= languageJapaneseWidth;
			targetHoverHeight 	= languageJapaneseHeight;
		} else if(instanceID == languageKoreanInstanceID) {	
			targetHoverPosition = languageKoreanTransform.localPosition;	
			targetHoverRotation = languageKoreanTransform.localRotation;	
			targetHoverWidth 	= languageKoreanWidth;
			targetHoverHeight 	= languageKoreanHeight;
		} else if(instanceID == languageSimplifiedChineseInstanceID) {	
			targetHoverPosition = languageSimplifiedChineseTransform.localPosition;	
			targetHoverRotation = languageSimplifiedChineseTransform.localRotation;	
			targetHoverWidth 	= languageSimplifiedChineseWidth;
			targetHoverHeight 	= languageSimplifiedChineseHeight;
		} else if(instanceID == languageTraditionalChineseInstanceID) {	
			targetHoverPosition = languageTraditionalChineseTransform.localPosition;	
			targetHoverRotation = languageTraditionalChineseTransform.localRotation;	
			targetHoverWidth 	= languageTraditionalChineseWidth;
			targetHoverHeight 	= languageTraditionalChineseHeight;
		}

		// The offset is added once, after the branch, so the tween's end width matches what
		// ShowHoverInLanguage produces.
		targetHoverWidth += HOVER_OFFSET_WIDTH;

 		// t advances by twenty times the frame time on each step, so a move takes about a
 		// twentieth of a second of frame time. At 60 fps deltaTime is about 0.0167 and the step is
 		// about 0.333. t then takes the values 0, 0.333 and 0.667, and the loop exits before
 		// reaching 1.
 		for(float t=0.0f; t<1.0f; t += Time.deltaTime*20) {
			// Each position axis is eased separately with Mathfx.EaseOutCubic from the start value
			// to the target value, while rotation uses Quaternion.Slerp with the same t.
			hoverCenterTransform.localPosition 	= new Vector3(Mathfx.EaseOutCubic(tempHoverPosition.x, targetHoverPosition.x, t), Mathfx.EaseOutCubic(tempHoverPosition.y, targetHoverPosition.y, t), Mathfx.EaseOutCubic(tempHoverPosition.z, targetHoverPosition.z, t));
			hoverCenterTransform.localRotation 	= Quaternion.Slerp(tempHoverRotation, targetHoverRotation, t);
			// Only the width is tweened, and it uses Mathfx.EaseOutBack rather than the cubic ease
			// used for position. The height jumps to the target on the first step, and Z is
			// carried over from the current scale.
			hoverCenterTransform.localScale		= new Vector3(Mathfx.EaseOutBack(tempHoverScale.x, targetHoverWidth, t), targetHoverHeight, hoverCenterTransform.localScale.z);
		    // Each step waits at least 0.01 seconds, but t grows by the last frame's deltaTime. At
		    // very high frame rates an iteration can span more than one frame, and the move then
		    // takes longer in real time than the factor of 20 suggests.
		    yield return new WaitForSeconds(0.01f);
		}

		// The loop never runs with t equal to 1, so the exact target pose is written here. Without
		// this, the highlight would stop at the last eased sample, short of the button.
		hoverCenterTransform.localPosition 	= targetHoverPosition;
		hoverCenterTransform.localRotation 	= targetHoverRotation;
		hoverCenterTransform.localScale		= new Vector3(targetHoverWidth, targetHoverHeight, hoverCenterTransform.localScale.z);
	}

	/// <summary>
	/// Hides the highlight without resetting its pose, so the next ShowHoverInLanguage or
	/// MoveHoverInLanguage starts from where it was left.
	/// </summary>
	public void HideHoverCenter() {
		hoverCenter.SetActive(false);
	}

	/// <summary>
	/// Activates the music title and its on and off options, and highlights the option that matches
	/// PlayerState.isMusicOn. It then fades all three materials in over about 0.4 seconds of frame
	/// time.
	/// </summary>
	public IEnumerator ShowMusicPopup() {
		// The flag is raised before the fade starts, so it is already true while the popup is
		// still becoming visible.
		isPopupCreated = true;

		musicTitle.SetActive(true);
		musicOn.SetActive(true);
		musicOff.SetActive(true);

		// Only the text of the current choice is set to white. The other option's text keeps
		// whatever color it already has, since nothing here resets it.
		if(PlayerState.Instance.isMusicOn) {
			musicOnTextMesh.color  = Color.white;
		} else {
			musicOffTextMesh.color = Color.white;
		}
		
		// A step of deltaTime times 2.5 gives about 0.4 seconds of frame time in total. At 60 fps
		// the step is about 0.042, so about 24 iterations run before t reaches 1.
		for(float t=0.0f; t<1.0f; t += Time.deltaTime*2.5f) {
			// The material's color is read back each time and only its alpha is changed, so the
			// tint set on the material stays as it is. tempColor is a shared field, which works
			// because each read, change and write happens without a yield in between.
			tempColor 			= musicTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			musicTitleMaterial.color = tempColor;

			tempColor 			= musicOnMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			musicOnMaterial.color	 = tempColor;

			tempColor 			= musicOffMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			musicOffMaterial.color	 = tempColor;


	        yield return new WaitForSeconds(0.01f);
		}

		// After the loop, alpha is forced to exactly 1, because the last sampled t is below 1 and
		// would leave the items slightly transparent.
		tempColor 				= musicTitleMaterial.color;
		tempColor.a 			= 1;
		musicTitleMaterial.color = tempColor;

		tempColor 				= musicOnMaterial.color;
		tempColor.a 			= 1;
		musicOnMaterial.color	 = tempColor;

		tempColor 				= musicOffMaterial.color;
		tempColor.a 			= 1;
		musicOffMaterial.color	 = tempColor;
	}

	/// <summary>
	/// Fades the music popup's three materials from opaque to transparent with the same timing as
	/// ShowMusicPopup. It then deactivates the objects and clears isPopupCreated.
	/// </summary>
	public IEnumerator HideMusicPopup() {
		// The fade always starts from alpha 1, whatever the current alpha is, so hiding a popup
		// whose fade-in has not finished makes it jump to opaque first.
		for(float t=0.0f; t<1.0f; t += Time.deltaTime*2.5f) {
			tempColor 			= musicTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(1.0f, 0.0f, t);
			musicTitleMaterial.color = tempColor;

			tempColor 			= musicOnMaterial.color;
			tempColor.a 		= Mathfx.Linear(1.0f, 0.0f, t);
			musicOnMaterial.color	 = tempColor;

			tempColor 			= musicOffMaterial.color;
			tempColor.a 		= Mathfx.Linear(1.0f, 0.0f, t);
			musicOffMaterial.color	 = tempColor;

	        yield return new WaitForSeconds(0.01f);
		}

		// Alpha is snapped to 0 before deactivation, so the materials are already transparent the
		// next time ShowMusicPopup activates them and starts its fade at 0.
		tempColor 				= musicTitleMaterial.color;
		tempColor.a 			= 0;
		musicTitleMaterial.color = tempColor;

		tempColor 				= musicOnMaterial.color;
		tempColor.a 			= 0;
		musicOnMaterial.color	 = tempColor;

		tempColor 				= musicOffMaterial.color;
		tempColor.a 			= 0;
		musicOffMaterial.color	 = tempColor;

		// The objects are turned off only after the fade has finished, so they stay visible while
		// they fade out.
		musicTitle.SetActive(false);
		musicOn.SetActive(false);
		musicOff.SetActive(false);

		// The flag is cleared only at the very end. It therefore stays true for the whole
		// fade-out, and code that checks it treats a closing popup as still open.
		isPopupCreated = false;
	}

	/// <summary>
	/// Does for the sound popup what ShowMusicPopup does for music: it sets the flag, activates the
	/// title and both options, makes the current choice white and fades the three materials to
	/// opaque.
	/// </summary>
	public IEnumerator ShowSoundPopup() {
		isPopupCreated = true;

		soundTitle.SetActive(true);
		soundOn.SetActive(true);
		soundOff.SetActive(true);

		// The choice shown in white follows PlayerState.isSoundOn. The option that is not chosen
		// keeps its existing text color.
		if(PlayerState.Instance.isSoundOn) {
			soundOnTextMesh.color  = Color.white;
		} else {
			soundOffTextMesh.color = Color.white;
		}

		// This uses the same step of deltaTime times 2.5 as the other popups, so all popups fade
		// over the same length of time.
		for(float t=0.0f; t<1.0f; t += Time.deltaTime*2.5f) {
			tempColor 			= soundTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			soundTitleMaterial.color = tempColor;

			tempColor 			= soundOnMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			soundOnMaterial.color	 = tempColor;

			tempColor 			= soundOffMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			soundOffMaterial.color	 = tempColor;


	        yield return new WaitForSeconds(0.01f);
		}

		tempColor 				= soundTitleMaterial.color;
		tempColor.a 			= 1;
		soundTitleMaterial.color = tempColor;

		tempColor 				= soundOnMaterial.color;
		tempColor.a 			= 1;
		soundOnMaterial.color	 = tempColor;

		tempColor 				= soundOffMaterial.color;
		tempColor.a 			= 1;
		soundOffMaterial.color	 = tempColor;
	}

	/// <summary>
	/// Fades the sound popup out, snaps it to transparent, deactivates it and clears
	/// isPopupCreated, in the same order as HideMusicPopup.
	/// </summary>
	public IEnumerator HideSoundPopup() {
		for(float t=0.0f; t<1.0f; t += Time.deltaTime*2.5f) {
			tempColor 			= soundTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(1.0f, 0.0f, t);
			soundTitleMaterial.color = tempColor;

			tempColor 			= soundOnMaterial.color;
			tempColor.a 		= Mathfx.Linear(1.0f, 0.0f, t);
			soundOnMaterial.color	 = tempColor;

			tempColor 			= soundOffMaterial.color;
			tempColor.a 		= Mathfx.Linear(1.0f, 0.0f, t);
			soundOffMaterial.color	 = tempColor;

	        yield return new WaitForSeconds(0.01f);
		}

		tempColor 				= soundTitleMaterial.color;
		tempColor.a 			= 0;
		soundTitleMaterial.color = tempColor;

		tempColor 				= soundOnMaterial.color;
		tempColor.a 			= 0;
		soundOnMaterial.color	 = tempColor;

		tempColor 				= soundOffMaterial.color;
		tempColor.a 			= 0;
		soundOffMaterial.color	 = tempColor;

		// Deactivation follows the alpha snap to 0, so a later ShowSoundPopup starts from fully
		// transparent materials.
		soundTitle.SetActive(false);
		soundOn.SetActive(false);
		soundOff.SetActive(false);

		// Like the other hide coroutines, this clears the flag only after the objects are hidden.
		isPopupCreated = false;
	}

	/// <summary>
	/// Shows the difficulty title and its three choices, and makes the stored difficulty's text
	/// white. It then fades all four materials to opaque.
	/// </summary>
	public IEnumerator ShowDifficultyPopup() {
		isPopupCreated = true;

		difficultyTitle.SetActive(true);
		difficultyEasy.SetActive(true);
		difficultyNormal.SetActive(true);
		difficultyHard.SetActive(true);

		// If the difficulty is none of EASY, NORMAL or HARD, no option text is changed. The
		// unselected options are never reset here, so they keep their current colors.
		if(PlayerState.Instance.difficulty == Difficulty.EASY) {
			difficultyEasyTextMesh.color  = Color.white;
		} else if(PlayerState.Instance.difficulty == Difficulty.NORMAL) {
			difficultyNormalTextMesh.color = Color.white;
		} else if(PlayerState.Instance.difficulty == Difficulty.HARD) {
			difficultyHardTextMesh.color = Color.white;
		}

		// The four alphas are written in the same step, so the title and options fade in together.
		for(float t=0.0f; t<1.0f; t += Time.deltaTime*2.5f) {
			tempColor 			= difficultyTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			difficultyTitleMaterial.color = tempColor;

			tempColor 			= difficultyEasyMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			difficultyEasyMaterial.color	 = tempColor;

			tempColor 			= difficultyNormalMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			difficultyNormalMaterial.color	 = tempColor;

			tempColor 			= difficultyHardMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			difficultyHardMaterial.color	 = tempColor;


	        yield return new WaitForSeconds(0.01f);
		}

		tempColor 				= difficultyTitleMaterial.color;
		tempColor.a 			= 1;
		difficultyTitleMaterial.color = tempColor;

		tempColor 				= difficultyEasyMaterial.color;
		tempColor.a 			= 1;
		difficultyEasyMaterial.color	 = tempColor;

		tempColor 				= difficultyNormalMaterial.color;
		tempColor.a 			= 1;
		difficultyNormalMaterial.color	 = tempColor;

		tempColor 				= difficultyHardMaterial.color;
		tempColor.a 			= 1;
		difficultyHardMaterial.color	 = tempColor;
	}

	/// <summary>
	/// Fades the difficulty title and all three options to transparent, snaps them to 0,
	/// deactivates them and clears isPopupCreated.
	/// </summary>
	public IEnumerator HideDifficultyPopup() {
		for(float t=0.0f; t<1.0f; t += Time.deltaTime*2.5f) {
			tempColor 			= difficultyTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(1.0f, 0.0f, t);
			difficultyTitleMaterial.color = tempColor;

			tempColor 			= difficultyEasyMaterial.color;
			tempColor.a 		= Mathfx.Linear(1.0f, 0.0f, t);
			difficultyEasyMaterial.color	 = tempColor;

			tempColor 			= difficultyNormalMaterial.color;
			tempColor.a 		= Mathfx.Linear(1.0f, 0.0f, t);
			difficultyNormalMaterial.color	 = tempColor;

			tempColor 			= difficultyHardMaterial.color;
			tempColor.a 		= Mathfx.Linear(1.0f, 0.0f, t);
			difficultyHardMaterial.color	 = tempColor;

	        yield return new WaitForSeconds(0.01f);
		}

		tempColor 				= difficultyTitleMaterial.color;
		tempColor.a 			= 0;
		difficultyTitleMaterial.color = tempColor;

		tempColor 				= difficultyEasyMaterial.color;
		tempColor.a 			= 0;
		difficultyEasyMaterial.color	 = tempColor;

		tempColor 				= difficultyNormalMaterial.color;
		tempColor.a 			= 0;
		difficultyNormalMaterial.color	 = tempColor;

		tempColor 				= difficultyHardMaterial.color;
		tempColor.a 			= 0;
		difficultyHardMaterial.color	 = tempColor;


		// The objects are deactivated only after the snap to alpha 0, which keeps them in a state
		// that ShowDifficultyPopup can fade in from 0.
		difficultyTitle.SetActive(false);
		difficultyEasy.SetActive(false);
		difficultyNormal.SetActive(false);
		difficultyHard.SetActive(false);

		isPopupCreated = false;
	}

	/// <summary>
	/// Activates every item of the graphics popup and colors each option pair or triple from
	/// GraphicsState. It then fades all twenty-one item materials in over the same time as the
	/// other popups.
	/// </summary>
	public IEnumerator ShowGraphicsPopup() {
		// The flag is set at the start. Nothing in this coroutine clears it again.
		isPopupCreated = true;

		// All objects are activated before any color or alpha is set. This matters because the
		// fade loop below changes their materials on its first step.
		graphicsTitle.SetActive(true);
		graphicsDisplayTitle.SetActive(true);
		graphicsDisplayResolution.SetActive(true);
		graphicsArrowLeft.SetActive(true);
		graphicsArrowRight.SetActive(true);
		graphicsDisplayFullScreen.SetActive(true);
		graphicsDisplayWindowed.SetActive(true);
		graphicsBloomTitle.SetActive(true);
		graphicsBloomOn.SetActive(true);
		graphicsBloomOff.SetActive(true);
		graphicsCreaseShadingTitle.SetActive(true);
		graphicsCreaseShadingOn.SetActive(true);
		graphicsCreaseShadingOff.SetActive(true);
		graphicsShadowResolutionTitle.SetActive(true);
		graphicsShadowResolutionHigh.SetActive(true);
		graphicsShadowResolutionMedium.SetActive(true);
		graphicsShadowResolutionLow.SetActive(true);
		graphicsAmbientOcclusionTitle.SetActive(true);
		graphicsAmbientOcclusionOn.SetActive(true);
		graphicsAmbientOcclusionOff.SetActive(true);
		graphicsDefault.SetActive(true);
		graphicsApply.SetActive(true);

		// Unlike the music, sound and difficulty popups, each graphics choice sets both states.
		// The selected text becomes white and the others become mid grey, so no stale highlight
		// can remain from an earlier visit.
		if(GraphicsState.Instance.isFullScreen) {
			graphicsDisplayFullScreenTextMesh.color  = Color.white;
			// new Color with three arguments gives an alpha of 1. This grey is therefore fully
			// opaque text, and the visible fade comes only from the material alpha animated below.
			graphicsDisplayWindowedTextMesh.color 	 = new Color(0.5f, 0.5f, 0.5f);	
		} else {
			graphicsDisplayFullScreenTextMesh.color  = new Color(0.5f, 0.5f, 0.5f);
			graphicsDisplayWindowedTextMesh.color 	 = Color.white;			
		}
		
		if(GraphicsState.Instance.isBloomOn) {
			graphicsBloomOnTextMesh.color  			= Color.white;
			graphicsBloomOffTextMesh.color 			= new Color(0.5f, 0.5f, 0.5f);	
		} else {
			graphicsBloomOnTextMesh.color   		= new Color(0.5f, 0.5f, 0.5f);
			graphicsBloomOffTextMesh.color 			= Color.white;
		}

		if(GraphicsState.Instance.isCreaseShadingOn) {
			graphicsCreaseShadingOnTextMesh.color  		= Color.white;
			graphicsCreaseShadingOffTextMesh.color 		= new Color(0.5f, 0.5f, 0.5f);	
		} else {
			graphicsCreaseShadingOnTextMesh.color  		= new Color(0.5f, 0.5f, 0.5f);
			graphicsCreaseShadingOffTextMesh.color 		= Color.white;
		}

		// Exactly one of the three shadow-resolution texts is made white for HIGH, MEDIUM or LOW.
		// If the value is none of these, the three texts keep their earlier colors.
		if(GraphicsState.Instance.shadowResolution == ShadowResolution.HIGH) {
			graphicsShadowResolutionHighTextMesh.color 		= Color.white;
			graphicsShadowResolutionMediumTextMesh.color 	= new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionLowTextMesh.color 		= new Color(0.5f, 0.5f, 0.5f);
		} else if(GraphicsState.Instance.shadowResolution == ShadowResolution.MEDIUM) {
			graphicsShadowResolutionHighTextMesh.color 		= new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionMediumTextMesh.color 	= Color.white;
			graphicsShadowResolutionLowTextMesh.color 		= new Color(0.5f, 0.5f, 0.5f);
		} else if(GraphicsState.Instance.shadowResolution == ShadowResolution.LOW) {
			graphicsShadowResolutionHighTextMesh.color 		= new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionMediumTextMesh.color 	= new Color(0.5f, 0.5f, 0.5f);
			graphicsShadowResolutionLowTextMesh.color 		= Color.white;
		}

		if(GraphicsState.Instance.isAmbientOcclusionOn) {
			graphicsAmbientOcclusionOnTextMesh.color  		= Color.white;
			graphicsAmbientOcclusionOffTextMesh.color 		= new Color(0.5f, 0.5f, 0.5f);	
		} else {
			graphicsAmbientOcclusionOnTextMesh.color  		= new Color(0.5f, 0.5f, 0.5f);
			graphicsAmbientOcclusionOffTextMesh.color 		= Color.white;
		}
		
		// One loop drives all the graphics materials with the same t, so the whole panel fades as
		// a single unit. At 60 fps this takes about 24 steps.
		for(float t=0.0f; t<1.0f; t += Time.deltaTime*2.5f) {
			// Like the other fades, only alpha is replaced, and each material's color comes from
			// reading the material itself. The text-mesh colors chosen above are separate values
			// and are not touched here.
			tempColor 			= graphicsTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsTitleMaterial.color = tempColor;

			tempColor 			= graphicsDisplayTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsDisplayTitleMaterial.color = tempColor;

			tempColor 			= graphicsDisplayResolutionMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsDisplayResolutionMaterial.color	 = tempColor;

			tempColor 			= graphicsArrowLeftMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsArrowLeftMaterial.color 	 = tempColor;

			tempColor 			= graphicsArrowRightMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsArrowRightMaterial.color 	 = tempColor;

			tempColor 			= graphicsDisplayFullScreenMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsDisplayFullScreenMaterial.color	 = tempColor;

			tempColor 			= graphicsDisplayWindowedMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsDisplayWindowedMaterial.color	 = tempColor;

			tempColor 			= graphicsBloomTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsBloomTitleMaterial.color = tempColor;

			tempColor 			= graphicsBloomOnMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsBloomOnMaterial.color	 = tempColor;

			tempColor 			= graphicsBloomOffMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsBloomOffMaterial.color	 = tempColor;

			tempColor 			= graphicsCreaseShadingTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsCreaseShadingTitleMaterial.color = tempColor;

			tempColor 			= graphicsCreaseShadingOnMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsCreaseShadingOnMaterial.color	 = tempColor;

			tempColor 			= graphicsCreaseShadingOffMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsCreaseShadingOffMaterial.color	 = tempColor;

			tempColor 			= graphicsShadowResolutionTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsShadowResolutionTitleMaterial.color = tempColor;

			tempColor 			= graphicsShadowResolutionHighMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsShadowResolutionHighMaterial.color	 = tempColor;

			tempColor 			= graphicsShadowResolutionMediumMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsShadowResolutionMediumMaterial.color	 = tempColor;

			tempColor 			= graphicsShadowResolutionLowMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsShadowResolutionLowMaterial.color	 = tempColor;

			tempColor 			= graphicsAmbientOcclusionTitleMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsAmbientOcclusionTitleMaterial.color = tempColor;

			tempColor 			= graphicsAmbientOcclusionOnMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsAmbientOcclusionOnMaterial.color	 = tempColor;

			tempColor 			= graphicsAmbientOcclusionOffMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsAmbientOcclusionOffMaterial.color	 = tempColor;

			tempColor 			= graphicsDefaultMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsDefaultMaterial.color	 = tempColor;

			tempColor 			= graphicsApplyMaterial.color;
			tempColor.a 		= Mathfx.Linear(0.0f, 1.0f, t);
			graphicsApplyMaterial.color	 = tempColor;
	        // There is one yield per step, after all twenty-one alphas are written, so no frame
	        // shows the panel half updated.
	        yield return new WaitForSeconds(0.01f);
		}

		// Every graphics material is snapped to alpha 1 here, because the loop stops with t just
		// under 1 and would otherwise leave the panel faintly transparent.
		tempColor 				= graphicsTitleMaterial.color;
		tempColor.a 			= 1;
		graphicsTitleMaterial.color = tempColor;

		tempColor 				= graphicsDisplayTitleMaterial.color;
		tempColor.a 			= 1;
		graphicsDisplayTitleMaterial.color = tempColor;

		tempColor 				= graphicsDisplayResolutionMaterial.color;
		tempColor.a 			= 1;
		graphicsDisplayResolutionMaterial.color	 = tempColor;

		tempColor 				= graphicsArrowLeftMaterial.color;
		tempColor.a 			= 1;
		graphicsArrowLeftMaterial.color 	 = tempColor;

		tempColor 				= graphicsArrowRightMaterial.color;
		tempColor.a 			= 1;
		graphicsArrowRightMaterial.color 	 = tempColor;

		tempColor 				= graphicsDisplayFullScreenMaterial.color;
		tempColor.a 			= 1;
		graphicsDisplayFullScreenMaterial.color	 = tempColor;

		tempColor 				= graphicsDisplayWindowedMaterial.color;
		tempColor.a 			= 1;
		graphicsDisplayWindowedMaterial.color	 = tempColor;

		tempColor 				= graphicsBloomTitleMaterial.color;
		tempColor.a 			= 1;
		graphicsBloomTitleMaterial.color = tempColor;

		tempColor 				= graphicsBloomOnMaterial.color;
		tempColor.a 			= 1;
		graphicsBloomOnMaterial.color	 = tempColor;

		tempColor 				= graphicsBloomOffMaterial.color;
		tempColor.a 			= 1;
		graphicsBloomOffMaterial.color	 = tempColor;

		tempColor 				= graphicsCreaseShadingTitleMaterial.color;
		tempColor.a 			= 1;
		graphicsCreaseShadingTitleMaterial.color = tempColor;

		tempColor 				= graphicsCreaseShadingOnMaterial.color;
		tempColor.a 			= 1;
		graphicsCreaseShadingOnMaterial.color	 = tempColor;

		tempColor 				= graphicsCreaseShadingOffMaterial.color;
		tempColor.a 			= 1;
		graphicsCreaseShadingOffMaterial.color	 = tempColor;


		tempColor 				= graphicsShadowResolutionTitleMaterial.color;
		tempColor.a 			= 1;
		graphicsShadowResolutionTitleMaterial.color = tempColor;

		tempColor 				= graphicsShadowResolutionHighMaterial.color;
		tempColor.a 			= 1;
		graphicsShadowResolutionHighMaterial.color	 = tempColor;

		tempColor 				= graphicsShadowResolutionMediumMaterial.color;
		tempColor.a 			= 1;
		graphicsShadowResolutionMediumMaterial.color	 = tempColor;

		tempColor 				= graphicsShadowResolutionLowMaterial.color;
		tempColor.a 			= 1;
		graphicsShadowResolutionLowMaterial.color	 = tempColor;

		tempColor 				= graphicsAmbientOcclusionTitleMaterial.color;
		tempColor.a 			= 1;
		graphicsAmbientOcclusionTitleMaterial.color = tempColor;

		tempColor 				= graphicsAmbientOcclusionOnMaterial.color;
		tempColor.a 			= 1;
		graphicsAmbientOcclusionOnMaterial.color	 = tempColor;

		tempColor 				= graphicsAmbientOcclusionOffMaterial.color;
		tempColor.a 			= 1;
		graphicsAmbientOcclusionOffMaterial.color	 = tempColor;

		tempColor 				= graphicsDefaultMaterial.color;
		tempColor.a 			= 1;
		graphicsDefaultMaterial.color	 = tempColor;

		tempColor 				= graphicsApplyMaterial.color;
		tempColor.a 			= 1;
		graphicsApplyMaterial.color	 = tempColor;
	}

	
}
