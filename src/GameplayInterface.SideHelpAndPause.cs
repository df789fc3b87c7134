/*
 * Drives the timed presentation of the gameplay interface: fading and sliding the stage intro
 * text, the side map, full and per-player black overlays, the paged help panel, a temporary hint
 * and the pause title, plus a helper that builds outline copies of text objects. Almost every
 * animation is a coroutine that steps a progress value from 0 toward 1 by Time.deltaTime times a
 * rate, yields about 10 ms per step, and then writes the exact end value, because the loop exits
 * before progress reaches 1. The help panel depends on call order: SetStartSwipe at touch start,
 * SwipeHelp on each drag update, AlignHelp on release or arrow input. These share
 * currentAlignIndex, previousAlignIndex, currentAlpha and the swipe flags with ShowHelp and
 * HideHelp. Every colour change goes through the shared tempColor field, which is read and written
 * back with no yield in between, so coroutines running side by side do not see each other's
 * partial values.
 */
using UnityEngine;
using System.Collections;
using Rewired;

public partial class GameplayInterface {
	/// <summary>
	/// Returns null when gameObject is null. Otherwise it returns a new child named after the
	/// source plus "Outline", on the same layer, offset by -thickness in local x and y and by
	/// +thickness in z; for example, thickness 0.05 places it at (-0.05, -0.05, 0.05). Only anchor
	/// and font are copied from the source TextMesh, not its text, so callers must set the
	/// outline's text themselves.
	/// </summary>
	public GameObject CreateTextOutline (GameObject gameObject, float thickness, Color color) {//create an outline for gameObject with Text
		GameObject textObject = null;
		
		if (gameObject != null) {
			textObject = new GameObject (gameObject.name + "Outline");
			textObject.transform.parent = gameObject.transform;
			textObject.transform.localScale = Vector3.one;
			textObject.transform.localPosition = new Vector3 (-thickness, -thickness, (+1.0f) * thickness);
			textObject.layer = gameObject.layer;
			
			TextMesh textMeshGameObject = gameObject.GetComponent<TextMesh> ();
			if (textMeshGameObject != null) {
				TextMesh textMeshTextObject = textObject.AddComponent<TextMesh> ();
				textMeshTextObject.anchor = textMeshGameObject.anchor;
				textMeshTextObject.font = textMeshGameObject.font;
				textMeshTextObject.color = color;
			}
			
			Renderer rendererGameObject = gameObject.GetComponent<Renderer> ();
			// A freshly created GameObject has no Renderer of its own, so this lookup can only
			// succeed if adding the TextMesh above supplied one; when the source has no TextMesh,
			// the rendering settings are not copied.
			Renderer rendererTextObject = textObject.GetComponent<Renderer> ();
			if (rendererGameObject != null && rendererTextObject != null) {
				rendererTextObject.material = rendererGameObject.material;
				rendererTextObject.reflectionProbeUsage = rendererGameObject.reflectionProbeUsage;
				rendererTextObject.shadowCastingMode = rendererGameObject.shadowCastingMode;
				rendererTextObject.receiveShadows = rendererGameObject.receiveShadows;
				rendererTextObject.useLightProbes = rendererGameObject.useLightProbes;
			}
		}
		
		return textObject;
	}
	
	public int 	GetToContinueInstanceID		() { return toContinueInstanceID; }
	public int	GetResumeInstanceID			() { return resumeInstanceID; }
	public int	GetRestartStageInstanceID	() { return restartStageInstanceID; }
	public int	GetExitToMenuInstanceID		() { return exitToMenuInstanceID; }
	public int 	GetNextStageInstanceID		() { return nextStageInstanceID; }
	
	/// <summary>
	/// No bounds check is made here, so an index outside isEnableFallRandomMiniBlock fails at the
	/// indexer.
	/// </summary>
	public bool IsEnableFallRandomMiniBlock	(int index) { return isEnableFallRandomMiniBlock[index]; }
    
    /// <summary>
    /// True only when onlineHeadline has a TextMesh whose text equals headline exactly under C#
    /// ordinal string equality; a missing TextMesh gives false rather than an exception.
    /// </summary>
    public bool IsHeadlineValid (string headline) {
        bool result = false;
        
        TextMesh headlineMesh = onlineHeadline.GetComponent<TextMesh>();
        
        if (headlineMesh != null) {
            if (headlineMesh.text == headline) { result = true; }
        }
        
        return result;
    }
	
