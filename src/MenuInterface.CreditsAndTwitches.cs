/*
 * Drives the menu's credits page and button feedback with coroutines that raise a 0–1 progress
 * value by scaled frame time and pass it to Mathfx easing calls. FadeOutCredits slides the credits
 * entries to their out positions, fades their materials' alpha to zero and then deactivates them.
 * ShowHoverInCredits places the shared hover highlight on the first credits entry, and
 * MoveHoverInCredits then eases it toward whichever entry's instance ID is passed in. Both read
 * and write hover fields shared with the rest of the partial class. The Twitch coroutines give one
 * button a short press-and-release scale pulse, and every loop ends by snapping to its final
 * values because the last sample inside the loop is below 1.
 */
using UnityEngine;
using System.Collections;
using Rewired;

public partial class MenuInterface {
	/// <summary>
	/// Coroutine, so it must be started with StartCoroutine. Progress i rises by Time.deltaTime *
	/// 2.5 per resumed step, so the fade takes about 0.4 seconds of game time. At 60 fps each step
	/// adds about 0.0417, giving roughly 24 steps. Positions and alphas share the same progress but
	/// use different easing calls.
	/// </summary>
	public IEnumerator FadeOutCredits () {
		float i = 0;
		while (i < 1) {
			// Each component is eased on its own with the same progress i, since the easing calls
			// here take single floats rather than vectors.
			creditsLogoTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (creditsLogoInPosition.x, creditsLogoOutPosition.x, i), Mathfx.EaseInQuad (creditsLogoInPosition.y, creditsLogoInPosition.y, i), Mathfx.EaseInQuad (creditsLogoInPosition.z, creditsLogoOutPosition.z, i));
			rateUsTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (rateUsInPosition.x, rateUsOutPosition.x, i), Mathfx.EaseInQuad (rateUsInPosition.y, rateUsInPosition.y, i), Mathfx.EaseInQuad (rateUsInPosition.z, rateUsOutPosition.z, i));
			watchUsTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (watchUsInPosition.x, watchUsOutPosition.x, i), Mathfx.EaseInQuad (watchUsInPosition.y, watchUsInPosition.y, i), Mathfx.EaseInQuad (watchUsInPosition.z, watchUsOutPosition.z, i));
			followUsTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (followUsInPosition.x, followUsOutPosition.x, i), Mathfx.EaseInQuad (followUsInPosition.y, followUsInPosition.y, i), Mathfx.EaseInQuad (followUsInPosition.z, followUsOutPosition.z, i));
			likeUsTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (likeUsInPosition.x, likeUsOutPosition.x, i), Mathfx.EaseInQuad (likeUsInPosition.y, likeUsInPosition.y, i), Mathfx.EaseInQuad (likeUsInPosition.z, likeUsOutPosition.z, i));
			mailUsTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (mailUsInPosition.x, mailUsOutPosition.x, i), Mathfx.EaseInQuad (mailUsInPosition.y, mailUsInPosition.y, i), Mathfx.EaseInQuad (mailUsInPosition.z, mailUsOutPosition.z, i));
			ixnoRexMusicTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (ixnoRexMusicInPosition.x, ixnoRexMusicOutPosition.x, i), Mathfx.EaseInQuad (ixnoRexMusicInPosition.y, ixnoRexMusicOutPosition.y, i), Mathfx.EaseInQuad (ixnoRexMusicInPosition.z, ixnoRexMusicOutPosition.z, i));
			talsazoLogoSmallTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (talsazoLogoSmallInPosition.x, talsazoLogoSmallOutPosition.x, i), Mathfx.EaseInQuad (talsazoLogoSmallInPosition.y, talsazoLogoSmallOutPosition.y, i), Mathfx.EaseInQuad (talsazoLogoSmallInPosition.z, talsazoLogoSmallOutPosition.z, i));
			backCreditsTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (backCreditsInPosition.x, backCreditsOutPosition.x, i), Mathfx.EaseInQuad (backCreditsInPosition.y, backCreditsOutPosition.y, i), Mathfx.EaseInQuad (backCreditsInPosition.z, backCreditsOutPosition.z, i));
			// Material.color returns a Color struct copy, so the alpha is changed on tempColor and
			// written back. Assigning to the alpha of the getter's result directly would not
			// compile.
			tempColor = creditsLogoMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			creditsLogoMaterial.color = tempColor;
			tempColor = creditsLogoOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			creditsLogoOutlineMaterial.color = tempColor;
			tempColor = rateUsMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			rateUsMaterial.color = tempColor;
			tempColor = rateUsOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			rateUsOutlineMaterial.color = tempColor;
			tempColor = watchUsMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			watchUsMaterial.color = tempColor;
			tempColor = watchUsOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			watchUsOutlineMaterial.color = tempColor;
			tempColor = followUsMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			followUsMaterial.color = tempColor;
			tempColor = followUsOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			followUsOutlineMaterial.color = tempColor;
			tempColor = likeUsMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			likeUsMaterial.color = tempColor;
			tempColor = likeUsOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			likeUsOutlineMaterial.color = tempColor;
			tempColor = mailUsMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			mailUsMaterial.color = tempColor;
			tempColor = mailUsOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			mailUsOutlineMaterial.color = tempColor;
			tempColor = ixnoRexMusicMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			ixnoRexMusicMaterial.color = tempColor;
			tempColor = ixnoRexMusicOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			ixnoRexMusicOutlineMaterial.color = tempColor;
			tempColor = talsazoLogoSmallMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			talsazoLogoSmallMaterial.color = tempColor;
			tempColor = creatorMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			creatorMaterial.color = tempColor;
			tempColor = creatorOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			creatorOutlineMaterial.color = tempColor;
			tempColor = backCreditsMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			backCreditsMaterial.color = tempColor;
			tempColor = backCreditsOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1f, 0f, i);
			backCreditsOutlineMaterial.color = tempColor;
			// WaitForSeconds resumes no earlier than 0.01 s later and is scaled by Time.timeScale,
			// so with a time scale of zero the coroutine stalls. Progress uses the resumed frame's
			// deltaTime, so the fade length follows game time rather than step count.
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 2.5f;
		}
		
		// The loop exits after drawing a progress below 1, so the exact out positions and zero
		// alpha are set here.
		creditsLogoTransform.localPosition = creditsLogoOutPosition;
		rateUsTransform.localPosition = rateUsOutPosition;
		watchUsTransform.localPosition = watchUsOutPosition;
		followUsTransform.localPosition = followUsOutPosition;
		likeUsTransform.localPosition = likeUsOutPosition;
		mailUsTransform.localPosition = mailUsOutPosition;
		ixnoRexMusicTransform.localPosition = ixnoRexMusicOutPosition;
		talsazoLogoSmallTransform.localPosition = talsazoLogoSmallOutPosition;
		backCreditsTransform.localPosition = backCreditsOutPosition;
		tempColor = creditsLogoMaterial.color;
		tempColor.a = 0f;
		creditsLogoMaterial.color = tempColor;
		tempColor = creditsLogoOutlineMaterial.color;
		tempColor.a = 0f;
		creditsLogoOutlineMaterial.color = tempColor;
		tempColor = rateUsMaterial.color;
		tempColor.a = 0f;
		rateUsMaterial.color = tempColor;
		tempColor = rateUsOutlineMaterial.color;
		tempColor.a = 0f;
		rateUsOutlineMaterial.color = tempColor;
		tempColor = watchUsMaterial.color;
		tempColor.a = 0f;
		watchUsMaterial.color = tempColor;
		tempColor = watchUsOutlineMaterial.color;
		tempColor.a = 0f;
		watchUsOutlineMaterial.color = tempColor;
		tempColor = followUsMaterial.color;
		tempColor.a = 0f;
		followUsMaterial.color = tempColor;
		tempColor = followUsOutlineMaterial.color;
		tempColor.a = 0f;
		followUsOutlineMaterial.color = tempColor;
		tempColor = likeUsMaterial.color;
		tempColor.a = 0f;
		likeUsMaterial.color = tempColor;
		tempColor = likeUsOutlineMaterial.color;
		tempColor.a = 0f;
		likeUsOutlineMaterial.color = tempColor;
		tempColor = mailUsMaterial.color;
		tempColor.a = 0f;
		mailUsMaterial.color = tempColor;
		tempColor = mailUsOutlineMaterial.color;
		tempColor.a = 0f;
		mailUsOutlineMaterial.color = tempColor;
		tempColor = ixnoRexMusicMaterial.color;
		tempColor.a = 0f;
		ixnoRexMusicMaterial.color = tempColor;
		tempColor = ixnoRexMusicOutlineMaterial.color;
		tempColor.a = 0f;
		ixnoRexMusicOutlineMaterial.color = tempColor;
		tempColor = talsazoLogoSmallMaterial.color;
		tempColor.a = 0f;
		talsazoLogoSmallMaterial.color = tempColor;
		tempColor = creatorMaterial.color;
		tempColor.a = 0f;
		creatorMaterial.color = tempColor;
		tempColor = creatorOutlineMaterial.color;
		tempColor.a = 0f;
		creatorOutlineMaterial.color = tempColor;
		tempColor = backCreditsMaterial.color;
		tempColor.a = 0f;
		backCreditsMaterial.color = tempColor;
		tempColor = backCreditsOutlineMaterial.color;
		tempColor.a = 0f;
		backCreditsOutlineMaterial.color = tempColor;
		// Once transparent, the entries and their outlines are deactivated. Anything that shows
		// them again must reactivate them and also restore alpha, which is left at zero.
		creditsLogo.SetActive (false);
		creditsLogoOutline.SetActive (false);
		rateUs.SetActive (false);
		rateUsOutline.SetActive (false);
		watchUs.SetActive (false);
		watchUsOutline.SetActive (false);
		followUs.SetActive (false);
		followUsOutline.SetActive (false);
		likeUs.SetActive (false);
		likeUsOutline.SetActive (false);
		mailUs.SetActive (false);
		mailUsOutline.SetActive (false);
		ixnoRexMusic.SetActive (false);
		ixnoRexMusicOutline.SetActive (false);
		talsazoLogoSmall.SetActive (false);
		creator.SetActive (false);
		creatorOutline.SetActive (false);
		backCredits.SetActive (false);
		backCreditsOutline.SetActive (false);
	}
	
	//mouse
	public void ShowHoverInCredits () {
		// Starts the highlight on the rate-us entry by copying its local position and rotation, so
		// a later MoveHoverInCredits eases from there.
		hoverCenterTransform.localPosition = rateUsTransform.localPosition;
		hoverCenterTransform.localRotation = rateUsTransform.localRotation;
		
		// Width is the entry's width padded by HOVER_OFFSET_WIDTH, height matches the entry, and z
		// is fixed at 1. For example, a width of 3 with an offset of 0.5 gives an x scale of 3.5.
		hoverCenterTransform.localScale = new Vector3 (rateUsWidth + HOVER_OFFSET_WIDTH, rateUsHeight, 1);
		
		hoverCenter.SetActive (true);
	}
	
	/// <summary>
	/// The start pose is captured first, so a move begins from wherever the highlight currently
	/// sits, including part-way through an earlier move.
	/// </summary>
	public IEnumerator MoveHoverInCredits (int instanceID) {
		tempHoverPosition = hoverCenterTransform.localPosition;
		tempHoverRotation = hoverCenterTransform.localRotation;
		tempHoverScale = hoverCenterTransform.localScale;
		
		// The ID is checked against the cached instance IDs in a fixed chain. If none match, the
		// target fields keep whatever an earlier call left in them.
		if (instanceID == rateUsInstanceID) {
			targetHoverPosition = rateUsTransform.localPosition;
			targetHoverRotation = rateUsTransform.localRotation;
			targetHoverWidth = rateUsWidth;
			targetHoverHeight = rateUsHeight;
		} else if (instanceID == watchUsInstanceID) {
			targetHoverPosition = watchUsTransform.localPosition;
			targetHoverRotation = watchUsTransform.localRotation;
			targetHoverWidth = watchUsWidth;
			targetHoverHeight = watchUsHeight;
		} else if (instanceID == followUsInstanceID) {
			targetHoverPosition = followUsTransform.localPosition;
			targetHoverRotation = followUsTransform.localRotation;
			targetHoverWidth = followUsWidth;
			targetHoverHeight = followUsHeight;
		} else if (instanceID == likeUsInstanceID) {
			targetHoverPosition = likeUsTransform.localPosition;
			targetHoverRotation = likeUsTransform.localRotation;
			targetHoverWidth = likeUsWidth;
			targetHoverHeight = likeUsHeight;
		} else if (instanceID == mailUsInstanceID) {
			targetHoverPosition = mailUsTransform.localPosition;
			targetHoverRotation = mailUsTransform.localRotation;
			targetHoverWidth = mailUsWidth;
			targetHoverHeight = mailUsHeight;
		} else if (instanceID == ixnoRexMusicInstanceID) {
			targetHoverPosition = ixnoRexMusicTransform.localPosition;
			targetHoverRotation = ixnoRexMusicTransform.localRotation;
			targetHoverWidth = ixnoRexMusicWidth;
			targetHoverHeight = ixnoRexMusicHeight;
		} else if (instanceID == talsazoLogoSmallInstanceID) {
			targetHoverPosition = talsazoLogoSmallTransform.localPosition;
			targetHoverRotation = ixnoRexMusicTransform.localRotation;
			targetHoverWidth = talsazoLogoSmallWidth;
			targetHoverHeight = talsazoLogoSmallHeight;
		}
		
		// The padding is added after an entry is chosen, so every entry gets the same extra width,
		// matching ShowHoverInCredits.
		targetHoverWidth += HOVER_OFFSET_WIDTH;
		
		// Progress grows by deltaTime * 20, so a move lasts about 0.05 s, or roughly three steps
		// at 60 fps.
		float i = 0;
		while (i < 1f) {
			hoverCenterTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (tempHoverPosition.x, targetHoverPosition.x, i), Mathfx.EaseOutCubic (tempHoverPosition.y, targetHoverPosition.y, i), Mathfx.EaseOutCubic (tempHoverPosition.z, targetHoverPosition.z, i));
			// Quaternion.Slerp clamps its t to 0–1, so the rotation stays between the two
			// orientations.
			hoverCenterTransform.localRotation = Quaternion.Slerp (tempHoverRotation, targetHoverRotation, i);
			// Only x is eased. Height jumps straight to the target, and z is kept from the
			// starting scale.
			hoverCenterTransform.localScale = new Vector3 (Mathfx.EaseOutBack (tempHoverScale.x, targetHoverWidth, i), targetHoverHeight, tempHoverScale.z);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 20f;
		}
		
		// Snaps to the exact target, since the loop's last sample has progress below 1.
		hoverCenterTransform.localPosition = targetHoverPosition;
		hoverCenterTransform.localRotation = targetHoverRotation;
		hoverCenterTransform.localScale = new Vector3 (targetHoverWidth, targetHoverHeight, tempHoverScale.z);
	}
	
	//keyboard/controller
	public int GetCurrentSelectionAlignIndex () {
		// Returns element 0 of currentAlignIndex, an array filled elsewhere in the partial class.
		// If the array is empty, an IndexOutOfRangeException is thrown.
		return (currentAlignIndex[0]);
	}
	
	public int GetCurrentGalleryAlignIndex () {
		// Reads element 2 of the same array, so the array needs at least three entries.
		return (currentAlignIndex[2]);
	}
	
	public void HideHoverCenter () {
		// Only hides the highlight and leaves its transform as is. ShowHoverInCredits or a later
		// move sets its placement again.
		hoverCenter.SetActive (false);
	}
	
	public void HideHoverRight () {
		hoverRight.SetActive (false);
	}
	
	//animations
	public IEnumerator TwitchSinglePlayer () {
		// Two-phase pulse: EaseOutCubic from titleMainButtonScale to titleMainButtonPressedScale,
		// then EaseInQuad back. Each phase advances by deltaTime * 12.5, about 0.08 s, so the
		// whole pulse lasts about 0.16 s, roughly five steps per phase at 60 fps.
		float i;
		i = 0;
		while (i < 1f) {
			singlePlayerTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (titleMainButtonScale, titleMainButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		// Progress is reset so the return phase runs its own full 0–1 range.
		i = 0;
		while (i < 1f) {
			singlePlayerTransform.localScale = Vector3.one * Mathfx.EaseInQuad (titleMainButtonPressedScale, titleMainButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		// Restores the exact rest scale, since neither loop samples progress 1.
		singlePlayerTransform.localScale = Vector3.one * titleMainButtonScale;
	}
	
	/// <summary>
	/// Same two-phase pulse as TwitchSinglePlayer, applied to the local speedrace button with the
	/// main-button scales.
	/// </summary>
	public IEnumerator TwitchLocalSpeedrace () {
		float i;
		i = 0;
		while (i < 1f) {
			localSpeedraceTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (titleMainButtonScale, titleMainButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			localSpeedraceTransform.localScale = Vector3.one * Mathfx.EaseInQuad (titleMainButtonPressedScale, titleMainButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		localSpeedraceTransform.localScale = Vector3.one * titleMainButtonScale;
	}
	
	/// <summary>
	/// Same main-button pulse, applied to the online speedrace button.
	/// </summary>
	public IEnumerator TwitchOnlineSpeedrace () {
		float i;
		i = 0;
		while (i < 1f) {
			onlineSpeedraceTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (titleMainButtonScale, titleMainButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			onlineSpeedraceTransform.localScale = Vector3.one * Mathfx.EaseInQuad (titleMainButtonPressedScale, titleMainButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		onlineSpeedraceTransform.localScale = Vector3.one * titleMainButtonScale;
	}
	
	/// <summary>
	/// Uses literal scales instead of shared fields: 0.035 at rest and 0.0325 pressed, a dip of
	/// 0.0025 or about 7 percent.
	/// </summary>
	public IEnumerator TwitchBackSelection () {
		float i;
		i = 0;
		while (i < 1f) {
			backSelectionTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (0.035f, 0.0325f, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			backSelectionTransform.localScale = Vector3.one * Mathfx.EaseInQuad (0.0325f, 0.035f, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		// Ends at the 0.035 literal. This value has to match the button's rest scale used
		// elsewhere, or the button changes size after a press.
		backSelectionTransform.localScale = Vector3.one * 0.035f;
	}
	
	/// <summary>
	/// Side-button pulse using titleSideButtonScale and its pressed value, with the same timing as
	/// the main-button pulses.
	/// </summary>
	public IEnumerator TwitchHelp () {
		float i;
		i = 0;
		while (i < 1f) {
			helpTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (titleSideButtonScale, titleSideButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			helpTransform.localScale = Vector3.one * Mathfx.EaseInQuad (titleSideButtonPressedScale, titleSideButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		helpTransform.localScale = Vector3.one * titleSideButtonScale;
	}
	
	/// <summary>
	/// Back-button pulse using backScale and backPressedScale, the same pair that TwitchBackGallery
	/// uses.
	/// </summary>
	public IEnumerator TwitchBackHelp () {
		float i;
		i = 0;
		while (i < 1f) {
			backHelpTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (backScale, backPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			backHelpTransform.localScale = Vector3.one * Mathfx.EaseInQuad (backPressedScale, backScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		backHelpTransform.localScale = Vector3.one * backScale;
	}
	
	/// <summary>
	/// Same side-button pulse as TwitchHelp, applied to the options button.
	/// </summary>
	public IEnumerator TwitchOptions () {
		float i;
		i = 0;
		while (i < 1f) {
			optionsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (titleSideButtonScale, titleSideButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			optionsTransform.localScale = Vector3.one * Mathfx.EaseInQuad (titleSideButtonPressedScale, titleSideButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		optionsTransform.localScale = Vector3.one * titleSideButtonScale;
	}
	
	/// <summary>
	/// Options-page pulse between optionsButtonScale and optionsButtonPressedScale. Unlike the
	/// title buttons, the return phase also uses EaseOutCubic, so release and press follow the same
	/// curve shape.
	/// </summary>
	public IEnumerator TwitchMusic () {
		float i;
		i = 0;
		while (i < 1f) {
			musicTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonScale, optionsButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			musicTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonPressedScale, optionsButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		// Snaps to optionsButtonScale, shared by all six options-page buttons, so changing that
		// field resizes them all.
		musicTransform.localScale = Vector3.one * optionsButtonScale;
	}
	
	/// <summary>
	/// Same options-page pulse as TwitchMusic, applied to the sound button.
	/// </summary>
	public IEnumerator TwitchSound () {
		float i;
		i = 0;
		while (i < 1f) {
			soundTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonScale, optionsButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			soundTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonPressedScale, optionsButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		soundTransform.localScale = Vector3.one * optionsButtonScale;
	}
	
	/// <summary>
	/// Same options-page pulse, applied to the difficulty button.
	/// </summary>
	public IEnumerator TwitchDifficulty () {
		float i;
		i = 0;
		while (i < 1f) {
			difficultyTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonScale, optionsButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			difficultyTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonPressedScale, optionsButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		difficultyTransform.localScale = Vector3.one * optionsButtonScale;
	}
	
	/// <summary>
	/// Same options-page pulse, applied to the graphics button.
	/// </summary>
	public IEnumerator TwitchGraphics () {
		float i;
		i = 0;
		while (i < 1f) {
			graphicsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonScale, optionsButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			graphicsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonPressedScale, optionsButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		graphicsTransform.localScale = Vector3.one * optionsButtonScale;
	}
	
	/// <summary>
	/// Same options-page pulse, applied to the controls button.
	/// </summary>
	public IEnumerator TwitchControls () {
		float i;
		i = 0;
		while (i < 1f) {
			controlsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonScale, optionsButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			controlsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonPressedScale, optionsButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		controlsTransform.localScale = Vector3.one * optionsButtonScale;
	}
	
	/// <summary>
	/// Same options-page pulse, applied to the language button.
	/// </summary>
	public IEnumerator TwitchLanguage () {
		float i;
		i = 0;
		while (i < 1f) {
			languageTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonScale, optionsButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			languageTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (optionsButtonPressedScale, optionsButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		languageTransform.localScale = Vector3.one * optionsButtonScale;
	}
	
	/// <summary>
	/// Literal scales again: 0.0425 at rest and 0.04 pressed, a dip of 0.0025. The final snap uses
	/// 0.0425.
	/// </summary>
	public IEnumerator TwitchBackOptions () {
		float i;
		i = 0;
		while (i < 1f) {
			backOptionsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (0.0425f, 0.04f, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			backOptionsTransform.localScale = Vector3.one * Mathfx.EaseInQuad (0.04f, 0.0425f, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		backOptionsTransform.localScale = Vector3.one * 0.0425f;
	}
	
	/// <summary>
	/// Gallery side-button pulse, the same shape as TwitchHelp and TwitchOptions.
	/// </summary>
	public IEnumerator TwitchGallery () {
		float i;
		i = 0;
		while (i < 1f) {
			galleryTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (titleSideButtonScale, titleSideButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			galleryTransform.localScale = Vector3.one * Mathfx.EaseInQuad (titleSideButtonPressedScale, titleSideButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		galleryTransform.localScale = Vector3.one * titleSideButtonScale;
	}
	
	/// <summary>
	/// Back-button pulse on the gallery page, using backScale and backPressedScale.
	/// </summary>
	public IEnumerator TwitchBackGallery () {
		float i;
		i = 0;
		while (i < 1f) {
			backGalleryTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (backScale, backPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			backGalleryTransform.localScale = Vector3.one * Mathfx.EaseInQuad (backPressedScale, backScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		backGalleryTransform.localScale = Vector3.one * backScale;
	}
	
	/// <summary>
	/// Credits side-button pulse. It scales creditsTransform, which is separate from the credits
	/// entries that FadeOutCredits moves.
	/// </summary>
	public IEnumerator TwitchCredits () {
		float i;
		i = 0;
		while (i < 1f) {
			creditsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (titleSideButtonScale, titleSideButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
			
		i = 0;
		while (i < 1f) {
			creditsTransform.localScale = Vector3.one * Mathfx.EaseInQuad (titleSideButtonPressedScale, titleSideButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}

		creditsTransform.localScale = Vector3.one * titleSideButtonScale;
	}

	/// <summary>
	/// Pulses the rate-us entry with creditsButtonScale. It writes only localScale, while the hover
	/// methods read only that transform's position and rotation, so the two do not write the same
	/// property.
	/// </summary>
	public IEnumerator TwitchRateUs () {
		float i;
		i = 0;
		while (i < 1f) {
			rateUsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (creditsButtonScale, creditsButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		i = 0;
		while (i < 1f) {
			rateUsTransform.localScale = Vector3.one * Mathfx.EaseInQuad (creditsButtonPressedScale, creditsButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		// Restores creditsButtonScale, the rest scale shared by the credits entries.
		rateUsTransform.localScale = Vector3.one * creditsButtonScale;
	}

	/// <summary>
	/// Same credits-entry pulse as TwitchRateUs, applied to the watch-us entry.
	/// </summary>
	public IEnumerator TwitchWatchUs () {
		float i;
		i = 0;
		while (i < 1f) {
			watchUsTransform.localScale = Vector3.one * Mathfx.EaseOutCubic (creditsButtonScale, creditsButtonPressedScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		i = 0;
		while (i < 1f) {
			watchUsTransform.localScale = Vector3.one * Mathfx.EaseInQuad (creditsButtonPressedScale, creditsButtonScale, i);
			yield return new WaitForSeconds (0.01f);
			i += Time.deltaTime * 12.5f;
		}
		
		watchUsTransform.localScale = Vector3.one * creditsButtonScale;
	}
}
