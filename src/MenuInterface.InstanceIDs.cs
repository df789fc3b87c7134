/*
 * Exposes the cached instance IDs of the menu objects, toggles an invitation suffix on the online
 * speedrace label, and runs the coroutines that fade the black layer, the title screen and the
 * stage selection screen and slide the hover highlight between title entries. The label width and
 * height fields measured here feed the hover sizing in ShowHoverInTitle and MoveHoverInTitle, so a
 * label's text must be changed before the hover is placed on it. Every coroutine follows the same
 * pattern: advance a step by Time.deltaTime times a rate, write interpolated values, yield about
 * 0.01 seconds, and once step reaches 1 snap to the exact end values. The shared tempColor and
 * temp/target hover fields are scratch state, so two coroutines that use them interleave only
 * between yields. ShowInvitation and HideInvitation must alternate, because hiding removes exactly
 * as many characters as showing appended.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Rewired;
using System.Collections;
public partial class MenuInterface : MonoBehaviour
{ 
	/// <summary>
	/// These getters return the stored IDs. ShowHoverInTitle and MoveHoverInTitle compare their
	/// argument against these same fields to pick a target.
	/// </summary>
	public int GetSinglePlayerInstanceID ()
	{
		return singlePlayerInstanceID;
	}

	public int GetLocalSpeedraceInstanceID ()
	{
		return localSpeedraceInstanceID;
	}

	public int GetOnlineSpeedraceInstanceID ()
	{
		return onlineSpeedraceInstanceID;
	}

	public int GetMapStageInstanceID (int index)
	{
		// The index is not checked here, so an index outside the stored collection throws.
		return mapStageInstanceID [index];
	}

	public int GetBackSelectionInstanceID ()
	{
		return backSelectionInstanceID;
	}

	public int GetHelpInstanceID ()
	{
		return helpInstanceID;
	}

	public int GetBackHelpInstanceID ()
	{
		return backHelpInstanceID;
	}

	public int GetOptionsInstanceID ()
	{
		return optionsInstanceID;
	}

	public int GetMusicInstanceID ()
	{
		return musicInstanceID;
	}

	public int GetSoundInstanceID ()
	{
		return soundInstanceID;
	}

	public int GetDifficultyInstanceID ()
	{
		return difficultyInstanceID;
	}

	public int GetGraphicsInstanceID ()
	{
		return graphicsInstanceID;
	}

	public int GetControlsInstanceID ()
	{
		return controlsInstanceID;
	}

	public int GetLanguageInstanceID ()
	{
		return languageInstanceID;
	}

	public int GetBackOptionsInstanceID ()
	{
		return backOptionsInstanceID;
	}

	public int GetGalleryInstanceID ()
	{
		return galleryInstanceID;
	}

	public int GetGalleryImageInstanceID (int index)
	{
		// As with map stages, an out-of-range index throws instead of returning a default.
		return galleryImageInstanceID [index];
	}

	public int GetBackGalleryInstanceID ()
	{
		return backGalleryInstanceID;
	}

	public int GetCreditsInstanceID ()
	{
		return creditsInstanceID;
	}

	public int GetRateUsInstanceID ()
	{
		return rateUsInstanceID;
	}

	public int GetWatchUsInstanceID ()
	{
		return watchUsInstanceID;
	}

	public int GetFollowUsInstanceID ()
	{
		return followUsInstanceID;
	}

	public int GetLikeUsInstanceID ()
	{
		return likeUsInstanceID;
	}

	public int GetMailUsInstanceID ()
	{
		return mailUsInstanceID;
	}

	public int GetTalsazoLogoSmallInstanceID ()
	{
		return talsazoLogoSmallInstanceID;
	}

	public int GetIxnoRexMusicInstanceID ()
	{
		return ixnoRexMusicInstanceID;
	}

	public int GetBackCreditsInstanceID ()
	{
		return backCreditsInstanceID;
	}

	/*!
	\fn IsInvitationShown ()
	\brief Is invitation text shown in title
	\return true if invitation text is shown in title, otherwise false
	*/
	public bool IsInvitationShown ()
	{
		// This reflects the last Show/HideInvitation call and is set even when the label had no
		// TextMesh, so it can be true while the text is unchanged.
		return isInvitationShown;
	}

	/*!
	\fn ShowInvitation ()
	\brief Show invitation text in title
	*/
	public void ShowInvitation ()
	{
		// Obtain text mesh of invitation
		TextMesh invitationTextMesh = onlineSpeedrace.GetComponent <TextMesh> ();
		// If the label has no TextMesh, the text, the measured size and the hover are left
		// untouched, but the flag below is still set.
		if (invitationTextMesh != null)
		{
			// Append text of invitation
			invitationTextMesh.text += INVITATION_INDICATOR;
			// Sync invitation text in the outline
			TextMesh invitationOutlineTextMesh = onlineSpeedraceOutline.GetComponent <TextMesh> ();
			if (invitationOutlineTextMesh != null)
			{
				// The outline copies the whole label text so both meshes keep the same characters
				// and width.
				invitationOutlineTextMesh.text = invitationTextMesh.text;
			}
			// Get width and height of mesh
			Bounds invitationBounds = invitationTextMesh.GetComponent <Renderer> ().bounds;
			// These cached sizes are what ShowHoverInTitle and MoveHoverInTitle read, so they must
			// be refreshed before the hover is resized below.
			onlineSpeedraceWidth = Mathf.Abs (invitationBounds.max.x - invitationBounds.min.x);
			onlineSpeedraceHeight = Mathf.Abs (invitationBounds.max.y - invitationBounds.min.y);
			// Check if hover is shown
			if (hoverCenterTransform.localPosition.Equals (onlineSpeedraceTransform.localPosition))
			{
				// Save active state of hover
				bool hoverIsActive = hoverCenter.activeSelf;
				// Show hover
				ShowHoverInTitle (onlineSpeedraceInstanceID);
				// Restore active state of hover
				hoverCenter.SetActive (hoverIsActive);
			}
		}
		// Set state to invitation shown
		isInvitationShown = true;
	}

	/*!
	\fn HideInvitation ()
	\brief Hide invitation text in title
	*/
	public void HideInvitation ()
	{
		// Obtain text mesh of invitation
		TextMesh invitationTextMesh = onlineSpeedrace.GetComponent <TextMesh> ();
		// As in ShowInvitation, a missing TextMesh skips the text change but the flag is still
		// cleared.
		if (invitationTextMesh != null)
		{
			// Retract text of invitation
			string invitationBuffer = invitationTextMesh.text;
			// This cuts the last INVITATION_INDICATOR.Length characters without checking what they
			// are, so it requires a preceding ShowInvitation. If the text is shorter than the
			// indicator, Substring throws ArgumentOutOfRangeException.
			invitationTextMesh.text = invitationBuffer.Substring (0, invitationBuffer.Length - INVITATION_INDICATOR.Length);
			// Sync invitation text in the outline
			TextMesh invitationOutlineTextMesh = onlineSpeedraceOutline.GetComponent <TextMesh> ();
			if (invitationOutlineTextMesh != null)
			{
				// This keeps the outline identical to the shortened label.
				invitationOutlineTextMesh.text = invitationTextMesh.text;
			}
			// Get width and height of mesh
			Bounds invitationBounds = invitationTextMesh.GetComponent <Renderer> ().bounds;
			// The size is re-measured so the hover shrinks back to the shorter label.
			onlineSpeedraceWidth = Mathf.Abs (invitationBounds.max.x - invitationBounds.min.x);
			onlineSpeedraceHeight = Mathf.Abs (invitationBounds.max.y - invitationBounds.min.y);
			// Check if hover is shown
			if (hoverCenterTransform.localPosition.Equals (onlineSpeedraceTransform.localPosition))
			{
				// Save active state of hover
				bool hoverIsActive = hoverCenter.activeSelf;
				// Show hover
				ShowHoverInTitle (onlineSpeedraceInstanceID);
				// Restore active state of hover
				hoverCenter.SetActive (hoverIsActive);
			}
		}
		// Set state to no invitation shown
		isInvitationShown = false;
	}
	
	/*!
	\fn ShowBlackLayer ()
	\brief Show black screen layer
	*/
	public IEnumerator ShowBlackLayer ()
	{
		// Show black screen
		blackLayer.SetActive (true);
		// The rate of 2.5 per second gives about 0.4 seconds. At 60 fps, deltaTime is about
		// 0.0167, so step grows about 0.042 per pass, which is roughly 24 passes.
		float step = 0.0f;
		while (step < 1.0f)
		{
			// Fade in black screen
			tempColor = blackLayerMaterial.color;
			// The layer is active before the first write, so its first rendered frame uses the
			// step-0 alpha.
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			blackLayerMaterial.color = tempColor;
			// WaitForSeconds resumes on a frame after 0.01 seconds. The step grows by frame time
			// rather than by 0.01, so the fade length follows real time.
			yield return new WaitForSeconds (0.01f);
			step += Time.deltaTime * 2.5f;
		}
		// Perfect appear
		tempColor = blackLayerMaterial.color;
		// The last loop pass wrote an alpha for some step below 1, so the alpha is forced to
		// exactly 1 here.
		tempColor.a = 1.0f;
		blackLayerMaterial.color = tempColor;
	}
	
	/*!
	\fn HideBlackLayer ()
	\brief Hide black screen layer
	*/
	public IEnumerator HideBlackLayer ()
	{
		// This mirrors ShowBlackLayer at the same rate, so both fades last about 0.4 seconds.
		float step = 0.0f;
		while (step < 1.0f)
		{
			// Fade out black screen
			tempColor = blackLayerMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			blackLayerMaterial.color = tempColor;
			yield return new WaitForSeconds (0.01f);
			step += Time.deltaTime * 2.5f;
		}
		// Perfect disappear
		tempColor = blackLayerMaterial.color;
		// The alpha is forced to exactly 0 because the loop stops at a step below 1.
		tempColor.a = 0.0f;
		blackLayerMaterial.color = tempColor;
		// Hide black screen
		blackLayer.SetActive (false);
	}
	
	/*!
	\fn FadeInTitle ()
	\brief Fade in title elements
	*/
	public IEnumerator FadeInTitle ()
	{
		// The logo fades alone first. At a rate of 5/3 per second this takes about 0.6 seconds
		// before any menu entry appears.
		almightreeLogo.SetActive (true);
		float step = 0.0f;
		while (step < 1.0f)
		{
			// Fade in almightree logo
			tempColor = almightreeLogoMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			almightreeLogoMaterial.color = tempColor;
			yield return new WaitForSeconds (0.01f);
			// 5/3 per second means step reaches 1 after about 0.6 seconds, for example about 36
			// passes at 60 fps.
			step += Time.deltaTime * 5.0f / 3.0f;
		}
		// Perfect appear
		tempColor = almightreeLogoMaterial.color;
		tempColor.a = 1.0f;
		almightreeLogoMaterial.color = tempColor;
		// Show title elements
		singlePlayer.SetActive (true);
		singlePlayerOutline.SetActive (true);
		localSpeedrace.SetActive (true);
		localSpeedraceOutline.SetActive (true);
		onlineSpeedrace.SetActive (true);
		onlineSpeedraceOutline.SetActive (true);
		help.SetActive (true);
		helpOutline.SetActive (true);
		options.SetActive (true);
		optionsOutline.SetActive (true);
		gallery.SetActive (true);
		galleryOutline.SetActive (true);
		credits.SetActive (true);
		creditsOutline.SetActive (true);
		// Resetting step starts a second phase of about 0.6 seconds, so the whole title fade-in
		// takes about 1.2 seconds.
		step = 0.0f;
		while (step < 1.0f)
		{
			// Fade in title elements
			tempColor = singlePlayerMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			singlePlayerMaterial.color = tempColor;
			tempColor = singlePlayerOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			singlePlayerOutlineMaterial.color = tempColor;
			tempColor = localSpeedraceMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			localSpeedraceMaterial.color = tempColor;
			tempColor = localSpeedraceOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			localSpeedraceOutlineMaterial.color = tempColor;
			tempColor = onlineSpeedraceMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			onlineSpeedraceMaterial.color = tempColor;
			tempColor = onlineSpeedraceOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			onlineSpeedraceOutlineMaterial.color = tempColor;
			tempColor = helpMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			helpMaterial.color = tempColor;
			tempColor = helpOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			helpOutlineMaterial.color = tempColor;
			tempColor = optionsMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			optionsMaterial.color = tempColor;
			tempColor = optionsOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			optionsOutlineMaterial.color = tempColor;
			tempColor = galleryMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			galleryMaterial.color = tempColor;
			tempColor = galleryOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			galleryOutlineMaterial.color = tempColor;
			tempColor = creditsMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			creditsMaterial.color = tempColor;
			tempColor = creditsOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			creditsOutlineMaterial.color = tempColor;
			yield return new WaitForSeconds (0.01f);
			step += Time.deltaTime * 5.0f / 3.0f;
		}
		// Perfect appear
		tempColor = singlePlayerMaterial.color;
		tempColor.a = 1.0f;
		singlePlayerMaterial.color = tempColor;
		tempColor = singlePlayerOutlineMaterial.color;
		tempColor.a = 1.0f;
		singlePlayerOutlineMaterial.color = tempColor;
		tempColor = localSpeedraceMaterial.color;
		tempColor.a = 1.0f;
		localSpeedraceMaterial.color = tempColor;
		tempColor = localSpeedraceOutlineMaterial.color;
		tempColor.a = 1.0f;
		localSpeedraceOutlineMaterial.color = tempColor;
		tempColor = onlineSpeedraceMaterial.color;
		tempColor.a = 1.0f;
		onlineSpeedraceMaterial.color = tempColor;
		tempColor = onlineSpeedraceOutlineMaterial.color;
		tempColor.a = 1.0f;
		onlineSpeedraceOutlineMaterial.color = tempColor;
		tempColor = helpMaterial.color;
		tempColor.a = 1.0f;
		helpMaterial.color = tempColor;
		tempColor = helpOutlineMaterial.color;
		tempColor.a = 1.0f;
		helpOutlineMaterial.color = tempColor;
		tempColor = optionsMaterial.color;
		tempColor.a = 1.0f;
		optionsMaterial.color = tempColor;
		tempColor = optionsOutlineMaterial.color;
		tempColor.a = 1.0f;
		optionsOutlineMaterial.color = tempColor;
		tempColor = galleryMaterial.color;
		tempColor.a = 1.0f;
		galleryMaterial.color = tempColor;
		tempColor = galleryOutlineMaterial.color;
		tempColor.a = 1.0f;
		galleryOutlineMaterial.color = tempColor;
		tempColor = creditsMaterial.color;
		tempColor.a = 1.0f;
		creditsMaterial.color = tempColor;
		tempColor = creditsOutlineMaterial.color;
		tempColor.a = 1.0f;
		creditsOutlineMaterial.color = tempColor;
	}
	
	/*!
	\fn FadeOutTitle ()
	\brief Fade out title elements
	*/
	public IEnumerator FadeOutTitle ()
	{
		// Unlike FadeInTitle, the logo and all entries fade together in one phase at 2.5 per
		// second, which takes about 0.4 seconds.
		float step = 0.0f;
		while (step < 1.0f)
		{
			// Fade out almightree logo and title elements
			tempColor = almightreeLogoMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			almightreeLogoMaterial.color = tempColor;
			tempColor = singlePlayerMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			singlePlayerMaterial.color = tempColor;
			tempColor = singlePlayerOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			singlePlayerOutlineMaterial.color = tempColor;
			tempColor = localSpeedraceMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			localSpeedraceMaterial.color = tempColor;
			tempColor = localSpeedraceOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			localSpeedraceOutlineMaterial.color = tempColor;
			tempColor = onlineSpeedraceMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			onlineSpeedraceMaterial.color = tempColor;
			tempColor = onlineSpeedraceOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			onlineSpeedraceOutlineMaterial.color = tempColor;
			tempColor = helpMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			helpMaterial.color = tempColor;
			tempColor = helpOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			helpOutlineMaterial.color = tempColor;
			tempColor = optionsMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			optionsMaterial.color = tempColor;
			tempColor = optionsOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			optionsOutlineMaterial.color = tempColor;
			tempColor = galleryMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			galleryMaterial.color = tempColor;
			tempColor = galleryOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			galleryOutlineMaterial.color = tempColor;
			tempColor = creditsMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			creditsMaterial.color = tempColor;
			tempColor = creditsOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (1.0f, 0.0f, step);
			creditsOutlineMaterial.color = tempColor;
			yield return new WaitForSeconds (0.01f);
			step += Time.deltaTime * 2.5f;
		}
		// Perfect disappear
		tempColor = almightreeLogoMaterial.color;
		tempColor.a = 0.0f;
		almightreeLogoMaterial.color = tempColor;
		tempColor = singlePlayerMaterial.color;
		tempColor.a = 0.0f;
		singlePlayerMaterial.color = tempColor;
		tempColor = singlePlayerOutlineMaterial.color;
		tempColor.a = 0.0f;
		singlePlayerOutlineMaterial.color = tempColor;
		tempColor = localSpeedraceMaterial.color;
		tempColor.a = 0.0f;
		localSpeedraceMaterial.color = tempColor;
		tempColor = localSpeedraceOutlineMaterial.color;
		tempColor.a = 0.0f;
		localSpeedraceOutlineMaterial.color = tempColor;
		tempColor = onlineSpeedraceMaterial.color;
		tempColor.a = 0.0f;
		onlineSpeedraceMaterial.color = tempColor;
		tempColor = onlineSpeedraceOutlineMaterial.color;
		tempColor.a = 0.0f;
		onlineSpeedraceOutlineMaterial.color = tempColor;
		tempColor = helpMaterial.color;
		tempColor.a = 0.0f;
		helpMaterial.color = tempColor;
		tempColor = helpOutlineMaterial.color;
		tempColor.a = 0.0f;
		helpOutlineMaterial.color = tempColor;
		tempColor = optionsMaterial.color;
		tempColor.a = 0.0f;
		optionsMaterial.color = tempColor;
		tempColor = optionsOutlineMaterial.color;
		tempColor.a = 0.0f;
		optionsOutlineMaterial.color = tempColor;
		tempColor = galleryMaterial.color;
		tempColor.a = 0.0f;
		galleryMaterial.color = tempColor;
		tempColor = galleryOutlineMaterial.color;
		tempColor.a = 0.0f;
		galleryOutlineMaterial.color = tempColor;
		tempColor = creditsMaterial.color;
		tempColor.a = 0.0f;
		creditsMaterial.color = tempColor;
		tempColor = creditsOutlineMaterial.color;
		tempColor.a = 0.0f;
		creditsOutlineMaterial.color = tempColor;
		// Hide title elements
		almightreeLogo.SetActive (false);
		singlePlayer.SetActive (false);
		singlePlayerOutline.SetActive (false);
		localSpeedrace.SetActive (false);
		localSpeedraceOutline.SetActive (false);
		onlineSpeedrace.SetActive (false);
		onlineSpeedraceOutline.SetActive (false);
		help.SetActive (false);
		helpOutline.SetActive (false);
		options.SetActive (false);
		optionsOutline.SetActive (false);
		gallery.SetActive (false);
		galleryOutline.SetActive (false);
		credits.SetActive (false);
		creditsOutline.SetActive (false);

	}

	/*!
	\fn ShowHoverInTitle (int instanceID)
	\brief Show hover in title
	\param instanceID An instance ID of the hover focus object
	*/
	public void ShowHoverInTitle (int instanceID)
	{
		// Only the three play entries are handled here. Any other ID leaves the transform where it
		// was but still activates the hover below.
		if (instanceID == singlePlayerInstanceID)
		{
			// Sync hover transform with single player transform
			hoverCenterTransform.localPosition = singlePlayerTransform.localPosition;
			hoverCenterTransform.localRotation = singlePlayerTransform.localRotation;
			// Scale x is the label width plus HOVER_OFFSET_WIDTH, y is the label height, and z is
			// fixed at 1. A label measured 3.2 wide gets a scale x of 3.2 + HOVER_OFFSET_WIDTH.
			hoverCenterTransform.localScale = new Vector3 (singlePlayerWidth + HOVER_OFFSET_WIDTH, singlePlayerHeight, 1.0f);
		}
		else if (instanceID == localSpeedraceInstanceID)
		{
			// Sync hover transform with local speedrace transform
			hoverCenterTransform.localPosition = localSpeedraceTransform.localPosition;
			hoverCenterTransform.localRotation = localSpeedraceTransform.localRotation;
			// The size comes from the cached width and height fields, so the label must have been
			// measured before this call.
			hoverCenterTransform.localScale = new Vector3 (localSpeedraceWidth + HOVER_OFFSET_WIDTH, localSpeedraceHeight, 1.0f);
		}
		else if (instanceID == onlineSpeedraceInstanceID)
		{
			// Sync hover transform with online speedrace transform
			hoverCenterTransform.localPosition = onlineSpeedraceTransform.localPosition;
			hoverCenterTransform.localRotation = onlineSpeedraceTransform.localRotation;
			// This uses the size last measured by ShowInvitation or HideInvitation, so the hover
			// covers the current label text.
			hoverCenterTransform.localScale = new Vector3 (onlineSpeedraceWidth + HOVER_OFFSET_WIDTH, onlineSpeedraceHeight, 1.0f);
		}
		// Show hover
		hoverCenter.SetActive (true);
	}
	
	/*!
	\fn MoveHoverInTitle (int instanceID)
	\brief Move hover in title to to next position and size
	\param instanceID The instance ID of the target hover focus object
	*/
	public IEnumerator MoveHoverInTitle (int instanceID)
	{
		// Get the current hover transform
		tempHoverPosition = hoverCenterTransform.localPosition;
		tempHoverRotation = hoverCenterTransform.localRotation;
		tempHoverScale = hoverCenterTransform.localScale;
		// Give the target position, rotation and size
		if (instanceID == singlePlayerInstanceID)
		{
			targetHoverPosition = singlePlayerTransform.localPosition;
			targetHoverRotation = singlePlayerTransform.localRotation;
			targetHoverWidth = singlePlayerWidth;
			targetHoverHeight = singlePlayerHeight;
		}
		else if (instanceID == localSpeedraceInstanceID)
		{
			targetHoverPosition = localSpeedraceTransform.localPosition;
			targetHoverRotation = localSpeedraceTransform.localRotation;
			targetHoverWidth = localSpeedraceWidth;
			targetHoverHeight = localSpeedraceHeight;
		}
		else if (instanceID == onlineSpeedraceInstanceID)
		{
			targetHoverPosition = onlineSpeedraceTransform.localPosition;
			targetHoverRotation = onlineSpeedraceTransform.localRotation;
			targetHoverWidth = onlineSpeedraceWidth;
			targetHoverHeight = onlineSpeedraceHeight;
		}
		else if (instanceID == helpInstanceID)
		{
			targetHoverPosition = helpTransform.localPosition;
			targetHoverRotation = helpTransform.localRotation;
			targetHoverWidth = helpWidth;
			targetHoverHeight = helpHeight;
		}
		else if (instanceID == optionsInstanceID)
		{
			targetHoverPosition = optionsTransform.localPosition;
			targetHoverRotation = optionsTransform.localRotation;
			targetHoverWidth = optionsWidth;
			targetHoverHeight = optionsHeight;
		}
		else if (instanceID == galleryInstanceID)
		{
			targetHoverPosition = galleryTransform.localPosition;
			targetHoverRotation = galleryTransform.localRotation;
			targetHoverWidth = galleryWidth;
			targetHoverHeight = galleryHeight;
		}
		else if (instanceID == creditsInstanceID)
		{
			targetHoverPosition = creditsTransform.localPosition;
			targetHoverRotation = creditsTransform.localRotation;
			targetHoverWidth = creditsWidth;
			targetHoverHeight = creditsHeight;
		}
		// Add to hover target width
		targetHoverWidth += HOVER_OFFSET_WIDTH;
		// A rate of 20 per second makes the move last about 0.05 seconds, roughly three passes at
		// 60 fps.
		float step = 0.0f;
		while (step < 1.0f)
		{
			// Move hover as a smooth transition
			hoverCenterTransform.localPosition = new Vector3
			(
				Mathfx.EaseOutCubic (tempHoverPosition.x, targetHoverPosition.x, step),
				Mathfx.EaseOutCubic (tempHoverPosition.y, targetHoverPosition.y, step),
				Mathfx.EaseOutCubic (tempHoverPosition.z, targetHoverPosition.z, step)
			);
			// Quaternion.Slerp clamps its t to the 0 to 1 range, so the rotation never passes the
			// target.
			hoverCenterTransform.localRotation = Quaternion.Slerp (tempHoverRotation, targetHoverRotation, step);
			// Only the width is eased. The height jumps straight to the target and z keeps its
			// current value.
			hoverCenterTransform.localScale = new Vector3
			(
				Mathfx.EaseOutBack (tempHoverScale.x, targetHoverWidth, step),
				targetHoverHeight,
				hoverCenterTransform.localScale.z
			);
			// A caller that starts a new move before this one ends leaves two coroutines writing
			// the same transform.
			yield return new WaitForSeconds (0.01f);
			step += Time.deltaTime * 20.0f;
		}
		// Perfect fit
		hoverCenterTransform.localPosition = targetHoverPosition;
		hoverCenterTransform.localRotation = targetHoverRotation;
		hoverCenterTransform.localScale = new Vector3
		(
			targetHoverWidth,
			targetHoverHeight,
			hoverCenterTransform.localScale.z
		);
	}

	/*!
	\fn FadeInSelection ()
	\brief Fade in selection
	*/
	public IEnumerator FadeInSelection ()
	{
		// Nothing appears until HOLD_SELECTION_DURATION has passed, so any earlier screen can
		// finish before the selection shows.
		yield return new WaitForSeconds (HOLD_SELECTION_DURATION);
		// Show selection elements
		selectionLogo.SetActive (true);
		selectionLogoOutline.SetActive (true);
		blackDock.SetActive (true);
		stageTitle.SetActive (true);
		stageTitleOutline.SetActive (true);
		// This requires mapStage and mapStageMaterial to hold at least stageCount entries.
		for (int i = 0; i < StageSetting.Instance.stageCount; i ++)
		{
			mapStage [i].SetActive (true);
		}
		stageInfo.SetActive (true);
		stageInfoOutline.SetActive (true);
		stageLock.SetActive (true);
		// The selection screen uses slot 0 of the swipe arrows and of currentAlignIndex throughout
		// this coroutine.
		swipeArrowLeft [0].SetActive (true);
		swipeArrowRight [0].SetActive (true);
		backSelection.SetActive (true);
		backSelectionOutline.SetActive (true);
		// Show stage title with details
		if (currentAlignIndex [0] <= PlayerState.Instance.stageCompleted)
		{
			// The format gets the index plus 1, so index 0 is displayed as stage 1, followed by
			// the stage name on a second line.
			stageTitleTextMesh.text = string.Format (LocalizationManager.Instance.GetText ("Stage"), currentAlignIndex [0] + 1) + "\n" + StageSetting.Instance.stageName [currentAlignIndex [0]];
		}
		else
		{
			stageTitleTextMesh.text = LocalizationManager.Instance.GetText ("MenuCompletePreviousStage");
		}
		stageTitleOutlineTextMesh.text = stageTitleTextMesh.text;
		// Indices below stageCompleted are finished stages and show the best score and difficulty.
		// The index equal to it is the next stage to play. Higher indices get empty text.
		if (currentAlignIndex [0] < PlayerState.Instance.stageCompleted)
		{
			// The difficulty enum is cast to int to index LocalizationKey.DIFFICULTY. The
			// challenge counts appear only when the stage was completed on HARD; otherwise a
			// challenges-available-only message follows.
			stageInfoTextMesh.text = LocalizationManager.Instance.GetText ("MenuBestScore") + PlayerState.Instance.stageScore [currentAlignIndex [0]] + " - " + LocalizationManager.Instance.GetText (LocalizationKey.DIFFICULTY [(int)PlayerState.Instance.stageDifficultyCompleted [currentAlignIndex [0]]]) + "\n" + (PlayerState.Instance.stageDifficultyCompleted [currentAlignIndex [0]] == Difficulty.HARD ? string.Format (	LocalizationManager.Instance.GetText ("MenuChallengesCompleted"), PlayerState.Instance.challengeCompleted [currentAlignIndex [0]], StageSetting.Instance.challengeCount [currentAlignIndex [0]]) : LocalizationManager.Instance.GetText ("MenuChallengesAvailableOnly"));
		}
		else if (currentAlignIndex [0] == PlayerState.Instance.stageCompleted)
		{
			stageInfoTextMesh.text = LocalizationManager.Instance.GetText ("MenuEnterStageComputer");
		}
		else
		{
			// The text is cleared for locked stages, and the loop below also keeps their info
			// alpha at 0.
			stageInfoTextMesh.text = string.Empty;
		}
		stageInfoOutlineTextMesh.text = stageInfoTextMesh.text;
		// The selection fades in at 2.5 per second, about 0.4 seconds.
		float step = 0.0f;
		while (step < 1.0f)
		{
			// Fade in selection elements
			selectionLogoTransform.localPosition = new Vector3
			(
				Mathfx.EaseOutCubic (selectionLogoOutPosition.x, selectionLogoInPosition.x, step),
				Mathfx.EaseOutCubic (selectionLogoOutPosition.y, selectionLogoInPosition.y, step),
				Mathfx.EaseOutCubic (selectionLogoOutPosition.z, selectionLogoInPosition.z, step)
			);
			backSelectionTransform.localPosition = new Vector3
			(
				Mathfx.EaseOutCubic (backSelectionOutPosition.x, backSelectionInPosition.x, step),
				Mathfx.EaseOutCubic (backSelectionOutPosition.y, backSelectionInPosition.y, step),
				Mathfx.EaseOutCubic (backSelectionOutPosition.z, backSelectionInPosition.z, step)
			);
			tempColor = selectionLogoMaterial.color;
			tempColor.a = Mathfx.EaseInQuad (0.0f, 1.0f, step);
			selectionLogoMaterial.color = tempColor;
			tempColor = selectionLogoOutlineMaterial.color;
			tempColor.a = Mathfx.EaseInQuad (0.0f, 1.0f, step);
			selectionLogoOutlineMaterial.color = tempColor;
			tempColor = blackDockMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			blackDockMaterial.color = tempColor;
			tempColor = stageTitleMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			stageTitleMaterial.color = tempColor;
			tempColor = stageTitleOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
			stageTitleOutlineMaterial.color = tempColor;
			for (int i = 0; i < StageSetting.Instance.stageCount; i ++)
			{
				tempColor = mapStageMaterial [i].color;
				tempColor.a = Mathfx.Linear (0.0f, 1.0f, step);
				mapStageMaterial [i].color = tempColor;
			}
			tempColor = stageInfoMaterial.color;
			// Info is visible only when index ≤ stageCompleted and the lock only when index >
			// stageCompleted, so exactly one of the two is shown.
			tempColor.a = currentAlignIndex [0] <= PlayerState.Instance.stageCompleted ? Mathfx.Linear (0.0f, 1.0f, step) : 0.0f;
			stageInfoMaterial.color = tempColor;
			tempColor = stageInfoOutlineMaterial.color;
			tempColor.a = currentAlignIndex [0] <= PlayerState.Instance.stageCompleted ? Mathfx.Linear (0.0f, 1.0f, step) : 0.0f;
			stageInfoOutlineMaterial.color = tempColor;
			tempColor = stageLockMaterial.color;
			tempColor.a = currentAlignIndex [0] > PlayerState.Instance.stageCompleted ? Mathfx.Linear (0.0f, 1.0f, step) : 0.0f;
			stageLockMaterial.color = tempColor;
			tempColor = swipeArrowLeftMaterial [0].color;
			// The left arrow stays hidden on the first stage and the right arrow on the last. With
			// stageCount 5, index 4 keeps the right arrow at alpha 0.
			tempColor.a = currentAlignIndex [0] > 0 ? Mathfx.Linear (0.0f, 1.0f, step) : 0.0f;
			swipeArrowLeftMaterial [0].color = tempColor;
			tempColor = swipeArrowRightMaterial [0].color;
			tempColor.a = currentAlignIndex [0] < StageSetting.Instance.stageCount - 1 ? Mathfx.Linear (0.0f, 1.0f, step) : 0.0f;
			swipeArrowRightMaterial [0].color = tempColor;
			tempColor = backSelectionMaterial.color;
			tempColor.a = Mathfx.EaseInQuad (0.0f, 1.0f, step);
			backSelectionMaterial.color = tempColor;
			tempColor = backSelectionOutlineMaterial.color;
			tempColor.a = Mathfx.EaseInQuad (0.0f, 1.0f, step);
			backSelectionOutlineMaterial.color = tempColor;
			yield return new WaitForSeconds (0.01f);
			step += Time.deltaTime * 2.5f;
		}
		// Perfect appear
		selectionLogoTransform.localPosition = selectionLogoInPosition;
		backSelectionTransform.localPosition = backSelectionInPosition;
		tempColor = selectionLogoMaterial.color;
		tempColor.a = 1.0f;
		selectionLogoMaterial.color = tempColor;
		tempColor = selectionLogoOutlineMaterial.color;
		tempColor.a = 1.0f;
		selectionLogoOutlineMaterial.color = tempColor;
		tempColor = blackDockMaterial.color;
		tempColor.a = 1.0f;
		blackDockMaterial.color = tempColor;
		tempColor = stageTitleMaterial.color;
		tempColor.a = 1.0f;
		stageTitleMaterial.color = tempColor;
		tempColor = stageTitleOutlineMaterial.color;
		tempColor.a = 1.0f;
		stageTitleOutlineMaterial.color = tempColor;
		for (int i = 0; i < StageSetting.Instance.stageCount; i ++)
		{
			tempColor = mapStageMaterial [i].color;
			tempColor.a = 1.0f;
			mapStageMaterial [i].color = tempColor;
		}
		tempColor = stageInfoMaterial.color;
		// The same unlock test as in the loop decides whether the info text ends opaque or
		// transparent.
		tempColor.a = currentAlignIndex [0] <= PlayerState.Instance.stageCompleted ? 1.0f : 0.0f;
		stageInfoMaterial.color = tempColor;
		tempColor = stageInfoOutlineMaterial.color;
		tempColor.a = currentAlignIndex [0] <= PlayerState.Instance.stageCompleted ? 1.0f : 0.0f;
		stageInfoOutlineMaterial.color = tempColor;
		tempColor = stageLockMaterial.color;
		tempColor.a = currentAlignIndex [0] > PlayerState.Instance.stageCompleted ? 1.0f : 0.0f;
		stageLockMaterial.color = tempColor;
		tempColor = swipeArrowLeftMaterial [0].color;
		// The arrow rules match the loop, so at index 0 the left arrow ends fully transparent.
		tempColor.a = currentAlignIndex [0] > 0 ? 1.0f : 0.0f;
		swipeArrowLeftMaterial [0].color = tempColor;
		tempColor = swipeArrowRightMaterial [0].color;
		tempColor.a = currentAlignIndex [0] < StageSetting.Instance.stageCount - 1 ? 1.0f : 0.0f;
		swipeArrowRightMaterial [0].color = tempColor;
		tempColor = backSelectionMaterial.color;
		tempColor.a = 1.0f;
		backSelectionMaterial.color = tempColor;
		tempColor = backSelectionOutlineMaterial.color;
		tempColor.a = 1.0f;
		backSelectionOutlineMaterial.color = tempColor;
	}
}