	/// <summary>
	/// Waits BEGINNING_STAGE_NUMBER_NAME_HOLD_DURATION, then activates the stage number and name
	/// with their outlines, fades all four in, holds them for
	/// BEGINNING_STAGE_NUMBER_NAME_SHOW_DURATION, fades them out and deactivates them. The objects
	/// stay inactive during the first wait, so nothing is visible until it ends.
	/// </summary>
	public IEnumerator ShowHideBeginningStageNumberName () {
		yield return new WaitForSeconds (BEGINNING_STAGE_NUMBER_NAME_HOLD_DURATION);
	
		beginningStageNumber.SetActive (true);
		beginningStageNumberOutline.SetActive (true);
		beginningStageName.SetActive (true);
		beginningStageNameOutline.SetActive (true);
		
		// Progress grows by 2.5 times each frame's delta time, so the fade spans about 0.4 s of
		// frame time (1 / 2.5) regardless of how short the 10 ms wait is; most loops below use the
		// same rate.
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			tempColor = beginningStageNumberMaterial.color;
			tempColor.a = Mathfx.Linear (0, 1, loopValue);
			beginningStageNumberMaterial.color = tempColor;
			
			tempColor = beginningStageNumberOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (0, 1, loopValue);
			beginningStageNumberOutlineMaterial.color = tempColor;
			
			tempColor = beginningStageNameMaterial.color;
			tempColor.a = Mathfx.Linear (0, 1, loopValue);
			beginningStageNameMaterial.color = tempColor;
			
			tempColor = beginningStageNameOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (0, 1, loopValue);
			beginningStageNameOutlineMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		// The loop stops with progress somewhere below 1, so alpha is set to exactly 1 here; the
		// same snap to the end value follows the fades throughout this file.
		tempColor = beginningStageNumberMaterial.color;
		tempColor.a = 1;
		beginningStageNumberMaterial.color = tempColor;
		
		tempColor = beginningStageNumberOutlineMaterial.color;
		tempColor.a = 1;
		beginningStageNumberOutlineMaterial.color = tempColor;
		
		tempColor = beginningStageNameMaterial.color;
		tempColor.a = 1;
		beginningStageNameMaterial.color = tempColor;
		
		tempColor = beginningStageNameOutlineMaterial.color;
		tempColor.a = 1;
		beginningStageNameOutlineMaterial.color = tempColor;
		
		yield return new WaitForSeconds (BEGINNING_STAGE_NUMBER_NAME_SHOW_DURATION);
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			tempColor = beginningStageNumberMaterial.color;
			tempColor.a = Mathfx.Linear (1, 0, loopValue);
			beginningStageNumberMaterial.color = tempColor;
			
			tempColor = beginningStageNumberOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (1, 0, loopValue);
			beginningStageNumberOutlineMaterial.color = tempColor;
			
			tempColor = beginningStageNameMaterial.color;
			tempColor.a = Mathfx.Linear (1, 0, loopValue);
			beginningStageNameMaterial.color = tempColor;
			
			tempColor = beginningStageNameOutlineMaterial.color;
			tempColor.a = Mathfx.Linear (1, 0, loopValue);
			beginningStageNameOutlineMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		tempColor = beginningStageNumberMaterial.color;
		tempColor.a = 0;
		beginningStageNumberMaterial.color = tempColor;
		
		tempColor = beginningStageNumberOutlineMaterial.color;
		tempColor.a = 0;
		beginningStageNumberOutlineMaterial.color = tempColor;
		
		tempColor = beginningStageNameMaterial.color;
		tempColor.a = 0;
		beginningStageNameMaterial.color = tempColor;
		
		tempColor = beginningStageNameOutlineMaterial.color;
		tempColor.a = 0;
		beginningStageNameOutlineMaterial.color = tempColor;
		
		// Deactivation happens only after every alpha has reached 0, so the materials are left
		// fully transparent.
		beginningStageNumber.SetActive (false);
		beginningStageNumberOutline.SetActive (false);
		beginningStageName.SetActive (false);
		beginningStageNameOutline.SetActive (false);
	}
	
	/// <summary>
	/// Activates the map, and activates the opponent name, status, avatar and mini opponent only
	/// when MultiplayerManager reports opponent data, then slides the map from mapOutPosition to
	/// mapInPosition using Mathfx.EaseOutCubic on each axis.
	/// </summary>
	public IEnumerator ShowSideInterface () {
		map.SetActive (true);
		
        if (MultiplayerManager.Instance.HasOpponentData()) {
            onlineOpponentName.SetActive (true);
            onlineOpponentStatus.SetActive (true);
            onlineOpponentAvatar.SetActive (true);
            miniOpponent.SetActive (true);
        }
			
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			mapTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (mapOutPosition.x, mapInPosition.x, loopValue),
															 Mathfx.EaseOutCubic (mapOutPosition.y, mapInPosition.y, loopValue),
															 Mathfx.EaseOutCubic (mapOutPosition.z, mapInPosition.z, loopValue));
            
