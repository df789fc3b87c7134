/*
 * Drives the animated interface for stage challenges and the end-of-stage screens: a padlock panel
 * sliding in and out, per-index challenge rows, a padlock unlock sequence, a death title, a
 * resurrection banner, the victory mini map and popping mini blocks. Each method is a coroutine
 * that eases transforms between stored "out" and "in" local positions while fading material alpha
 * through the shared tempColor field, then snaps to the exact end state after its loop.
 * ShowChallengeUnlocked calls UpdateChallenge first, which refreshes the row's text and, on the
 * victory screen, records newly met challenges in PlayerState. The victory coroutines poll
 * GameplayState.Instance.isInputVictoryScreen to cut a phase short and reset it to false
 * afterwards.
 */
using UnityEngine;
using System.Collections;

public partial class GameplayInterface
{

    #region Lock

    /// <summary>
    /// Activates the padlock, locked-challenges and challenge-to-unlock objects, then slides them
    /// from their out to their in positions while fading the two text materials from transparent to
    /// opaque. The padlock itself only moves and has no alpha fade here.
    /// </summary>
    public IEnumerator ShowChallengeLocked()
    {
        // The objects are activated before the loop so the first eased frame is already visible;
        // they start at whatever position and alpha they were last left with until the first
        // iteration overwrites them.
        padlock.SetActive(true);
        challengesLocked.SetActive(true);
        challengeToUnlock.SetActive(true);

        // t advances by Time.deltaTime times 2.5, so the slide takes about 0.4 seconds of frame
        // time. At 60 frames per second a step is about 0.042, giving roughly 24 iterations before
        // t reaches 1.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.5f)
        {
			padlockTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(padlockOutPosition.x,padlockInPosition.x, t),
					Mathfx.EaseOutCubic(padlockOutPosition.y,padlockInPosition.y, t),
					Mathfx.EaseOutCubic(padlockOutPosition.z,padlockInPosition.z, t)
				);
			
			challengesLockedTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(challengesLockedOutPosition.x,challengesLockedInPosition.x, t),
					Mathfx.EaseOutCubic(challengesLockedOutPosition.y,challengesLockedInPosition.y, t),
					Mathfx.EaseOutCubic(challengesLockedOutPosition.z,challengesLockedInPosition.z, t)
				);
			
			challengeToUnlockTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(challengeToUnlockOutPosition.x,challengeToUnlockInPosition.x, t),
					Mathfx.EaseOutCubic(challengeToUnlockOutPosition.y,challengeToUnlockInPosition.y, t),
					Mathfx.EaseOutCubic(challengeToUnlockOutPosition.z,challengeToUnlockInPosition.z, t)
				);

            // Material.color returns a Color struct, so the alpha is changed on the copy held in
            // tempColor and then written back; changing the copy alone would not affect the
            // material.
            tempColor = challengesLockedMaterial.color;
            tempColor.a =  Mathfx.EaseInCubic(0, 1, t);
            challengesLockedMaterial.color = tempColor;

            tempColor = challengeToUnlockMaterial.color;
            tempColor.a =  Mathfx.EaseInCubic(0, 1, t);
            challengeToUnlockMaterial.color = tempColor;

            // Time.deltaTime is read after this resumes, so the animation length follows the
            // frames that actually elapse rather than the 0.01 seconds requested.
            yield return new WaitForSeconds(0.01f);
        }

        // The loop exits with its last sampled t still below 1, so positions and alphas are set to
        // their exact end values here to avoid a small leftover offset.
        padlockTransform.localPosition = padlockInPosition;

        challengesLockedTransform.localPosition = challengesLockedInPosition;

        challengeToUnlockTransform.localPosition = challengeToUnlockInPosition;

        tempColor = challengesLockedMaterial.color;
        tempColor.a = 1;
        challengesLockedMaterial.color = tempColor;

        tempColor = challengeToUnlockMaterial.color;
        tempColor.a = 1;
        challengeToUnlockMaterial.color = tempColor;
    }

    /// <summary>
    /// Reverses ShowChallengeLocked: eases the three objects from in to out positions, fades the
    /// two materials to transparent and finally deactivates all three objects.
    /// </summary>
    public IEnumerator HideChallengeLocked()
    {
        // Same 2.5 rate as the show, about 0.4 seconds of frame time; motion uses EaseInCubic so
        // it starts slowly and speeds up toward the out position.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.5f)
        {
			padlockTransform.localPosition = new Vector3
				(
					Mathfx.EaseInCubic(padlockInPosition.x,padlockOutPosition.x, t),
					Mathfx.EaseInCubic(padlockInPosition.y,padlockOutPosition.y, t),
					Mathfx.EaseInCubic(padlockInPosition.z,padlockOutPosition.z, t)
				);
			
			challengesLockedTransform.localPosition = new Vector3
				(
					Mathfx.EaseInCubic(challengesLockedInPosition.x,challengesLockedOutPosition.x, t),
					Mathfx.EaseInCubic(challengesLockedInPosition.y,challengesLockedOutPosition.y, t),
					Mathfx.EaseInCubic(challengesLockedInPosition.z,challengesLockedOutPosition.z, t)
				);
			
			challengeToUnlockTransform.localPosition = new Vector3
				(
					Mathfx.EaseInCubic(challengeToUnlockInPosition.x, challengeToUnlockOutPosition.x, t),
					Mathfx.EaseInCubic(challengeToUnlockInPosition.y, challengeToUnlockOutPosition.y, t),
					Mathfx.EaseInCubic(challengeToUnlockInPosition.z, challengeToUnlockOutPosition.z, t)
				);
			
            tempColor = challengesLockedMaterial.color;
            // The hide fade is linear, while the show fade used EaseInCubic; at t = 0.5 the alpha
            // here is 0.5.
            tempColor.a = Mathfx.Linear(1, 0, t);
            challengesLockedMaterial.color = tempColor;

            tempColor = challengeToUnlockMaterial.color;
            tempColor.a =  Mathfx.Linear(1, 0, t);
            challengeToUnlockMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        padlockTransform.localPosition = padlockOutPosition;

        challengesLockedTransform.localPosition = challengesLockedOutPosition;

        challengeToUnlockTransform.localPosition = challengeToUnlockOutPosition;

        tempColor = challengesLockedMaterial.color;
        tempColor.a = 0;
        challengesLockedMaterial.color = tempColor;

        tempColor = challengeToUnlockMaterial.color;
        tempColor.a = 0;
        challengeToUnlockMaterial.color = tempColor;
        
        // Deactivation comes only after the snap, so the objects are already off-screen and fully
        // transparent when they are disabled.
        padlock.SetActive(false);
        challengesLocked.SetActive(false);
        challengeToUnlock.SetActive(false);
    }

    #endregion

    #region Unlock Challenge

    /// <summary>
    /// Shows the challenge row at the given index after waiting delay seconds: its checkbox, title
    /// and info are activated, refreshed through UpdateChallenge, then slid in and faded in
    /// together. index must be valid for every per-challenge array used here.
    /// </summary>
    public IEnumerator ShowChallengeUnlocked(int index, bool isInVictoryScreen, float delay)
    {
        // Nothing is activated or changed until the delay has passed; a delay of 0 still yields
        // once before continuing.
        yield return new WaitForSeconds(delay);

        challengeCheckbox[index].SetActive(true);
        challengeTitle[index].SetActive(true);
        challengeInfo[index].SetActive(true);

        // The text and checkbox material are set before the slide starts, so the row appears
        // already showing its current state instead of changing mid-animation.
        UpdateChallenge(index, isInVictoryScreen);
        
        // Same 2.5 rate as the padlock panel, about 0.4 seconds of frame time.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.5f)
        {
			challengeCheckboxTransform[index].localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(challengeCheckboxOutPosition[index].x,challengeCheckboxInPosition[index].x, t),
					Mathfx.EaseOutCubic(challengeCheckboxOutPosition[index].y,challengeCheckboxInPosition[index].y, t),
					Mathfx.EaseOutCubic(challengeCheckboxOutPosition[index].z,challengeCheckboxInPosition[index].z, t)
				);
			
			challengeTitleTransform[index].localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(challengeTitleOutPosition[index].x,challengeTitleInPosition[index].x, t),
					Mathfx.EaseOutCubic(challengeTitleOutPosition[index].y,challengeTitleInPosition[index].y, t),
					Mathfx.EaseOutCubic(challengeTitleOutPosition[index].z,challengeTitleInPosition[index].z, t)
				);
			
			challengeInfoTransform[index].localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(challengeInfoOutPosition[index].x,challengeInfoInPosition[index].x, t),
					Mathfx.EaseOutCubic(challengeInfoOutPosition[index].y,challengeInfoInPosition[index].y, t),
					Mathfx.EaseOutCubic(challengeInfoOutPosition[index].z,challengeInfoInPosition[index].z, t)
				);

            // All three materials of the row fade with the same EaseInCubic curve, so they reach
            // full opacity together.
            tempColor = challengeCheckboxMaterial[index].color;
            tempColor.a = Mathfx.EaseInCubic(0, 1, t);
            challengeCheckboxMaterial[index].color = tempColor;

            tempColor = challengeTitleMaterial[index].color;
            tempColor.a = Mathfx.EaseInCubic(0, 1, t);
            challengeTitleMaterial[index].color = tempColor;

            tempColor = challengeInfoMaterial[index].color;
            tempColor.a = Mathfx.EaseInCubic(0, 1, t);
            challengeInfoMaterial[index].color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        // Snap to the exact in positions and full alpha, because the loop's last t is below 1.
        challengeCheckboxTransform[index].localPosition = challengeCheckboxInPosition[index];

        challengeTitleTransform[index].localPosition = challengeTitleInPosition[index];

        challengeInfoTransform[index].localPosition = challengeInfoInPosition[index];

        tempColor = challengeCheckboxMaterial[index].color;
        tempColor.a = 1;
        challengeCheckboxMaterial[index].color = tempColor;

        tempColor = challengeTitleMaterial[index].color;
        tempColor.a = 1;
        challengeTitleMaterial[index].color = tempColor;

        tempColor = challengeInfoMaterial[index].color;
        tempColor.a = 1;
        challengeInfoMaterial[index].color = tempColor;
    }

    /// <summary>
    /// Slides the row at index back out and fades its three materials to transparent after waiting
    /// delay seconds. The objects stay active at their out positions with alpha 0.
    /// </summary>
    public IEnumerator HideChallengeUnlocked(int index, float delay)
    {
        yield return new WaitForSeconds(delay);

        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.5f)
        {
			challengeCheckboxTransform[index].localPosition = new Vector3
				(
					Mathfx.EaseInCubic(challengeCheckboxInPosition[index].x,challengeCheckboxOutPosition[index].x, t),
					Mathfx.EaseInCubic(challengeCheckboxInPosition[index].y,challengeCheckboxOutPosition[index].y, t),
					Mathfx.EaseInCubic(challengeCheckboxInPosition[index].z,challengeCheckboxOutPosition[index].z, t)
				);
			
			challengeTitleTransform[index].localPosition = new Vector3
				(
					Mathfx.EaseInCubic(challengeTitleInPosition[index].x,challengeTitleOutPosition[index].x, t),
					Mathfx.EaseInCubic(challengeTitleInPosition[index].y,challengeTitleOutPosition[index].y, t),
					Mathfx.EaseInCubic(challengeTitleInPosition[index].z,challengeTitleOutPosition[index].z, t)
				);
			
			challengeInfoTransform[index].localPosition = new Vector3
				(
					Mathfx.EaseInCubic(challengeInfoInPosition[index].x,challengeInfoOutPosition[index].x, t),
					Mathfx.EaseInCubic(challengeInfoInPosition[index].y,challengeInfoOutPosition[index].y, t),
					Mathfx.EaseInCubic(challengeInfoInPosition[index].z,challengeInfoOutPosition[index].z, t)
				);

            tempColor = challengeCheckboxMaterial[index].color;
            // The fade uses EaseOutCubic from 1 to 0, so alpha drops quickly at first while the
            // motion, eased in, starts slowly.
            tempColor.a = Mathfx.EaseOutCubic(1, 0, t);
            challengeCheckboxMaterial[index].color = tempColor;
            
            tempColor = challengeTitleMaterial[index].color;
            tempColor.a = Mathfx.EaseOutCubic(1, 0, t);
            challengeTitleMaterial[index].color = tempColor;
            
            tempColor = challengeInfoMaterial[index].color;
            tempColor.a = Mathfx.EaseOutCubic(1, 0, t);
            challengeInfoMaterial[index].color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        // Snap to the exact out positions and zero alpha after the loop.
        challengeCheckboxTransform[index].localPosition = challengeCheckboxOutPosition[index];

        challengeTitleTransform[index].localPosition = challengeTitleOutPosition[index];

        challengeInfoTransform[index].localPosition = challengeInfoOutPosition[index];

        tempColor = challengeCheckboxMaterial[index].color;
        tempColor.a = 0;
        challengeCheckboxMaterial[index].color = tempColor;
		
        tempColor = challengeTitleMaterial[index].color;
        tempColor.a = 0;
        challengeTitleMaterial[index].color = tempColor;
		
        tempColor = challengeInfoMaterial[index].color;
        tempColor.a = 0;
        challengeInfoMaterial[index].color = tempColor;
    }

    /// <summary>
    /// Refreshes one challenge row's info text for the current stage and, when called from the
    /// victory screen, checks whether the challenge has been met and records it.
    /// </summary>
    void UpdateChallenge(int index, bool isInVictoryScreen)
    {
        //local variables
		ChallengeType challengeType = StageSetting.Instance.challengeData [PlayerState.Instance.indexStage] [index].GetChallengeType ();
		// Progress is read from the first hero status only, so any other entry in heroStatus does
		// not affect the check.
		int currentValue = GameplayState.Instance.heroStatus [0].GetChallengeCurrentValue (challengeType);
		int targetValue = StageSetting.Instance.challengeData [PlayerState.Instance.indexStage] [index].GetTargetValue ();

        #region Challenge Update

        #region Update Challenge Current/Target Value
        // Updates the challenge text's current value.
        if (PlayerState.Instance.isChallengeCompleted[PlayerState.Instance.indexStage][index])
        {
            // A challenge already recorded as completed shows the localized completed text instead
            // of its progress value.
            challengeInfoTextMesh[index].text = LocalizationManager.Instance.GetText("ChallengeCompletedInfo");
        }
        else
        {
			// The stage's info string is a format string whose {0} receives currentValue; a
			// current value of 2 shows 2 in place of {0}.
			challengeInfoTextMesh[index].text = string.Format(StageSetting.Instance.challengeData[PlayerState.Instance.indexStage][index].GetInfo(), currentValue);
        }
        #endregion

        // Outside the victory screen only the text is refreshed; neither the checkbox material nor
        // the completion state changes. The text above is set before this check, so a challenge
        // completed in this same call still shows its progress text until the next refresh.
        if (isInVictoryScreen)
        {

            // Each type has its own comparison. TIME needs the value strictly below
            // the target, SUNSPHERE needs at least the target, and PLANTSPORTATION and INJURY need
            // at most the target. For example, with a target of 3, a SUNSPHERE value of 3 passes
            // and a TIME value of 3 fails. Any other type is never marked complete
            // here.
            if ((challengeType == ChallengeType.TIME && currentValue < targetValue)
                || (challengeType == ChallengeType.SUNSPHERE && currentValue >= targetValue)
                || (challengeType == ChallengeType.PLANTSPORTATION && currentValue <= targetValue)
                || (challengeType == ChallengeType.INJURY && currentValue <= targetValue))
            {
                // The completed checkbox material is loaded from Resources on every passing check,
                // including for a challenge completed on an earlier call; a failing check leaves
                // the current material as it is.
                challengeCheckboxRenderer[index].material = (Material)Resources.Load
					("GameplayInterface/CheckboxComplete");


                // The guard makes completion count once: repeated victory-screen calls for the
                // same index do not raise the counter again or repeat the achievement checks.
                if (!PlayerState.Instance.isChallengeCompleted[PlayerState.Instance.indexStage][index])
                {
                    PlayerState.Instance.isChallengeCompleted[PlayerState.Instance.indexStage][index] = true;
                    // Per-stage count of completed challenges, raised together with the flag above
                    // so the two stay in step.
                    PlayerState.Instance.challengeCompleted[PlayerState.Instance.indexStage]++;

                    // For Solo Play Only
                    if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
                    {
                        // Performs a collective achievement report.
						AchievementReportManager.Instance.CheckTryinToBeHardcore();
						// Both achievement checks run after the counter is raised, so they see the
						// new count. They are only reached in SINGLE_PLAYER mode.
						AchievementReportManager.Instance.CheckKindaHardcore();						
                    }
                }
            }
        }

        #endregion

    }

    #endregion

    #region Unlocking Of Challenges

    /// <summary>
    /// Plays the full unlock sequence in one coroutine: the same slide-in as ShowChallengeLocked, a
    /// hold, the padlock's Unlock animation, another hold, then a slide-out with fade to
    /// transparent.
    /// </summary>
    public IEnumerator ShowHidePadlockUnlocked()
    {
        padlock.SetActive(true);
        challengesLocked.SetActive(true);
        challengeToUnlock.SetActive(true);

        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.5f)
        {
			padlockTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(padlockOutPosition.x,padlockInPosition.x, t),
					Mathfx.EaseOutCubic(padlockOutPosition.y,padlockInPosition.y, t),
					Mathfx.EaseOutCubic(padlockOutPosition.z,padlockInPosition.z, t)
				);
			
			challengesLockedTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(challengesLockedOutPosition.x,challengesLockedInPosition.x, t),
					Mathfx.EaseOutCubic(challengesLockedOutPosition.y,challengesLockedInPosition.y, t),
					Mathfx.EaseOutCubic(challengesLockedOutPosition.z,challengesLockedInPosition.z, t)
				);
			
			challengeToUnlockTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(challengeToUnlockOutPosition.x, challengeToUnlockInPosition.x, t),
					Mathfx.EaseOutCubic(challengeToUnlockOutPosition.y, challengeToUnlockInPosition.y, t),
					Mathfx.EaseOutCubic(challengeToUnlockOutPosition.z, challengeToUnlockInPosition.z, t)
				);

            tempColor = challengesLockedMaterial.color;
            tempColor.a =  Mathfx.EaseInCubic(0, 1, t);
            challengesLockedMaterial.color = tempColor;

            tempColor = challengeToUnlockMaterial.color;
            tempColor.a =  Mathfx.EaseInCubic(0, 1, t);
            challengeToUnlockMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        padlockTransform.localPosition = padlockInPosition;

        challengesLockedTransform.localPosition = challengesLockedInPosition;

        challengeToUnlockTransform.localPosition = challengeToUnlockInPosition;

        tempColor = challengesLockedMaterial.color;
        tempColor.a = 1;
        challengesLockedMaterial.color = tempColor;

        tempColor = challengeToUnlockMaterial.color;
        tempColor.a = 1;
        challengeToUnlockMaterial.color = tempColor;

        // Holds the fully shown panel for HOLD_UNLOCK_PADLOCK_DURATION seconds before the padlock
        // starts to open.
        yield return new WaitForSeconds(HOLD_UNLOCK_PADLOCK_DURATION);

        // CrossFade blends into the Unlock clip; the wait below gives it UNLOCK_PADLOCK_DURATION
        // seconds before switching to the idle-unlocked clip.
        padlockAnimation.CrossFade("Unlock");

        yield return new WaitForSeconds(UNLOCK_PADLOCK_DURATION);

        padlockAnimation.CrossFade("IdleUnlocked");

        // The same hold length is used again so the opened padlock stays on screen before leaving.
        yield return new WaitForSeconds(HOLD_UNLOCK_PADLOCK_DURATION);

        // Unlike HideChallengeLocked, the slide-out here eases out in motion and fades with
        // EaseInCubic from 1 to 0, so alpha stays high early and drops late.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.5f)
        {
			padlockTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(padlockInPosition.x,padlockOutPosition.x, t),
					Mathfx.EaseOutCubic(padlockInPosition.y,padlockOutPosition.y, t),
					Mathfx.EaseOutCubic(padlockInPosition.z,padlockOutPosition.z, t)
				);
			
			challengesLockedTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(challengesLockedInPosition.x,challengesLockedOutPosition.x, t),
					Mathfx.EaseOutCubic(challengesLockedInPosition.y,challengesLockedOutPosition.y, t),
					Mathfx.EaseOutCubic(challengesLockedInPosition.z,challengesLockedOutPosition.z, t)
				);
			
			challengeToUnlockTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(challengeToUnlockInPosition.x, challengeToUnlockOutPosition.x, t),
					Mathfx.EaseOutCubic(challengeToUnlockInPosition.y, challengeToUnlockOutPosition.y, t),
					Mathfx.EaseOutCubic(challengeToUnlockInPosition.z, challengeToUnlockOutPosition.z, t)
				);
			
            tempColor = challengesLockedMaterial.color;
            tempColor.a = Mathfx.EaseInCubic(1, 0, t);
            challengesLockedMaterial.color = tempColor;

            tempColor = challengeToUnlockMaterial.color;
            tempColor.a =  Mathfx.EaseInCubic(1, 0, t);
            challengeToUnlockMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        // Snap to the exact out positions and zero alpha; the objects are not deactivated here.
        padlockTransform.localPosition = padlockOutPosition;

        challengesLockedTransform.localPosition = challengesLockedOutPosition;

        challengeToUnlockTransform.localPosition = challengeToUnlockOutPosition;

        tempColor = challengesLockedMaterial.color;
        tempColor.a = 0;
        challengesLockedMaterial.color = tempColor;
        
        tempColor = challengeToUnlockMaterial.color;
        tempColor.a = 0;
        challengeToUnlockMaterial.color = tempColor;
    }

    #endregion

    #region Victory Screen

    /// <summary>
    /// Activates the game-over title and skull and slides both from out to in positions over about
    /// 0.4 seconds of frame time, fading only the game-over material in; the skull moves without an
    /// alpha change.
    /// </summary>
    public IEnumerator ShowDeathTitle()
    {
        gameOver.SetActive(true);
        skull.SetActive(true);

        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.5f)
        {
			gameOverTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(gameOverOutPosition.x,gameOverInPosition.x, t),
					Mathfx.EaseOutCubic(gameOverOutPosition.y,gameOverInPosition.y, t),
					Mathfx.EaseOutCubic(gameOverOutPosition.z,gameOverInPosition.z, t)
				);

            skullTransform.localPosition = new Vector3
                (
                Mathfx.EaseOutCubic(skullOutPosition.x, skullInPosition.x, t),
                Mathfx.EaseOutCubic(skullOutPosition.y, skullInPosition.y, t),
                Mathfx.EaseOutCubic(skullOutPosition.z, skullInPosition.z, t)
                );
			
            tempColor = gameOverMaterial.color;
            tempColor.a = Mathfx.EaseInCubic(0, 1, t);
            gameOverMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

		// Snap both to their in positions and make the title fully opaque.
		gameOverTransform.localPosition = gameOverInPosition;

        skullTransform.localPosition = skullInPosition;

        tempColor = gameOverMaterial.color;
        tempColor.a = 1;
        gameOverMaterial.color = tempColor;
    }

    /// <summary>
    /// Runs the resurrection banner in three phases, slide in, hold and slide out, each of which
    /// can be skipped on its own through isInputVictoryScreen, then deactivates the banner objects.
    /// In single-player mode it first reports miniBlockCount to the achievement manager.
    /// </summary>
    public IEnumerator ShowAlmightreeSeedlingResurrected()
    {
        almightreeMini.SetActive(true);
        almightreeSeedling.SetActive(true);
        resurrected.SetActive(true);

		if (MultiplayerManager.Instance.HasOpponentData ()) {
			OnlineMultiplayer multiplayer = null;
			GameObject trigger = GameObject.Find ("ActionTrigger");
			if (trigger != null) {
				multiplayer = trigger.GetComponent<OnlineMultiplayer> ();
			}
			if (multiplayer != null) {
			}
		}

        // For Solo Play Only
        if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER)
        {
            // Performs a close enough achievement report.
			AchievementReportManager.Instance.CheckCloseEnough(miniBlockCount);
        }

      
        // The flag is cleared before each phase so that only input arriving during that phase ends
        // it.
        GameplayState.Instance.isInputVictoryScreen = false;
        // Rate 2.0 makes the slide-in last about 0.5 seconds of frame time, slower than the 0.4
        // seconds used by the 2.5-rate animations.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.0f)
        {
            // On input the loop ends at once; the snap code after it still runs, so a skip jumps
            // to the fully shown state rather than leaving the banner half-way.
            if (GameplayState.Instance.isInputVictoryScreen) break;

			almightreeMiniTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(almightreeMiniOutPosition.x,almightreeMiniInPosition.x, t),
					Mathfx.EaseOutCubic(almightreeMiniOutPosition.y,almightreeMiniInPosition.y, t),
					Mathfx.EaseOutCubic(almightreeMiniOutPosition.z,almightreeMiniInPosition.z, t)
				);

			almightreeSeedlingTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(almightreeSeedlingOutPosition.x,almightreeSeedlingInPosition.x, t),
					Mathfx.EaseOutCubic(almightreeSeedlingOutPosition.y,almightreeSeedlingInPosition.y, t),
					Mathfx.EaseOutCubic(almightreeSeedlingOutPosition.z,almightreeSeedlingInPosition.z, t)
				);

			resurrectedTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(resurrectedOutPosition.x,resurrectedInPosition.x, t),
					Mathfx.EaseOutCubic(resurrectedOutPosition.y,resurrectedInPosition.y, t),
					Mathfx.EaseOutCubic(resurrectedOutPosition.z,resurrectedInPosition.z, t)
				);

            // Only the seedling and resurrected materials fade; the mini almightree just slides.
            tempColor = almightreeSeedlingMaterial.color;
            tempColor.a = Mathfx.Linear(0, 1, t);
            almightreeSeedlingMaterial.color = tempColor;

            tempColor = resurrectedMaterial.color;
            tempColor.a = Mathfx.Linear(0, 1, t);
            resurrectedMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        // Snap to the in positions and full alpha whether the loop finished or was skipped.
        almightreeMiniTransform.localPosition = almightreeMiniInPosition;

        almightreeSeedlingTransform.localPosition = almightreeSeedlingInPosition;

        resurrectedTransform.localPosition = resurrectedInPosition;

        tempColor = almightreeSeedlingMaterial.color;
        tempColor.a = 1;
        almightreeSeedlingMaterial.color = tempColor;

        tempColor = resurrectedMaterial.color;
        tempColor.a = 1;
        resurrectedMaterial.color = tempColor;

        // Hold phase: rate 1.0 keeps the banner shown for about one second of frame time unless
        // input arrives first.
        GameplayState.Instance.isInputVictoryScreen = false;
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 1.0f)
        {
            if (GameplayState.Instance.isInputVictoryScreen) break;
            yield return new WaitForSeconds(0.01f);
        }

      
        // Slide-out phase at rate 2.0, about 0.5 seconds; skipping it jumps straight to the hidden
        // state set below.
        GameplayState.Instance.isInputVictoryScreen = false;
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.0f)
        {
            if (GameplayState.Instance.isInputVictoryScreen) break;

			almightreeMiniTransform.localPosition = new Vector3
				(
					Mathfx.EaseInCubic(almightreeMiniInPosition.x,almightreeMiniOutPosition.x, t),
					Mathfx.EaseInCubic(almightreeMiniInPosition.y,almightreeMiniOutPosition.y, t),
					Mathfx.EaseInCubic(almightreeMiniInPosition.z,almightreeMiniOutPosition.z, t)
				);

			almightreeSeedlingTransform.localPosition = new Vector3
				(
					Mathfx.EaseInCubic(almightreeSeedlingInPosition.x,almightreeSeedlingOutPosition.x, t),
					Mathfx.EaseInCubic(almightreeSeedlingInPosition.y,almightreeSeedlingOutPosition.y, t),
					Mathfx.EaseInCubic(almightreeSeedlingInPosition.z,almightreeSeedlingOutPosition.z, t)
				);

			resurrectedTransform.localPosition = new Vector3
				(
					Mathfx.EaseInCubic(resurrectedInPosition.x,resurrectedOutPosition.x, t),
					Mathfx.EaseInCubic(resurrectedInPosition.y,resurrectedOutPosition.y, t),
					Mathfx.EaseInCubic(resurrectedInPosition.z,resurrectedOutPosition.z, t)
				);

            tempColor = almightreeSeedlingMaterial.color;
            tempColor.a = Mathfx.Linear(1, 0, t);
            almightreeSeedlingMaterial.color = tempColor;

            tempColor = resurrectedMaterial.color;
            tempColor.a = Mathfx.Linear(1, 0, t);
            resurrectedMaterial.color = tempColor;

            yield return new WaitForSeconds(0.01f);
        }

        almightreeMiniTransform.localPosition = almightreeMiniOutPosition;

        almightreeSeedlingTransform.localPosition = almightreeSeedlingOutPosition;

        resurrectedTransform.localPosition = resurrectedOutPosition;

        tempColor = almightreeSeedlingMaterial.color;
        tempColor.a = 0;
        almightreeSeedlingMaterial.color = tempColor;

        tempColor = resurrectedMaterial.color;
        tempColor.a = 0;
        resurrectedMaterial.color = tempColor;

        // The objects are disabled only after being snapped out and made transparent.
        almightreeMini.SetActive(false);
        almightreeSeedling.SetActive(false);
        resurrected.SetActive(false);

        // Cleared so that input used to skip this banner does not also cut short the next victory
        // coroutine.
        GameplayState.Instance.isInputVictoryScreen = false;
    }

    /// <summary>
    /// Shows the mini map for the victory screen: enlarges it, places it at its victory out
    /// positions and slides the map, hero marker and block root in, stopping early on input.
    /// </summary>
    public IEnumerator ShowMapVictory()
    {
        map.SetActive(true);

        // The scales are multiplied rather than set, so they compound: two calls leave the map at
        // 1.44 times its starting scale, and HideMapVictory does not undo them.
        miniMapTransform.localScale *= 1.2f;
        miniHeroTransform[0].localScale *= 1.2f;
        miniBlockRootTransform.localScale *= 1.2f;
        
        // The map root jumps straight to its victory position; only its children are animated.
        mapTransform.localPosition = mapVictoryPosition;
        miniMapTransform.localPosition = miniMapVictoryOutPosition;
        miniHeroTransform[0].localPosition = miniHeroVictoryOutPosition;
        miniBlockRootTransform.localPosition = miniBlockRootVictoryOutPosition;

        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.5f)
        {
            // The flag is not cleared before this loop, so if it is already true the slide is
            // skipped and the snap below places everything at the in positions immediately.
            if (GameplayState.Instance.isInputVictoryScreen) break;

			miniMapTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(miniMapVictoryOutPosition.x,miniMapVictoryInPosition.x, t),
					Mathfx.EaseOutCubic(miniMapVictoryOutPosition.y,miniMapVictoryInPosition.y, t),
					Mathfx.EaseOutCubic(miniMapVictoryOutPosition.z,miniMapVictoryInPosition.z, t)
				);

			miniHeroTransform[0].localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(miniHeroVictoryOutPosition.x,miniHeroVictoryInPosition.x, t),
					Mathfx.EaseOutCubic(miniHeroVictoryOutPosition.y,miniHeroVictoryInPosition.y, t),
					Mathfx.EaseOutCubic(miniHeroVictoryOutPosition.z,miniHeroVictoryInPosition.z, t)
				);
			
			miniBlockRootTransform.localPosition = new Vector3
				(
					Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.x,miniBlockRootVictoryInPosition.x, t),
					Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.y,miniBlockRootVictoryInPosition.y, t),
					Mathfx.EaseOutCubic(miniBlockRootVictoryOutPosition.z,miniBlockRootVictoryInPosition.z, t)
				);

            yield return new WaitForSeconds(0.01f);
        }

        // Snap to the in positions whether the loop finished or was skipped.
        miniMapTransform.localPosition = miniMapVictoryInPosition;
        miniHeroTransform[0].localPosition = miniHeroVictoryInPosition;
        miniBlockRootTransform.localPosition = miniBlockRootVictoryInPosition;

        // Cleared so input that skipped this slide does not carry over to the next phase.
        GameplayState.Instance.isInputVictoryScreen = false;
    }

    /// <summary>
    /// Slides the block root, hero marker and mini map from their victory in positions back to the
    /// out positions over about 0.4 seconds, breaking early on input, then snaps them out. The map
    /// object stays active and keeps its enlarged scale.
    /// </summary>
    public IEnumerator HideMapVictory()
    {
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * 2.5f)
        {
            if (GameplayState.Instance.isInputVictoryScreen) break;

			miniBlockRootTransform.localPosition = new Vector3
				(
					Mathfx.EaseInCubic(miniBlockRootVictoryInPosition.x,miniBlockRootVictoryOutPosition.x, t),
					Mathfx.EaseInCubic(miniBlockRootVictoryInPosition.y,miniBlockRootVictoryOutPosition.y, t),
					Mathfx.EaseInCubic(miniBlockRootVictoryInPosition.z,miniBlockRootVictoryOutPosition.z, t)
				);

			miniHeroTransform[0].localPosition = new Vector3
				(
					Mathfx.EaseInCubic(miniHeroVictoryInPosition.x,miniHeroVictoryOutPosition.x, t),
					Mathfx.EaseInCubic(miniHeroVictoryInPosition.y,miniHeroVictoryOutPosition.y, t),
					Mathfx.EaseInCubic(miniHeroVictoryInPosition.z,miniHeroVictoryOutPosition.z, t)
				);

			miniMapTransform.localPosition = new Vector3
				(
					Mathfx.EaseInCubic(miniMapVictoryInPosition.x,miniMapVictoryOutPosition.x, t),
					Mathfx.EaseInCubic(miniMapVictoryInPosition.y,miniMapVictoryOutPosition.y, t),
					Mathfx.EaseInCubic(miniMapVictoryInPosition.z,miniMapVictoryOutPosition.z, t)
				);

            yield return new WaitForSeconds(0.01f);
        }

        miniBlockRootTransform.localPosition = miniBlockRootVictoryOutPosition;
        miniHeroTransform[0].localPosition = miniHeroVictoryOutPosition;
        miniMapTransform.localPosition = miniMapVictoryOutPosition;

        // Cleared so a skip here does not also skip the next victory animation.
        GameplayState.Instance.isInputVictoryScreen = false;
    }

    /// <summary>
    /// Pops one mini block at the given row and column: it moves toward a fixed local target while
    /// shrinking to zero, then is deactivated. This loop does not check isInputVictoryScreen, so
    /// input does not cut it short.
    /// </summary>
    public IEnumerator PopMiniMapVictory(int row, int column)
    {
        // The starting y is stored as sourceWidthMiniBlock and the starting x as
        // sourceHeightMiniBlock; the names are swapped relative to the axes, and each is used for
        // the axis it was read from.
        float sourceWidthMiniBlock = miniBlockTransform[row, column].localPosition.y;
        float sourceHeightMiniBlock = miniBlockTransform[row, column].localPosition.x;
        // A random length between 0.2 and 0.25 seconds keeps several blocks popping together from
        // moving in lockstep.
        float popDuration = Random.Range(0.2f,0.25f);
        // The step is deltaTime divided by popDuration, so the loop lasts about popDuration. With
        // 0.2 seconds at 60 frames per second, t rises by about 0.083 a frame, around 12
        // iterations.
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1f/popDuration))
        {
            // x eases in toward -0.15 while y eases out toward 0.175, giving a curved path; z
            // keeps its current value.
            miniBlockTransform[row, column].localPosition = new Vector3
				(
					Mathfx.EaseInCubic(sourceHeightMiniBlock, -0.15f, t),
					Mathfx.EaseOutSine(sourceWidthMiniBlock, 0.175f, t),
					miniBlockTransform[row, column].localPosition.z
				);

            // Uniform scale falls linearly from 0.01 to 0, so at t = 0.5 it is 0.005.
            miniBlockTransform[row, column].localScale = Vector3.one * Mathfx.Linear(0.01f, 0, t) ;

            yield return new WaitForSeconds(0.01f);
        }

        // After the loop the block is placed at a fixed resting position and given zero scale,
        // which differs from the targets used inside the loop.
        miniBlockTransform[row, column].localPosition = new Vector3(-0.006f, -0.05f, miniBlockTransform[row, column].localPosition.z);
        miniBlockTransform[row, column].localScale = Vector3.zero;
        // Deactivated last, once it is already invisible at zero scale.
        miniBlock[row, column].SetActive(false);
    }

    #endregion

}
