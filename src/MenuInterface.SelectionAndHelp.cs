/*
 * Drives the stage-selection carousel and the help gallery of the menu. Coroutines slide and fade
 * their objects in or out, and drag handlers move a root transform sideways while refreshing text,
 * arrows and lock state. A drag begins with SetStartSwipe and continues with SwipeSelection or
 * SwipeHelp on each move. For the stage carousel it ends with AlignSelection, which snaps to a
 * stage and stops early when a new drag sets the shared isSwipeGoing flag. currentAlignIndex holds
 * the stage index in slot 0 and the help page index in slot 1, and tempColor is a scratch value
 * reused for every alpha change.
 */
using System.Collections;
using UnityEngine;

public partial class MenuInterface
{
	/// <summary>
	/// Slides the selection logo and back button to their out positions, fades every selection
	/// element to transparent, then deactivates them. Info and lock alpha depend on whether
	/// currentAlignIndex[0] is unlocked (at most stageCompleted). Each arrow fades from visible
	/// only if a neighbouring stage exists, so hidden elements stay at 0 instead of flashing on.
	/// </summary>
	public IEnumerator FadeOutSelection()
	{
		float loop = 0;
		
		while (loop < 1)
		{
			// EaseInQuad makes the slide start slowly and speed up. The logo alpha below uses
			// EaseOutCubic, so it drops quickly at first.
			selectionLogoTransform.localPosition = new Vector3(
				Mathfx.EaseInQuad(selectionLogoInPosition.x, selectionLogoOutPosition.x, loop),
				Mathfx.EaseInQuad(selectionLogoInPosition.y, selectionLogoOutPosition.y, loop),
				Mathfx.EaseInQuad(selectionLogoInPosition.z, selectionLogoOutPosition.z, loop));

			backSelectionTransform.localPosition = new Vector3(
				Mathfx.EaseInQuad(backSelectionInPosition.x, backSelectionOutPosition.x, loop),
				Mathfx.EaseInQuad(backSelectionInPosition.y, backSelectionOutPosition.y, loop),
				Mathfx.EaseInQuad(backSelectionInPosition.z, backSelectionOutPosition.z, loop));

			tempColor = selectionLogoMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1, 0, loop);
			selectionLogoMaterial.color = tempColor;

			tempColor = selectionLogoOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1, 0, loop);
			selectionLogoOutlineMaterial.color = tempColor;

			tempColor = blackDockMaterial.color;
			tempColor.a = Mathfx.Linear(1, 0, loop);
			blackDockMaterial.color = tempColor;