            if (MultiplayerManager.Instance.HasOpponentData()) {
            }
			
			yield return new WaitForSeconds (0.010f);
		}
		
		mapTransform.localPosition = mapInPosition;
	}
	
	/// <summary>
	/// Hides the opponent name, status and avatar first, then slides the map out and deactivates it
	/// only once it sits at mapOutPosition. miniOpponent, activated in ShowSideInterface, is not
	/// deactivated here. The opponent check is evaluated again at hide time, so it can differ from
	/// the result seen when showing.
	/// </summary>
	public IEnumerator HideSideInterface () {
        if (MultiplayerManager.Instance.HasOpponentData()) {
            onlineOpponentName.SetActive (false);
            onlineOpponentStatus.SetActive (false);
            onlineOpponentAvatar.SetActive (false);
        }
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			mapTransform.localPosition = new Vector3 (Mathfx.EaseInCubic (mapInPosition.x, mapOutPosition.x, loopValue),
											  		  		 Mathfx.EaseInCubic (mapInPosition.y, mapOutPosition.y, loopValue),
											  		  		 Mathfx.EaseInCubic (mapInPosition.z, mapOutPosition.z, loopValue));
			
			yield return new WaitForSeconds (0.010f);
		}
		
		mapTransform.localPosition = mapOutPosition;
		
		map.SetActive (false);
	}
	
	/// <summary>
	/// The layer is activated before the loop, and the first step writes alpha for progress 0
	/// before the first yield.
	/// </summary>
	public IEnumerator ShowBlackLayer () {
		blackLayer.SetActive (true);
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			tempColor = blackLayerMaterial.color;
			tempColor.a = Mathfx.Linear (0, 1, loopValue);
			blackLayerMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		tempColor = blackLayerMaterial.color;
		tempColor.a = 1;
		blackLayerMaterial.color = tempColor;
	}
	
	/// <summary>
	/// playerIndex must be valid for both blackLayerSide and blackLayerSideMaterial, which are
	/// indexed in parallel. Unlike ShowHideBlackLayerSide, this leaves the layer active and opaque.
	/// </summary>
	public IEnumerator ShowBlackLayerSide (int playerIndex) {
		blackLayerSide [playerIndex].SetActive (true);
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			tempColor = blackLayerSideMaterial [playerIndex].color;
			tempColor.a = Mathfx.Linear (0, 1, loopValue);
			blackLayerSideMaterial[playerIndex].color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		tempColor = blackLayerSideMaterial [playerIndex].color;
		tempColor.a = 1;
		blackLayerSideMaterial [playerIndex].color = tempColor;
	}
	
	/// <summary>
	/// length is the duration of each half in seconds: progress grows by deltaTime / length, so
	/// length 0.5 gives about 0.5 s of fade-in and 0.5 s of fade-out. With length 0 the float
	/// division gives infinity, so each loop runs a single step.
	/// </summary>
	public IEnumerator ShowHideBlackLayerSide (int playerIndex, float length) {
		blackLayerSide [playerIndex].SetActive (true);
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * (1.0f/length))) {
			tempColor = blackLayerSideMaterial [playerIndex].color;
			tempColor.a = Mathfx.Linear (0, 1, loopValue);
			blackLayerSideMaterial[playerIndex].color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		tempColor = blackLayerSideMaterial [playerIndex].color;
		tempColor.a = 1;
		blackLayerSideMaterial [playerIndex].color = tempColor;
		
		// Yields once at full opacity before the fade-out begins.
		yield return new WaitForSeconds (0);
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * (1.0f/length))) {
			tempColor = blackLayerSideMaterial [playerIndex].color;
			tempColor.a = Mathfx.Linear (1, 0, loopValue);
			blackLayerSideMaterial[playerIndex].color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		tempColor = blackLayerSideMaterial [playerIndex].color;
		tempColor.a = 0;
		blackLayerSideMaterial [playerIndex].color = tempColor;
		
		blackLayerSide [playerIndex].SetActive (false);
	}
	
	/// <summary>
	/// Counterpart of ShowBlackLayer; it never activates blackLayer itself and deactivates it only
	/// after alpha has reached 0.
	/// </summary>
	public IEnumerator HideBlackLayer () {
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			tempColor = blackLayerMaterial.color;
			tempColor.a = Mathfx.Linear (1, 0, loopValue);
			blackLayerMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		tempColor = blackLayerMaterial.color;
		tempColor.a = 0;
		blackLayerMaterial.color = tempColor;
		
		blackLayer.SetActive (false);
	}

	/// <summary>
	/// The number of help images handled is the part count of StageSetting.Instance.helpData at
	/// PlayerState.Instance.indexStage, which is re-read on every use, so helpImage and
	/// helpImageMaterial need at least that many entries. Title and info text always start from
	/// entry 0.
	/// </summary>
	public IEnumerator ShowHelp () {
		helpTitle.SetActive (true);
		for (int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount (); i++) {				
			helpImage [i].SetActive (true);
		}
		helpInfo.SetActive (true);
		
		swipeArrowLeft.SetActive (true);
		swipeArrowRight.SetActive (true);
		toContinue.SetActive (true);
		
		helpTitleTextMesh.text = helpTitleString [0];
		helpInfoTextMesh.text = helpInfoString [0];
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			tempColor = helpTitleMaterial.color;
			tempColor.a = Mathfx.Linear (0, 1, loopValue);
			helpTitleMaterial.color = tempColor;
			
			for (int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount (); i++) {
				tempColor = helpImageMaterial [i].color;
				tempColor.a = Mathfx.Linear (0, 1, loopValue);
				helpImageMaterial [i].color = tempColor;
			}
			
			tempColor = helpInfoMaterial.color;
			tempColor.a = Mathfx.Linear (0, 1, loopValue);
			helpInfoMaterial.color = tempColor;
			
			// Arrows and the continue prompt depend on currentAlignIndex, which HideHelp resets to
			// 0. With 3 parts at index 0, the left arrow stays at alpha 0, the right arrow fades
			// in and continue stays hidden; with 1 part, both arrows stay hidden and continue
			// fades in.
			tempColor = swipeArrowLeftMaterial.color;
			tempColor.a = (currentAlignIndex > 0 ? Mathfx.Linear (0, 1, loopValue) : 0);
			swipeArrowLeftMaterial.color = tempColor;
			
			tempColor = swipeArrowRightMaterial.color;
			tempColor.a = (currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1 ? Mathfx.Linear (0, 1, loopValue) : 0);
			swipeArrowRightMaterial.color = tempColor;
			
			tempColor = toContinueMaterial.color;
			tempColor.a = (currentAlignIndex == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1 ? Mathfx.Linear (0, 1, loopValue) : 0);
			toContinueMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		tempColor = helpTitleMaterial.color;
		tempColor.a = 1;
		helpTitleMaterial.color = tempColor;
		
		for (int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount (); i++) {
			tempColor = helpImageMaterial [i].color;
			tempColor.a = 1;
			helpImageMaterial [i].color = tempColor;
		}
		
		tempColor = helpInfoMaterial.color;
		tempColor.a = 1;
		helpInfoMaterial.color = tempColor;
		
		tempColor = swipeArrowLeftMaterial.color;
		tempColor.a = (currentAlignIndex > 0 ? 1 : 0);
		swipeArrowLeftMaterial.color = tempColor;
		
		tempColor = swipeArrowRightMaterial.color;
		tempColor.a = (currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1 ? 1 : 0);
		swipeArrowRightMaterial.color = tempColor;
		
		tempColor = toContinueMaterial.color;
		tempColor.a = (currentAlignIndex == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1 ? 1 : 0);
		toContinueMaterial.color = tempColor;
		
		// The continue prompt is clickable only on the last page, under the same condition that
		// makes it visible.
		toContinueCollider.enabled = currentAlignIndex == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1;
	}
	
	/// <summary>
	/// Title, info, arrows and continue fade from currentAlpha, the value last computed by
	/// SwipeHelp or AlignHelp, so text that was dimmed mid-swipe starts from that dimmed level; the
	/// images always fade from 1.
	/// </summary>
	public IEnumerator HideHelp () {
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			tempColor = helpTitleMaterial.color;
			tempColor.a = Mathfx.Linear (currentAlpha, 0, loopValue);
			helpTitleMaterial.color = tempColor;
			
			for (int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount (); i++) {
				tempColor = helpImageMaterial [i].color;
				tempColor.a = Mathfx.Linear (1, 0, loopValue);
				helpImageMaterial [i].color = tempColor;
			}
			
			tempColor = helpInfoMaterial.color;
			tempColor.a = Mathfx.Linear (currentAlpha, 0, loopValue);
			helpInfoMaterial.color = tempColor;
			
			tempColor = swipeArrowLeftMaterial.color;
			tempColor.a = (currentAlignIndex > 0 ? Mathfx.Linear (currentAlpha, 0, loopValue) : 0);
			swipeArrowLeftMaterial.color = tempColor;
			
			tempColor = swipeArrowRightMaterial.color;
			tempColor.a = (currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1 ? Mathfx.Linear (currentAlpha, 0, loopValue) : 0);
			swipeArrowRightMaterial.color = tempColor;
			
			tempColor = toContinueMaterial.color;
			tempColor.a = Mathfx.Linear (currentAlpha, 0, loopValue);
			toContinueMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		tempColor = helpTitleMaterial.color;
		tempColor.a = 0;
		helpTitleMaterial.color = tempColor;
		
		for (int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount (); i++) {
			tempColor = helpImageMaterial [i].color;
			tempColor.a = 0;
			helpImageMaterial [i].color = tempColor;
		}
		
		tempColor = helpInfoMaterial.color;
		tempColor.a = 0;
		helpInfoMaterial.color = tempColor;
		
		tempColor = swipeArrowLeftMaterial.color;
		tempColor.a = 0;
		swipeArrowLeftMaterial.color = tempColor;
		
		tempColor = swipeArrowRightMaterial.color;
		tempColor.a = 0;
		swipeArrowRightMaterial.color = tempColor;
		
		tempColor = toContinueMaterial.color;
		tempColor.a = 0;
		toContinueMaterial.color = tempColor;
		
		toContinueCollider.enabled = false;
		
		helpTitle.SetActive (false);
		for (int i = 0; i < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount (); i++) {
			helpImage [i].SetActive (false);
		}
		helpInfo.SetActive (false);
		
		swipeArrowLeft.SetActive (false);
		swipeArrowRight.SetActive (false);
		toContinue.SetActive (false);
		
		// Resetting the page index makes the next ShowHelp set the arrows and continue prompt for
		// page 0.
		currentAlignIndex = 0;
	}
	
	/// <summary>
	/// Waits startDelay seconds, slides the hint in from additionalHelpOutPosition while fading it
	/// in, holds it for duration seconds, then slides and fades it out and deactivates it. Both
	/// waits advance progress by deltaTime / delay, so startDelay 2 gives about 2 s; a delay of 0
	/// turns that phase into a single step.
	/// </summary>
	public IEnumerator ShowHideAdditionalHelp (float startDelay, float duration, string additionalHelpString) {
		// The outline mesh gets the same text so both layers show the same string.
		additionalHelpTextMesh.text 		= additionalHelpString;
		additionalHelpOutlineTextMesh.text 	= additionalHelpString;
		
		additionalHelp.SetActive (true);
		additionalHelpOutline.SetActive (true);
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * (1/startDelay)))	{
			// While GameplayState reports a pause, this inner wait holds the coroutine. Progress
			// then advances only by the delta time of the frame after the next 10 ms wait, so time
			// spent paused does not count toward any phase.
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.010f);
			}
			
			yield return new WaitForSeconds (0.010f);
		}
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f))	{
		while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.010f);
			}
			
			additionalHelpTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (additionalHelpOutPosition.x, additionalHelpInPosition.x, loopValue),
															Mathfx.EaseOutCubic (additionalHelpOutPosition.y, additionalHelpInPosition.y, loopValue),
															Mathfx.EaseOutCubic (additionalHelpOutPosition.z, additionalHelpInPosition.z, loopValue));
															
			tempColor = additionalHelpMaterial.color;
			// The slide uses EaseOutCubic while the fade uses EaseInQuad, so position and alpha do
			// not move in step.
			tempColor.a = Mathfx.EaseInQuad (0, 1, loopValue);
			additionalHelpMaterial.color = tempColor;
			
			tempColor = additionalHelpOutlineMaterial.color;
			tempColor.a = Mathfx.EaseInQuad (0, 1, loopValue);
			additionalHelpOutlineMaterial.color = tempColor;												
			
			yield return new WaitForSeconds (0.010f);
		}
		
		additionalHelpTransform.localPosition = additionalHelpInPosition;
		
		tempColor = additionalHelpMaterial.color;
		tempColor.a = 1;
		additionalHelpMaterial.color = tempColor;
		
		tempColor = additionalHelpOutlineMaterial.color;
		tempColor.a = 1;
		additionalHelpOutlineMaterial.color = tempColor;	
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * (1/duration))) { 
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.010f);
			}
		
			yield return new WaitForSeconds (0.010f);
		}
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds (0.010f);
			}
			
			additionalHelpTransform.localPosition = new Vector3 (Mathfx.EaseInQuad (additionalHelpInPosition.x, additionalHelpOutPosition.x, loopValue),
															Mathfx.EaseInQuad (additionalHelpInPosition.y, additionalHelpOutPosition.y, loopValue),
															Mathfx.EaseInQuad (additionalHelpInPosition.z, additionalHelpOutPosition.z, loopValue));
															
			tempColor = additionalHelpMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1, 0, loopValue);
			additionalHelpMaterial.color = tempColor;
			
			tempColor = additionalHelpOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1, 0, loopValue);
			additionalHelpOutlineMaterial.color = tempColor;												
			
			yield return new WaitForSeconds (0.010f);
		}
		
		additionalHelpTransform.localPosition = additionalHelpOutPosition;
		
		tempColor = additionalHelpMaterial.color;
		tempColor.a = 0;
		additionalHelpMaterial.color = tempColor;
		
		tempColor = additionalHelpOutlineMaterial.color;
		tempColor.a = 0;
		additionalHelpOutlineMaterial.color = tempColor;	
		
		additionalHelp.SetActive (false);
		additionalHelpOutline.SetActive (false);
	}
	
	public int GetCurrentHelpAlignIndex () { return currentAlignIndex; }
	
	public bool IsSwipeAligned () { return isSwipeAligned; }
	
	/// <summary>
	/// Records where and when the touch began. AlignHelp measures total drag distance and duration
	/// from these values, and SwipeHelp measures each step from currentSwipePosition, which starts
	/// at the same point.
	/// </summary>
	public void SetStartSwipe (Vector2 startSwipePosition) {
		this.startSwipePosition = startSwipePosition;
		currentSwipePosition = startSwipePosition;
		startSwipeTime = Time.time;
	}
	
	/// <summary>
	/// Moves the help root horizontally by the drag since the previous call, divided by
	/// SWIPE_HELP_DIVISOR, and forces y and z to 0. Setting isSwipeGoing stops a running AlignHelp
	/// at its next step. isSwipeAligned stays true while the total drag from the start is at most
	/// 40 units, since 1600 is 40 squared.
	/// </summary>
	public void SwipeHelp (Vector2 newSwipePosition) {
		helpRootTransform.localPosition = new Vector3 (helpRootTransform.localPosition.x + ((newSwipePosition.x - currentSwipePosition.x) / SWIPE_HELP_DIVISOR), 0.0f, 0.0f);
		currentSwipePosition = newSwipePosition;
		
		isSwipeGoing = true;
		isSwipeAligned = ((newSwipePosition - startSwipePosition).sqrMagnitude > 1600.0f ? false : true);
		
		// Between the first page (x = 0) and the last (x = (count - 1) * -HELP_DISTANCE), text
		// alpha is |cos(x * 180 / HELP_DISTANCE degrees)|: 1 on a page and 0 halfway between
		// pages. If HELP_DISTANCE were 10, x = -5 gives cos 90 = 0 and x = -10 gives |cos 180| =
		// 1. Outside that range alpha stays 1.
		if (0 > helpRootTransform.localPosition.x && helpRootTransform.localPosition.x > (StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1) * (-HELP_DISTANCE)) {
			currentAlpha = Mathf.Abs (Mathf.Cos (helpRootTransform.localPosition.x * (360.0f / (HELP_DISTANCE * 2.0f)) * Mathf.Deg2Rad));
		} else {
			currentAlpha = 1.0f;
		}
		// Picks the nearest page, because adding half a page before flooring rounds to the closest
		// one. If HELP_DISTANCE were 10, x = -14 gives floor(1.9) = 1 and x = -16 gives floor(2.1)
		// = 2. The clamp keeps overscrolled positions on the first or last page.
		currentAlignIndex = Mathf.Clamp (Mathf.FloorToInt ((-helpRootTransform.localPosition.x + (HELP_DISTANCE * 0.5f)) / HELP_DISTANCE), 0, StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1);
		
		tempColor = helpTitleMaterial.color;
		tempColor.a = currentAlpha;
		helpTitleMaterial.color = tempColor;
		
		tempColor = helpInfoMaterial.color;
		tempColor.a = currentAlpha;
		helpInfoMaterial.color = tempColor;
		
		tempColor = swipeArrowLeftMaterial.color;
		tempColor.a = (currentAlignIndex > 0 ? currentAlpha : 0);
		swipeArrowLeftMaterial.color = tempColor;
		
		tempColor = swipeArrowRightMaterial.color;
		tempColor.a = (currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1 ? currentAlpha : 0);
		swipeArrowRightMaterial.color = tempColor;
		
		tempColor = toContinueMaterial.color;
		tempColor.a = (currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1 ? 0 : currentAlpha);
		toContinueMaterial.color = tempColor;
		
		toContinueCollider.enabled = currentAlignIndex == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1;
		
		// helpTitleString and helpInfoString are indexed by page, so each needs an entry for every
		// part.
		helpTitleTextMesh.text = helpTitleString [currentAlignIndex];
		helpInfoTextMesh.text = helpInfoString [currentAlignIndex];
	}
	
	/// <summary>
	/// When a swipe ends (alignSign 0) it chooses the page to settle on; otherwise it steps by
	/// alignSign. It plays the slide sound if the chosen page differs from previousAlignIndex, then
	/// eases the root to that page's x.
	/// </summary>
	public IEnumerator AlignHelp (Vector2 newSwipePosition, int alignSign) {
		finishSwipeTime = Time.time;
		isSwipeGoing = false;
		if (alignSign == 0) {
			// A release turns the page if it is a quick flick (squared distance above
			// SWIPE_MIN_DISTANCE within SWIPE_MAX_TIME seconds) or a long drag whose squared
			// distance exceeds 40*40*10 = 16000, about 126 units, whatever its duration.
			if (((newSwipePosition - startSwipePosition).sqrMagnitude > SWIPE_MIN_DISTANCE && (finishSwipeTime - startSwipeTime) < SWIPE_MAX_TIME) || (newSwipePosition - startSwipePosition).sqrMagnitude > 40f*40f*10.0f) {
				if ((newSwipePosition - startSwipePosition).x < 0.0f) {
					// A leftward drag (negative x) moves to the next page and a rightward drag to
					// the previous one, but only if the drag has not already moved
					// currentAlignIndex away from previousAlignIndex. For example, from page 1, a
					// drag that SwipeHelp already rounded to page 2 stays on 2 rather than jumping
					// to 3.
					currentAlignIndex = Mathf.Abs (previousAlignIndex - currentAlignIndex) == 0 ? currentAlignIndex + 1 : currentAlignIndex;
				} else if ((newSwipePosition - startSwipePosition).x > 0.0f) {
					currentAlignIndex = Mathf.Abs (previousAlignIndex - currentAlignIndex) == 0 ? currentAlignIndex - 1 : currentAlignIndex;
				}
				
				currentAlignIndex = Mathf.Clamp (currentAlignIndex, 0, StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1);
			}
		} else {
			// Stepping by alignSign marks the panel unaligned until the animation finishes. For
			// example, alignSign +1 on the last page clamps back to that page, so no sound plays.
			isSwipeAligned = false;
			currentAlignIndex = Mathf.Clamp (currentAlignIndex + alignSign, 0, StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1);
		}
		
		if (currentAlignIndex != previousAlignIndex) {				
			SoundManager.Instance.PlayNormal (SoundEffect.INTERFACE_SLIDE, Camera.main.transform.localPosition, 0.0f, 0);
		}
		
		// The target is fixed here from the chosen index, while the loop recomputes
		// currentAlignIndex, alpha and text from the moving position, so the displayed page
		// follows the root as it travels.
		sourceAlignPosition = helpRootTransform.localPosition.x;
		targetAlignPosition = currentAlignIndex * (-HELP_DISTANCE);
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			// A new SwipeHelp call sets isSwipeGoing, which ends this animation early so the drag
			// takes over; the assignments after the loop still run.
			if (isSwipeGoing) {
				break;
			}
			
			helpRootTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (sourceAlignPosition, targetAlignPosition, loopValue),
															0.0f,
															0.0f);
		
			if (0 > helpRootTransform.localPosition.x && helpRootTransform.localPosition.x > (StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1) * (-HELP_DISTANCE)) {
				currentAlpha = Mathf.Abs (Mathf.Cos (helpRootTransform.localPosition.x * (360.0f / (HELP_DISTANCE * 2.0f)) * Mathf.Deg2Rad));
			} else {
				currentAlpha = 1.0f;
			}
			currentAlignIndex = Mathf.Clamp (Mathf.FloorToInt ((-helpRootTransform.localPosition.x + (HELP_DISTANCE * 0.5f)) / HELP_DISTANCE), 0, StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1);
			
			tempColor = helpTitleMaterial.color;
			tempColor.a = currentAlpha;
			helpTitleMaterial.color = tempColor;
			
			tempColor = helpInfoMaterial.color;
			tempColor.a = currentAlpha;
			helpInfoMaterial.color = tempColor;
			
			tempColor = swipeArrowLeftMaterial.color;
			tempColor.a = (currentAlignIndex > 0 ? currentAlpha : 0);
			swipeArrowLeftMaterial.color = tempColor;
			
			tempColor = swipeArrowRightMaterial.color;
			tempColor.a = (currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1 ? currentAlpha : 0);
			swipeArrowRightMaterial.color = tempColor;
			
			tempColor = toContinueMaterial.color;
			tempColor.a = (currentAlignIndex < StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1 ? 0 : currentAlpha);
			toContinueMaterial.color = tempColor;
			
			toContinueCollider.enabled = currentAlignIndex == StageSetting.Instance.helpData[PlayerState.Instance.indexStage].GetPartCount () - 1;
			
			helpTitleTextMesh.text = helpTitleString [currentAlignIndex];
			helpInfoTextMesh.text = helpInfoString [currentAlignIndex];
			
			yield return new WaitForSeconds (0.010f);
		}
		
		// Storing the settled page lets the next release's check tell whether the drag has already
		// changed pages.
		previousAlignIndex = currentAlignIndex;
		isSwipeGoing = false;
		isSwipeAligned = true;
	}
	
	/// <summary>
	/// Slides the paused title and the hourglass in together but fades only the title's material;
	/// the hourglass alpha is left untouched.
	/// </summary>
	public IEnumerator ShowPauseTitle () {
		gamePaused.SetActive (true);
		hourglass.SetActive (true);
		
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			gamePausedTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (gamePausedOutPosition.x, gamePausedInPosition.x, loopValue),
															 Mathfx.EaseOutCubic (gamePausedOutPosition.y, gamePausedInPosition.y, loopValue),
															 Mathfx.EaseOutCubic (gamePausedOutPosition.z, gamePausedInPosition.z, loopValue));
			
			hourglassTransform.localPosition = new Vector3 (Mathfx.EaseOutCubic (hourglassOutPosition.x, hourglassInPosition.x, loopValue),
															Mathfx.EaseOutCubic (hourglassOutPosition.y, hourglassInPosition.y, loopValue),
															Mathfx.EaseOutCubic (hourglassOutPosition.z, hourglassInPosition.z, loopValue));
														
			tempColor = gamePausedMaterial.color;
			tempColor.a = Mathfx.EaseInCubic (0, 1, loopValue);
			gamePausedMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		gamePausedTransform.localPosition = gamePausedInPosition;
		hourglassTransform.localPosition = hourglassInPosition;
		
		tempColor = gamePausedMaterial.color;
		tempColor.a = 1;
		gamePausedMaterial.color = tempColor;
	}
	
	/// <summary>
	/// Reverses ShowPauseTitle, using EaseInCubic for both positions and EaseOutCubic for the title
	/// fade, then deactivates both objects once they sit at their out positions.
	/// </summary>
	public IEnumerator HidePauseTitle () {
		for (float loopValue = 0; loopValue < 1; loopValue += (Time.deltaTime * 2.5f)) {
			gamePausedTransform.localPosition = new Vector3 (Mathfx.EaseInCubic (gamePausedInPosition.x, gamePausedOutPosition.x, loopValue),
															 Mathfx.EaseInCubic (gamePausedInPosition.y, gamePausedOutPosition.y, loopValue),
															 Mathfx.EaseInCubic (gamePausedInPosition.z, gamePausedOutPosition.z, loopValue));
			
			hourglassTransform.localPosition = new Vector3 (Mathfx.EaseInCubic (hourglassInPosition.x, hourglassOutPosition.x, loopValue),
															Mathfx.EaseInCubic (hourglassInPosition.y, hourglassOutPosition.y, loopValue),
															Mathfx.EaseInCubic (hourglassInPosition.z, hourglassOutPosition.z, loopValue));
														
			tempColor = gamePausedMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic (1, 0, loopValue);
			gamePausedMaterial.color = tempColor;
			
			yield return new WaitForSeconds (0.010f);
		}
		
		gamePausedTransform.localPosition = gamePausedOutPosition;
		hourglassTransform.localPosition = hourglassOutPosition;
		
		tempColor = gamePausedMaterial.color;
		tempColor.a = 0;
		gamePausedMaterial.color = tempColor;
		
		gamePaused.SetActive (false);	
		hourglass.SetActive (false);
	}
}