			tempColor = stageTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1, 0, loop);
			stageTitleMaterial.color = tempColor;

			tempColor = stageTitleOutlineMaterial.color;
			tempColor.a = Mathfx.Linear(1, 0, loop);
			stageTitleOutlineMaterial.color = tempColor;

			// mapStage and mapStageMaterial must hold at least stageCount entries. Each stage
			// thumbnail fades linearly.
			for (int i = 0; i < StageSetting.Instance.stageCount; i++)
			{
				tempColor = mapStageMaterial[i].color;
				tempColor.a = Mathfx.Linear(1, 0, loop);
				mapStageMaterial[i].color = tempColor;
			}

			tempColor = stageInfoMaterial.color;
			// Stage info shows only for unlocked stages and the lock only for locked ones, the
			// same rule SwipeSelection uses. So exactly one of the two fades out.
			tempColor.a = currentAlignIndex[0] <= PlayerState.Instance.stageCompleted ? Mathfx.Linear(1, 0, loop) : 0;
			stageInfoMaterial.color = tempColor;

			tempColor = stageInfoOutlineMaterial.color;
			tempColor.a = currentAlignIndex[0] <= PlayerState.Instance.stageCompleted ? Mathfx.Linear(1, 0, loop) : 0;
			stageInfoOutlineMaterial.color = tempColor;

			tempColor = stageLockMaterial.color;
			tempColor.a = currentAlignIndex[0] > PlayerState.Instance.stageCompleted ? Mathfx.Linear(1, 0, loop) : 0;
			stageLockMaterial.color = tempColor;

			tempColor = swipeArrowLeftMaterial[0].color;
			// The left arrow shows only past the first stage and the right only before the last.
			// For example, with 5 stages at index 4 the right arrow stays at 0.
			tempColor.a = currentAlignIndex[0] > 0 ? Mathfx.Linear(1, 0, loop) : 0;
			swipeArrowLeftMaterial[0].color = tempColor;

			tempColor = swipeArrowRightMaterial[0].color;
			tempColor.a = currentAlignIndex[0] < StageSetting.Instance.stageCount - 1 ? Mathfx.Linear(1, 0, loop) : 0;
			swipeArrowRightMaterial[0].color = tempColor;

			tempColor = backSelectionMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1, 0, loop);
			backSelectionMaterial.color = tempColor;

			tempColor = backSelectionOutlineMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1, 0, loop);
			backSelectionOutlineMaterial.color = tempColor;

			// WaitForSeconds(0.01f) resumes after at least that long, usually on a later frame.
			// Progress then grows by deltaTime * 2.5, so the loop ends after about 0.4 seconds of
			// summed frame time.
			yield return new WaitForSeconds(0.01f);
			loop += Time.deltaTime * 2.5f;
		}

		// The last frame drawn inside the loop had progress below 1, so the exact end state is
		// written here before the objects are switched off.
		selectionLogoTransform.localPosition = selectionLogoOutPosition;
		backSelectionTransform.localPosition = backSelectionOutPosition;

		tempColor = selectionLogoMaterial.color;
		tempColor.a = 0;
		selectionLogoMaterial.color = tempColor;

		tempColor = selectionLogoOutlineMaterial.color;
		tempColor.a = 0;
		selectionLogoOutlineMaterial.color = tempColor;

		tempColor = blackDockMaterial.color;
		tempColor.a = 0;
		blackDockMaterial.color = tempColor;

		tempColor = stageTitleMaterial.color;
		tempColor.a = 0;
		stageTitleMaterial.color = tempColor;

		tempColor = stageTitleOutlineMaterial.color;
		tempColor.a = 0;
		stageTitleOutlineMaterial.color = tempColor;


		for (int i = 0; i < StageSetting.Instance.stageCount; i++)
		{
			tempColor = mapStageMaterial[i].color;
			tempColor.a = 0;
			mapStageMaterial[i].color = tempColor;
		}

		tempColor = stageInfoMaterial.color;
		tempColor.a = 0;
		stageInfoMaterial.color = tempColor;

		tempColor = stageInfoOutlineMaterial.color;
		tempColor.a = 0;
		stageInfoOutlineMaterial.color = tempColor;

		tempColor = backSelectionMaterial.color;
		tempColor.a = 0;
		backSelectionMaterial.color = tempColor;

		tempColor = backSelectionOutlineMaterial.color;
		tempColor.a = 0;
		backSelectionOutlineMaterial.color = tempColor;

		tempColor = swipeArrowLeftMaterial[0].color;
		tempColor.a = 0;
		swipeArrowLeftMaterial[0].color = tempColor;

		tempColor = swipeArrowRightMaterial[0].color;
		tempColor.a = 0;
		swipeArrowRightMaterial[0].color = tempColor;

		selectionLogo.SetActive(false);
		selectionLogoOutline.SetActive(false);
		blackDock.SetActive(false);
		stageTitle.SetActive(false);
		stageTitleOutline.SetActive(false);

		for (int i = 0; i < StageSetting.Instance.stageCount; i++)
		{
			mapStage[i].SetActive(false);
		}

		stageInfo.SetActive(false);
		stageInfoOutline.SetActive(false);
		stageLock.SetActive(false);
		swipeArrowLeft[0].SetActive(false);
		swipeArrowRight[0].SetActive(false);
		backSelection.SetActive(false);
		backSelectionOutline.SetActive(false);
	}

	/// <summary>
	/// True while the current drag stays within 40 units of where it started, and again after
	/// AlignSelection finishes. AlignSelection clears it for an explicit step.
	/// </summary>
	public bool IsSwipeAligned()
	{
		return isSwipeAligned;
	}

	/// <summary>
	/// Call at the start of each drag. Resetting currentSwipePosition makes the first
	/// SwipeSelection or SwipeHelp delta measure from the touch point, and startSwipeTime lets
	/// AlignSelection detect a quick flick.
	/// </summary>
	public void SetStartSwipe(Vector2 startSwipePosition)
	{
		this.startSwipePosition = startSwipePosition;
		currentSwipePosition = startSwipePosition;
		startSwipeTime = Time.time;
	}

	public void SwipeSelection(Vector2 newSwipePosition)
	{
		// Only the horizontal drag delta moves the carousel, scaled down by
		// SWIPE_SELECTION_DIVISOR, with y and z pinned to 0.
		mapStageRootTransform.localPosition = new Vector3(mapStageRootTransform.localPosition.x + (newSwipePosition.x - currentSwipePosition.x) / SWIPE_SELECTION_DIVISOR,
													  0,
													  0);
		currentSwipePosition = newSwipePosition;
		// Setting isSwipeGoing tells a running AlignSelection to stop, so the finger takes over.
		isSwipeGoing = true;
		// 1600 is 40 squared, so the drag counts as aligned until the finger has moved more than
		// 40 units from its start in any direction.
		isSwipeAligned = (newSwipePosition - startSwipePosition).sqrMagnitude > 1600f ? false : true;

		// Between the first stage at x 0 and the last at (stageCount - 1) * -SELECTION_DISTANCE,
		// text alpha follows |cos(x * 22.5°)|. It is 1 at x = 0, -8, -16 and 0 at x = -4, -12; for
		// example, x = -2 gives |cos(-45°)| ≈ 0.71. Past either end alpha stays at 1, so
		// overscrolling never fades the text.
		if (mapStageRootTransform.localPosition.x < 0 &&
		   mapStageRootTransform.localPosition.x > (StageSetting.Instance.stageCount - 1) * -SELECTION_DISTANCE)
		{
			currentAlpha = Mathf.Abs(Mathf.Cos(mapStageRootTransform.localPosition.x * 22.5f * Mathf.Deg2Rad));
		}
		else
		{
			currentAlpha = 1;
		}

		// Adding 4 before dividing moves each index change 4 units ahead of a full
		// SELECTION_DISTANCE step. The index becomes 1 once x reaches 4 - SELECTION_DISTANCE. The
		// clamp keeps overscroll from indexing outside the stage arrays.
		currentAlignIndex[0] = Mathf.Clamp(Mathf.FloorToInt((-mapStageRootTransform.localPosition.x + 4f) / SELECTION_DISTANCE),
												0,
												StageSetting.Instance.stageCount - 1);

		tempColor = stageTitleMaterial.color;
		tempColor.a = currentAlpha;
		stageTitleMaterial.color = tempColor;

		tempColor = stageTitleOutlineMaterial.color;
		tempColor.a = currentAlpha;
		stageTitleOutlineMaterial.color = tempColor;

		tempColor = stageInfoMaterial.color;
		tempColor.a = currentAlignIndex[0] <= PlayerState.Instance.stageCompleted ? currentAlpha : 0;
		stageInfoMaterial.color = tempColor;

		tempColor = stageInfoOutlineMaterial.color;
		tempColor.a = currentAlignIndex[0] <= PlayerState.Instance.stageCompleted ? currentAlpha : 0;
		stageInfoOutlineMaterial.color = tempColor;

		tempColor = stageLockMaterial.color;
		tempColor.a = currentAlignIndex[0] > PlayerState.Instance.stageCompleted ? currentAlpha : 0;
		stageLockMaterial.color = tempColor;

		tempColor = swipeArrowLeftMaterial[0].color;
		tempColor.a = currentAlignIndex[0] > 0 ? currentAlpha : 0;
		swipeArrowLeftMaterial[0].color = tempColor;

		tempColor = swipeArrowRightMaterial[0].color;
		tempColor.a = currentAlignIndex[0] < StageSetting.Instance.stageCount - 1 ? currentAlpha : 0;
		swipeArrowRightMaterial[0].color = tempColor;

		// A stage is unlocked when its index is at most stageCompleted. The title shows a 1-based
		// number, so index 0 reads as stage 1, with the stage name on a second line.
		if (currentAlignIndex[0] <= PlayerState.Instance.stageCompleted)
		{
			stageTitleTextMesh.text = string.Format(LocalizationManager.Instance.GetText("Stage"), currentAlignIndex[0] + 1) + "\n" +
								  StageSetting.Instance.stageName[currentAlignIndex[0]];
		}
		else
		{
			stageTitleTextMesh.text = LocalizationManager.Instance.GetText("MenuCompletePreviousStage");
		}

		// The outline mesh copies the main text so both layers always show the same string.
		stageTitleOutlineTextMesh.text = stageTitleTextMesh.text;

		// There are three cases. Stages before stageCompleted are finished and show best score and
		// difficulty, with challenge progress only when finished on HARD. The stage equal to
		// stageCompleted is the next playable one and shows an entry prompt. Later stages show
		// nothing.
		if (currentAlignIndex[0] < PlayerState.Instance.stageCompleted)
		{
			stageInfoTextMesh.text = LocalizationManager.Instance.GetText("MenuBestScore") +
									 PlayerState.Instance.stageScore[currentAlignIndex[0]] +
									 " - " +
									 LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[(int)PlayerState.Instance.stageDifficultyCompleted[currentAlignIndex[0]]]) +
									 "\n" +
									 (PlayerState.Instance.stageDifficultyCompleted[currentAlignIndex[0]] == Difficulty.HARD ?
									 string.Format(LocalizationManager.Instance.GetText("MenuChallengesCompleted"), PlayerState.Instance.challengeCompleted[currentAlignIndex[0]], StageSetting.Instance.challengeCount[currentAlignIndex[0]]) :
									 LocalizationManager.Instance.GetText("MenuChallengesAvailableOnly"));
		}
		else if (currentAlignIndex[0] == PlayerState.Instance.stageCompleted)
		{
			stageInfoTextMesh.text = LocalizationManager.Instance.GetText("MenuEnterStageComputer");
		}
		else
		{
			stageInfoTextMesh.text = string.Empty;
		}

		stageInfoOutlineTextMesh.text = stageInfoTextMesh.text;
	}

	/// <summary>
	/// Settles the carousel on a stage after a drag ends (alignSign 0), or steps it by alignSign
	/// stages. It then eases the root to that stage's position, refreshing the same visuals as
	/// SwipeSelection each frame.
	/// </summary>
	public IEnumerator AlignSelection(Vector2 newSwipePosition, int alignSign)
	{
		finishSwipeTime = Time.time;

		isSwipeGoing = false;

		if (alignSign == 0)
		{
			// A released drag turns the page in two cases. One is a flick: longer than
			// SWIPE_MIN_DISTANCE (compared against a squared length) and quicker than
			// SWIPE_MAX_TIME. The other is a long drag: over 16000 squared, about 126 units, at
			// any speed.
			if (((newSwipePosition - startSwipePosition).sqrMagnitude > SWIPE_MIN_DISTANCE && finishSwipeTime - startSwipeTime < SWIPE_MAX_TIME) ||
			   (newSwipePosition - startSwipePosition).sqrMagnitude > 16000f)
			{
				if (newSwipePosition.x - startSwipePosition.x < 0)
				{
					// Dragging left advances a stage and dragging right goes back, but only if the
					// drag itself left the index unchanged. If tracking already moved the index,
					// that index is kept so one drag can't skip two stages. For example, previous
					// 2 and current 2 with a left flick gives 3; previous 2 and current 3 stays 3.
					currentAlignIndex[0] = Mathf.Abs(previousAlignIndex[0] - currentAlignIndex[0]) == 0 ? currentAlignIndex[0] + 1 : currentAlignIndex[0];
				}
				else if (newSwipePosition.x - startSwipePosition.x > 0)
				{
					currentAlignIndex[0] = Mathf.Abs(previousAlignIndex[0] - currentAlignIndex[0]) == 0 ? currentAlignIndex[0] - 1 : currentAlignIndex[0];
				}

				currentAlignIndex[0] = Mathf.Clamp(currentAlignIndex[0], 0, StageSetting.Instance.stageCount - 1);
			}
		}
		else
		{
			// An explicit step is not a finger drag, so IsSwipeAligned reports false until the
			// animation ends.
			isSwipeAligned = false;

			// The step is clamped, so alignSign +1 at the last stage leaves the index unchanged
			// and plays no sound.
			currentAlignIndex[0] = Mathf.Clamp(currentAlignIndex[0] + alignSign, 0, StageSetting.Instance.stageCount - 1);
		}

		if (currentAlignIndex[0] != previousAlignIndex[0])
		{
			// The slide sound plays only when the chosen stage differs from the one the previous
			// alignment ended on.
			SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_SLIDE, Camera.main.transform.localPosition, 0, 0);
		}

		// The ease starts wherever the drag left the root, so alignment carries on smoothly from a
		// partial drag.
		sourceAlignPosition = mapStageRootTransform.localPosition.x;
		targetAlignPosition = currentAlignIndex[0] * -SELECTION_DISTANCE;

		float loop = 0;

		while (loop < 1)
		{
			// A new drag sets isSwipeGoing through SwipeSelection. The animation then stops,
			// leaving the root to the finger.
			if (isSwipeGoing)
			{
				break;
			}

			mapStageRootTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(sourceAlignPosition, targetAlignPosition, loop),
														  0,
														  0);

			if (mapStageRootTransform.localPosition.x < 0 &&
			   mapStageRootTransform.localPosition.x > (StageSetting.Instance.stageCount - 1) * -SELECTION_DISTANCE)
			{
				currentAlpha = Mathf.Abs(Mathf.Cos(mapStageRootTransform.localPosition.x * 22.5f * Mathf.Deg2Rad));
			}
			else
			{
				currentAlpha = 1;
			}

			// The index is recomputed from the eased position each frame. Text and arrows
			// therefore switch as the carousel passes each boundary, not when the animation
			// starts.
			currentAlignIndex[0] = Mathf.Clamp(Mathf.FloorToInt((-mapStageRootTransform.localPosition.x + 4f) / SELECTION_DISTANCE),
												0,
												StageSetting.Instance.stageCount - 1);

			tempColor = stageTitleMaterial.color;
			tempColor.a = currentAlpha;
			stageTitleMaterial.color = tempColor;

			tempColor = stageTitleOutlineMaterial.color;
			tempColor.a = currentAlpha;
			stageTitleOutlineMaterial.color = tempColor;

			tempColor = stageInfoMaterial.color;
			tempColor.a = currentAlignIndex[0] <= PlayerState.Instance.stageCompleted ? currentAlpha : 0;
			stageInfoMaterial.color = tempColor;

			tempColor = stageInfoOutlineMaterial.color;
			tempColor.a = currentAlignIndex[0] <= PlayerState.Instance.stageCompleted ? currentAlpha : 0;
			stageInfoOutlineMaterial.color = tempColor;

			tempColor = stageLockMaterial.color;
			tempColor.a = currentAlignIndex[0] > PlayerState.Instance.stageCompleted ? currentAlpha : 0;
			stageLockMaterial.color = tempColor;

			tempColor = swipeArrowLeftMaterial[0].color;
			tempColor.a = currentAlignIndex[0] > 0 ? currentAlpha : 0;
			swipeArrowLeftMaterial[0].color = tempColor;

			tempColor = swipeArrowRightMaterial[0].color;
			tempColor.a = currentAlignIndex[0] < StageSetting.Instance.stageCount - 1 ? currentAlpha : 0;
			swipeArrowRightMaterial[0].color = tempColor;

			if (currentAlignIndex[0] <= PlayerState.Instance.stageCompleted)
			{
				stageTitleTextMesh.text = string.Format(LocalizationManager.Instance.GetText("Stage"), currentAlignIndex[0] + 1) + "\n" +
									  StageSetting.Instance.stageName[currentAlignIndex[0]];
			}
			else
			{
				stageTitleTextMesh.text = LocalizationManager.Instance.GetText("MenuCompletePreviousStage");
			}

			stageTitleOutlineTextMesh.text = stageTitleTextMesh.text;

			if (currentAlignIndex[0] < PlayerState.Instance.stageCompleted)
			{
				stageInfoTextMesh.text = LocalizationManager.Instance.GetText("MenuBestScore") +
										 PlayerState.Instance.stageScore[currentAlignIndex[0]] +
										 " - " +
										 LocalizationManager.Instance.GetText(LocalizationKey.DIFFICULTY[(int)PlayerState.Instance.stageDifficultyCompleted[currentAlignIndex[0]]]) +
										 "\n" +
										 (PlayerState.Instance.stageDifficultyCompleted[currentAlignIndex[0]] == Difficulty.HARD ?
										 string.Format(LocalizationManager.Instance.GetText("MenuChallengesCompleted"), PlayerState.Instance.challengeCompleted[currentAlignIndex[0]], StageSetting.Instance.challengeCount[currentAlignIndex[0]]) :
										 LocalizationManager.Instance.GetText("MenuChallengesAvailableOnly"));
			}
			else if (currentAlignIndex[0] == PlayerState.Instance.stageCompleted)
			{
				stageInfoTextMesh.text = LocalizationManager.Instance.GetText("MenuEnterStageComputer");
			}
			else
			{
				stageInfoTextMesh.text = string.Empty;
			}

			stageInfoOutlineTextMesh.text = stageInfoTextMesh.text;

			yield return new WaitForSeconds(0.01f);
			loop += Time.deltaTime * 2.5f;
		}

		// This also runs after a break, so previousAlignIndex records the index wherever the root
		// stopped. That value is the baseline for the next flick test.
		previousAlignIndex[0] = currentAlignIndex[0];
		isSwipeGoing = false;
		isSwipeAligned = true;
	}

	/// <summary>
	/// Waits HOLD_HELP_DURATION before anything appears, then activates the help overlay and fades
	/// it in. Only the first helpCompleted images are shown, plus a moreHelp panel while some help
	/// parts are still locked.
	/// </summary>
	public IEnumerator FadeInHelp()
	{
		yield return new WaitForSeconds(HOLD_HELP_DURATION);

		float loop = 0;

		blackLayer.SetActive(true);

		helpLogo.SetActive(true);

		helpTitle.SetActive(true);

		// helpImage and helpImageMaterial need at least helpCompleted entries.
		for (int i = 0; i < PlayerState.Instance.helpCompleted; i++)
		{
			helpImage[i].SetActive(true);
		}

		// The moreHelp page exists only while helpCompleted is below helpPartCount. The same test
		// gates its alpha and activation in every help method below.
		if (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount)
			moreHelp.SetActive(true);

		helpInfo.SetActive(true);

		swipeArrowLeft[1].SetActive(true);

		swipeArrowRight[1].SetActive(true);

		backHelp.SetActive(true);

		// The texts are set before the fade, so the first visible frame already shows the current
		// page.
		helpTitleTextMesh.text = helpTitleString[currentAlignIndex[1]];
		helpInfoTextMesh.text = helpInfoString[currentAlignIndex[1]];

		while (loop < 1)
		{
			helpLogoTransform.localPosition = new Vector3(
				Mathfx.EaseOutCubic(helpLogoOutPosition.x, helpLogoInPosition.x, loop),
				Mathfx.EaseOutCubic(helpLogoOutPosition.y, helpLogoInPosition.y, loop),
				Mathfx.EaseOutCubic(helpLogoOutPosition.z, helpLogoInPosition.z, loop));

			backHelpTransform.localPosition = new Vector3(
				Mathfx.EaseOutCubic(backHelpOutPosition.x, backHelpInPosition.x, loop),
				Mathfx.EaseOutCubic(backHelpOutPosition.y, backHelpInPosition.y, loop),
				Mathfx.EaseOutCubic(backHelpOutPosition.z, backHelpInPosition.z, loop));

			tempColor = blackLayerMaterial.color;
			tempColor.a = Mathfx.Linear(0, 1, loop);
			blackLayerMaterial.color = tempColor;

			tempColor = helpLogoMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0, 1, loop);
			helpLogoMaterial.color = tempColor;

			tempColor = helpTitleMaterial.color;
			tempColor.a = Mathfx.Linear(0, 1, loop);
			helpTitleMaterial.color = tempColor;

			for (int i = 0; i < PlayerState.Instance.helpCompleted; i++)
			{
				tempColor = helpImageMaterial[i].color;
				tempColor.a = Mathfx.Linear(0, 1, loop);
				helpImageMaterial[i].color = tempColor;
			}

			if (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount)
			{
				tempColor = moreHelpMaterial.color;
				tempColor.a = Mathfx.Linear(0, 1, loop);
				moreHelpMaterial.color = tempColor;
			}

			tempColor = helpInfoMaterial.color;
			tempColor.a = Mathfx.Linear(0, 1, loop);
			helpInfoMaterial.color = tempColor;

			tempColor = swipeArrowLeftMaterial[1].color;
			tempColor.a = currentAlignIndex[1] > 0 ? Mathfx.Linear(0, 1, loop) : 0;
			swipeArrowLeftMaterial[1].color = tempColor;

			tempColor = swipeArrowRightMaterial[1].color;
			// The last reachable page is helpCompleted when a moreHelp page follows the images,
			// otherwise helpCompleted - 1. For example, 3 of 5 parts gives pages 0 to 3, so the
			// right arrow shows for indices 0 to 2; 5 of 5 gives pages 0 to 4.
			tempColor.a = currentAlignIndex[1] < (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1) ? Mathfx.Linear(0, 1, loop) : 0;
			swipeArrowRightMaterial[1].color = tempColor;

			tempColor = backHelpMaterial.color;
			tempColor.a = Mathfx.EaseInQuad(0, 1, loop);
			backHelpMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
			loop += Time.deltaTime * 2.5f;
		}

		// Snaps to exact final values, since the loop's last frame used progress below 1.
		helpLogoTransform.localPosition = helpLogoInPosition;

		backHelpTransform.localPosition = backHelpInPosition;

		tempColor = blackLayerMaterial.color;
		tempColor.a = 1;
		blackLayerMaterial.color = tempColor;

		tempColor = helpLogoMaterial.color;
		tempColor.a = 1;
		helpLogoMaterial.color = tempColor;

		tempColor = helpTitleMaterial.color;
		tempColor.a = 1;
		helpTitleMaterial.color = tempColor;

		for (int i = 0; i < PlayerState.Instance.helpCompleted; i++)
		{
			tempColor = helpImageMaterial[i].color;
			tempColor.a = 1;
			helpImageMaterial[i].color = tempColor;
		}

		if (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount)
		{
			tempColor = moreHelpMaterial.color;
			tempColor.a = 1;
			moreHelpMaterial.color = tempColor;
		}

		tempColor = helpInfoMaterial.color;
		tempColor.a = 1;
		helpInfoMaterial.color = tempColor;

		tempColor = swipeArrowLeftMaterial[1].color;
		tempColor.a = currentAlignIndex[1] > 0 ? 1 : 0;
		swipeArrowLeftMaterial[1].color = tempColor;

		tempColor = swipeArrowRightMaterial[1].color;
		tempColor.a = currentAlignIndex[1] < (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1) ? 1 : 0;
		swipeArrowRightMaterial[1].color = tempColor;

		tempColor = backHelpMaterial.color;
		tempColor.a = 1;
		backHelpMaterial.color = tempColor;
	}

	/// <summary>
	/// Reverse of FadeInHelp: slides the help logo and back button out with EaseInQuad, fades all
	/// help elements to 0, then deactivates them. It uses the same helpCompleted and helpPartCount
	/// tests, so it touches only the objects FadeInHelp turned on.
	/// </summary>
	public IEnumerator FadeOutHelp()
	{
		float loop = 0;

		while (loop < 1)
		{
			helpLogoTransform.localPosition = new Vector3(
				Mathfx.EaseInQuad(helpLogoInPosition.x, helpLogoOutPosition.x, loop),
				Mathfx.EaseInQuad(helpLogoInPosition.y, helpLogoOutPosition.y, loop),
				Mathfx.EaseInQuad(helpLogoInPosition.z, helpLogoOutPosition.z, loop));	

			backHelpTransform.localPosition = new Vector3(
				Mathfx.EaseInQuad(backHelpInPosition.x, backHelpOutPosition.x, loop),
				Mathfx.EaseInQuad(backHelpInPosition.y, backHelpOutPosition.y, loop),
				Mathfx.EaseInQuad(backHelpInPosition.z, backHelpOutPosition.z, loop));

			tempColor = blackLayerMaterial.color;
			tempColor.a = Mathfx.Linear(1, 0, loop);
			blackLayerMaterial.color = tempColor;

			tempColor = helpLogoMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1, 0, loop);
			helpLogoMaterial.color = tempColor;

			tempColor = helpTitleMaterial.color;
			tempColor.a = Mathfx.Linear(1, 0, loop);
			helpTitleMaterial.color = tempColor;

			for (int i = 0; i < PlayerState.Instance.helpCompleted; i++)
			{
				tempColor = helpImageMaterial[i].color;
				tempColor.a = Mathfx.Linear(1, 0, loop);
				helpImageMaterial[i].color = tempColor;
			}

			if (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount)
			{
				tempColor = moreHelpMaterial.color;
				tempColor.a = Mathfx.Linear(1, 0, loop);
				moreHelpMaterial.color = tempColor;
			}

			tempColor = helpInfoMaterial.color;
			tempColor.a = Mathfx.Linear(1, 0, loop);
			helpInfoMaterial.color = tempColor;

			tempColor = swipeArrowLeftMaterial[1].color;
			// An arrow hidden at a gallery end stays at 0 instead of fading down from full.
			tempColor.a = currentAlignIndex[1] > 0 ? Mathfx.Linear(1, 0, loop) : 0;
			swipeArrowLeftMaterial[1].color = tempColor;

			tempColor = swipeArrowRightMaterial[1].color;
			tempColor.a = currentAlignIndex[1] < (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1) ? Mathfx.Linear(1, 0, loop) : 0;
			swipeArrowRightMaterial[1].color = tempColor;

			tempColor = backHelpMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1, 0, loop);
			backHelpMaterial.color = tempColor;

			yield return new WaitForSeconds(0.01f);
			loop += Time.deltaTime * 2.5f;
		}

		helpLogoTransform.localPosition = helpLogoOutPosition;

		backHelpTransform.localPosition = backHelpOutPosition;

		tempColor = blackLayerMaterial.color;
		tempColor.a = 0;
		blackLayerMaterial.color = tempColor;

		tempColor = helpLogoMaterial.color;
		tempColor.a = 0;
		helpLogoMaterial.color = tempColor;

		tempColor = helpTitleMaterial.color;
		tempColor.a = 0;
		helpTitleMaterial.color = tempColor;

		for (int i = 0; i < PlayerState.Instance.helpCompleted; i++)
		{
			tempColor = helpImageMaterial[i].color;
			tempColor.a = 0;
			helpImageMaterial[i].color = tempColor;
		}

		if (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount)
		{
			tempColor = moreHelpMaterial.color;
			tempColor.a = 0;
			moreHelpMaterial.color = tempColor;
		}

		tempColor = helpInfoMaterial.color;
		tempColor.a = 0;
		helpInfoMaterial.color = tempColor;

		tempColor = swipeArrowLeftMaterial[1].color;
		tempColor.a = 0;
		swipeArrowLeftMaterial[1].color = tempColor;

		tempColor = swipeArrowRightMaterial[1].color;
		tempColor.a = 0;
		swipeArrowRightMaterial[1].color = tempColor;

		tempColor = backHelpMaterial.color;
		tempColor.a = 0;
		backHelpMaterial.color = tempColor;

		// Objects are deactivated only after their alpha has been forced to 0.
		blackLayer.SetActive(false);

		helpLogo.SetActive(false);

		helpTitle.SetActive(false);

		for (int i = 0; i < PlayerState.Instance.helpCompleted; i++)
		{
			helpImage[i].SetActive(false);
		}

		if (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount)
			moreHelp.SetActive(false);

		helpInfo.SetActive(false);

		swipeArrowLeft[1].SetActive(false);

		swipeArrowRight[1].SetActive(false);

		backHelp.SetActive(false);
	}

	/// <summary>
	/// Help counterpart of SwipeSelection. It moves helpRootTransform by the horizontal drag delta
	/// divided by SWIPE_HELP_GALLERY_DIVISOR and updates page text and arrows. It plays no sound
	/// and has no outline texts or lock state.
	/// </summary>
	public void SwipeHelp(Vector2 newSwipePosition)
	{
		helpRootTransform.localPosition = new Vector3(helpRootTransform.localPosition.x + (newSwipePosition.x - currentSwipePosition.x) / SWIPE_HELP_GALLERY_DIVISOR,
													  0,
													  0);
		currentSwipePosition = newSwipePosition;
		isSwipeGoing = true;
		isSwipeAligned = (newSwipePosition - startSwipePosition).sqrMagnitude > 1600f ? false : true;

		// The upper bound is the last reachable page (see FadeInHelp), so fading happens only
		// between the first and last page.
		if (helpRootTransform.localPosition.x < 0 &&
		   helpRootTransform.localPosition.x > (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1) * -HELP_GALLERY_DISTANCE)
		{
			// Multiplying by 360 / (2 * HELP_GALLERY_DISTANCE) gives alpha |cos(180° * x /
			// HELP_GALLERY_DISTANCE)|. That is 1 on each page and 0 halfway between two pages.
			currentAlpha = Mathf.Abs(Mathf.Cos(helpRootTransform.localPosition.x * (360f / (HELP_GALLERY_DISTANCE * 2)) * Mathf.Deg2Rad));
		}
		else
		{
			currentAlpha = 1;
		}

		// Adding half a page before flooring rounds to the nearest page, so index and text switch
		// exactly where alpha is 0. For example, x = -0.6 * HELP_GALLERY_DISTANCE gives floor(1.1)
		// = 1.
		currentAlignIndex[1] = Mathf.Clamp(Mathf.FloorToInt((-helpRootTransform.localPosition.x + HELP_GALLERY_DISTANCE * 0.5f) / HELP_GALLERY_DISTANCE),
												0,
												PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1);

		tempColor = helpTitleMaterial.color;
		tempColor.a = currentAlpha;
		helpTitleMaterial.color = tempColor;

		tempColor = helpInfoMaterial.color;
		tempColor.a = currentAlpha;
		helpInfoMaterial.color = tempColor;

		tempColor = swipeArrowLeftMaterial[1].color;
		tempColor.a = currentAlignIndex[1] > 0 ? currentAlpha : 0;
		swipeArrowLeftMaterial[1].color = tempColor;

		tempColor = swipeArrowRightMaterial[1].color;
		tempColor.a = currentAlignIndex[1] < (PlayerState.Instance.helpCompleted < StageSetting.Instance.helpPartCount ? PlayerState.Instance.helpCompleted : PlayerState.Instance.helpCompleted - 1) ? currentAlpha : 0;
		swipeArrowRightMaterial[1].color = tempColor;

		// helpTitleString and helpInfoString need an entry for every reachable page index,
		// including the moreHelp page.
		helpTitleTextMesh.text = helpTitleString[currentAlignIndex[1]];
		helpInfoTextMesh.text = helpInfoString[currentAlignIndex[1]];
	}
}
