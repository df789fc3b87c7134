/*
 * Runs the gameplay HUD's animated pieces as Unity coroutines and setters, all sharing the
 * position, scale, material and flag fields of the partial GameplayInterface class. Show/Hide
 * pairs slide a panel between its Out and In positions while fading its material alpha, then snap
 * to the end values because the loop exits just before t reaches 1; Twitch methods briefly pulse a
 * button's scale. The falling mini-block, mini-map markers and sunsphere dock read the pause,
 * victory, game-mode and stage state from the GameplayState, PlayerState and StageSetting
 * singletons. The online helpers reuse a small set of TextMesh objects and change their text,
 * colour and position; a changed text colour is also how the Next Stage button records that it is
 * disabled.
 */
using System;
using System.Collections;
using Rewired;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameplayInterface {
	
	/// <summary>
	/// Animates one pooled mini-block: it is placed at a random spot inside the band for
	/// currentPhaseColumn, eased along local x while shrinking to zero, hidden, and after a
	/// phase-based delay marked available again.
	/// </summary>
	public IEnumerator FallRandomMiniBlock(int index, int currentPhaseColumn, int currentPhase) {
		
    // The slot's flag stays false from the start of the animation until the cool-down at the end
    // has passed.
    isEnableFallRandomMiniBlock[index] = false;

		fallRandomMiniBlock[index].SetActive(true);
			
		// The y band narrows by 0.0175 per column, e.g. column 2 gives a y between 0.165 and
		// 0.1475.
		fallRandomMiniBlockTransform[index].localPosition = new Vector3(UnityEngine.Random.Range(0.0325f, 0.015f), UnityEngine.Random.Range(0.2f + -0.0175f * currentPhaseColumn, 0.2f + -0.0175f * (currentPhaseColumn + 1)), 1);
		float sourceScaleMiniBlockSmall = UnityEngine.Random.Range(0.015f, 0.0175f);
		fallRandomMiniBlockTransform[index].localScale = Vector3.one * sourceScaleMiniBlockSmall;
		
		// The start and target values are taken from the x coordinate, and only x is eased in the
		// loop.
		float sourceHeightMiniBlockSmall = fallRandomMiniBlockTransform[index].localPosition.x;
		float targetHeightMiniBlockSmall = sourceHeightMiniBlockSmall + UnityEngine.Random.Range(0.2f, 0.5f);

    // The duration is random, between 0.5 and 1.5 seconds.
    float fallDuration = UnityEngine.Random.Range(0.5f, 1.5f);
		// t advances by the frame's elapsed time divided by fallDuration, so the loop lasts about
		// fallDuration seconds of frames whatever the 0.01 s wait.
		for (float t = 0; t < 1; t += Time.deltaTime * (1 / fallDuration)) {
			
			// While paused the coroutine spins here without advancing t, so the block freezes in
			// place.
			while(GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			
			// On victory the loop stops early, but the block is still snapped to its end state and
			// hidden below, and the cool-down still runs.
			if(GameplayState.Instance.isGameVictory) {
				break;
			}

			fallRandomMiniBlockTransform[index].localPosition = new Vector3(Mathfx.EaseInCubic(sourceHeightMiniBlockSmall, targetHeightMiniBlockSmall, t), fallRandomMiniBlockTransform[index].localPosition.y, fallRandomMiniBlockTransform[index].localPosition.z);
			fallRandomMiniBlockTransform[index].localScale = Vector3.one * Mathfx.Linear(sourceScaleMiniBlockSmall, 0, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		fallRandomMiniBlockTransform[index].localPosition = new Vector3(targetHeightMiniBlockSmall, fallRandomMiniBlockTransform[index].localPosition.y, fallRandomMiniBlockTransform[index].localPosition.z);
		
		fallRandomMiniBlockTransform[index].localScale = Vector3.zero;
			
		fallRandomMiniBlock[index].SetActive(false);

    // The cool-down grows in 0.5 s steps every five phases: phases 0–4 wait 0–0.5 s, phase 7 gives
    // 7 / 5 = 1 and waits 0.5–1.0 s.
    yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f * Mathf.FloorToInt(currentPhase / 5), 0.5f * (Mathf.FloorToInt(currentPhase / 5) + 1)));

    isEnableFallRandomMiniBlock[index] = true;
	}
	
	/// <summary>
	/// Maps a world position linearly into the stage's mini-map bounds (x as the low end, y as the
	/// high end) and sets only the marker's local y; x is kept and z is fixed at 2.
	/// </summary>
	public void MoveMiniHero(float position, int playerIndex) {
    // Single player and online speed race always move marker 0 and ignore playerIndex; only local
    // speed race uses it, and any other mode moves nothing.
    if (PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
			// Example: bounds (0, 100) and position 50 give miniHeroScreenRatioOffset + (-0.34 /
			// 100) * 50, i.e. the offset minus 0.17.
			miniHeroTransform[0].localPosition = new Vector3(miniHeroTransform[0].localPosition.x, miniHeroScreenRatioOffset + (-0.34f / (StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].y - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x) * (position - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x)), 2);
			
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
			
			miniHeroTransform[playerIndex].localPosition = new Vector3(miniHeroTransform[playerIndex].localPosition.x, miniHeroScreenRatioOffset + (-0.34f / (StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].y - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x) * (position - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x)), 2);
			
		}
	}
	
	/// <summary>
	/// Uses the same mapping as MoveMiniHero, but the whole result, offset included, is multiplied
	/// by mapScale, and z is kept rather than fixed.
	/// </summary>
	public void MoveMiniOpponent(float position) {
		
		miniOpponent.transform.localPosition = new Vector3(miniOpponent.transform.localPosition.x, (miniHeroScreenRatioOffset + (-0.34f / (StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].y - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x) * (position - StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage].x))) * mapScale, miniOpponent.transform.localPosition.z);
	}
	
	/// <summary>
	/// Slides the dock in over about 0.4 s (t grows by 2.5 per second), pausing with the game.
	/// </summary>
	public IEnumerator ShowSunsphereDock() {
		
		// The flag is raised before the slide starts and is only cleared at the very end of
		// HideSunsphereDock, so it reads true during both animations.
		isSunsphereDockIn = true;
		
		sunsphereDock.SetActive(true);
		for(float t = 0; t < 1; t += Time.deltaTime * 2.5f) {
			
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			
			sunsphereDockTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(sunsphereDockOutPosition.x, sunsphereDockInPosition.x, t), Mathfx.EaseOutCubic(sunsphereDockOutPosition.y, sunsphereDockInPosition.y, t), Mathfx.EaseOutCubic(sunsphereDockOutPosition.z, sunsphereDockInPosition.z, t));
			yield return new WaitForSeconds(0.01f);
		}
		
		sunsphereDockTransform.localPosition = sunsphereDockInPosition;
		
		// The counter appears only once the dock has reached its In position.
		sunsphereNumber.SetActive(true);
	}
	
	public IEnumerator HideSunsphereDock() {

    // The counter is hidden first so it never shows while the dock slides out.
    sunsphereNumber.SetActive(false);
    
		for(float t = 0; t < 1; t += Time.deltaTime * 2.5f) {
			
			while (GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			
			sunsphereDockTransform.localPosition = new Vector3(Mathfx.EaseInCubic(sunsphereDockInPosition.x, sunsphereDockOutPosition.x, t), Mathfx.EaseInCubic(sunsphereDockInPosition.y, sunsphereDockOutPosition.y, t), Mathfx.EaseInCubic(sunsphereDockInPosition.z, sunsphereDockOutPosition.z, t));
			yield return new WaitForSeconds(0.01f);
		}
		
		sunsphereDockTransform.localPosition = sunsphereDockOutPosition;
		
		sunsphereDock.SetActive(false);
		
		isSunsphereDockIn = false;
	}
	
	public void AddSunsphere() {
		// Always counts the pickup for hero 0 and then refreshes the dock's counter from that
		// hero's total.
		GameplayState.Instance.heroStatus[0].AddSunsphereCollected();
		
		// Appending string.Empty turns the count into the text shown.
		sunsphereNumberTextMesh.text = GameplayState.Instance.heroStatus[0].GetSunsphereCollected() + string.Empty;
	}

	public bool IsSunsphereDockIn() {
		return isSunsphereDockIn;
	}

	/// <summary>
	/// Unlike the dock, the resume panel ignores pause while animating.
	/// </summary>
	public IEnumerator ShowResume() {
		float tempDuration = RESUME_DURATION;
    if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
    	// Local speed race runs this slide 0.1 s shorter than RESUME_DURATION.
    	tempDuration -= .1f;
    }
		resume.SetActive(true);
		for (float t = 0; t < 1; t += Time.deltaTime * (1 / tempDuration)) {
			resumeTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(resumeOutPosition.x, resumeInPosition.x, t), Mathfx.EaseOutCubic(resumeOutPosition.y, resumeInPosition.y, t), Mathfx.EaseOutCubic(resumeOutPosition.z, resumeInPosition.z, t));
			// The material colour is read each step so RGB are kept and only alpha changes;
			// tempColor is a shared field reused by every fade here.
			tempColor = resumeMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0, 1, t);
			resumeMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		resumeTransform.localPosition = resumeInPosition;
		tempColor = resumeMaterial.color;
		tempColor.a = 1;
		// Final snap, since the loop stops before t reaches exactly 1.
		resumeMaterial.color = tempColor;
	}
	
	public IEnumerator HideResume() {
		float tempDuration = RESUME_DURATION;
    if (PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
    	tempDuration -= .1f;
    }
    // Mirror of ShowResume: ease-in toward Out while alpha falls from 1 to 0, then the object is
    // deactivated.
    for (float t = 0; t < 1; t += Time.deltaTime * (1 / tempDuration)) {
			resumeTransform.localPosition = new Vector3(Mathfx.EaseInCubic(resumeInPosition.x, resumeOutPosition.x, t), Mathfx.EaseInCubic(resumeInPosition.y, resumeOutPosition.y, t), Mathfx.EaseInCubic(resumeInPosition.z, resumeOutPosition.z, t));
			tempColor = resumeMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1, 0, t);
			resumeMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		resumeTransform.localPosition = resumeOutPosition;
		tempColor = resumeMaterial.color;
		tempColor.a = 0;
		resumeMaterial.color = tempColor;
		resume.SetActive(false);
	}
	
	/// <summary>
	/// Same slide-and-fade pattern, timed by RESTART_STAGE_DURATION with no game-mode adjustment.
	/// </summary>
	public IEnumerator ShowRestartStage() {
		restartStage.SetActive(true);
		for (float t = 0; t < 1; t += Time.deltaTime * (1 / RESTART_STAGE_DURATION)) {
			restartStageTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(restartStageOutPosition.x, restartStageInPosition.x, t), Mathfx.EaseOutCubic(restartStageOutPosition.y, restartStageInPosition.y, t), Mathfx.EaseOutCubic(restartStageOutPosition.z, restartStageInPosition.z, t));
			tempColor = restartStageMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0, 1, t);
			restartStageMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		restartStageTransform.localPosition = restartStageInPosition;
		tempColor = restartStageMaterial.color;
		tempColor.a = 1;
		restartStageMaterial.color = tempColor;
	}
	
	/// <summary>
	/// Returns the panel to its Out position at alpha 0 and deactivates it, leaving it ready for
	/// the next ShowRestartStage.
	/// </summary>
	public IEnumerator HideRestartStage() {
		for (float t = 0; t < 1; t += Time.deltaTime * (1 / RESTART_STAGE_DURATION)) {
			restartStageTransform.localPosition = new Vector3(Mathfx.EaseInCubic(restartStageInPosition.x, restartStageOutPosition.x, t), Mathfx.EaseInCubic(restartStageInPosition.y, restartStageOutPosition.y, t), Mathfx.EaseInCubic(restartStageInPosition.z, restartStageOutPosition.z, t));
			tempColor = restartStageMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1, 0, t);
			restartStageMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		restartStageTransform.localPosition = restartStageOutPosition;
		tempColor = restartStageMaterial.color;
		tempColor.a = 0;
		restartStageMaterial.color = tempColor;
		restartStage.SetActive(false);
	}
	
	public IEnumerator ShowExitToMenu() {
		exitToMenu.SetActive(true);
		for (float t = 0; t < 1; t += Time.deltaTime * (1 / EXIT_TO_MENU_DURATION)) {
			exitToMenuTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(exitToMenuOutPosition.x, exitToMenuInPosition.x, t), Mathfx.EaseOutCubic(exitToMenuOutPosition.y, exitToMenuInPosition.y, t), Mathfx.EaseOutCubic(exitToMenuOutPosition.z, exitToMenuInPosition.z, t));
			tempColor = exitToMenuMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0, 1, t);
			exitToMenuMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		exitToMenuTransform.localPosition = exitToMenuInPosition;
		tempColor = exitToMenuMaterial.color;
		tempColor.a = 1;
		exitToMenuMaterial.color = tempColor;
		
	}

  /// <summary>
  /// Not an iterator itself, so the text change happens as soon as this is called and only the
  /// returned ShowExitToMenu enumerator is deferred.
  /// </summary>
  public IEnumerator ShowTimeOutExitToMenu() {
    TextMesh exitToMenuText = exitToMenu.GetComponent<TextMesh>();
    if (exitToMenuText != null) {
    	// The localized prefix is prepended to whatever text the button holds at the moment of the
    	// call.
    	exitToMenuText.text = LocalizationManager.Instance.GetText("GameplayOnlineEscapeTo") + exitToMenuText.text;
      }
    return ShowExitToMenu();
  }
	
	/// <summary>
	/// Reverses ShowExitToMenu and deactivates the button at the end.
	/// </summary>
	public IEnumerator HideExitToMenu() {
		for (float t = 0; t < 1; t += Time.deltaTime * (1 / EXIT_TO_MENU_DURATION)) {
			exitToMenuTransform.localPosition = new Vector3(Mathfx.EaseInCubic(exitToMenuInPosition.x, exitToMenuOutPosition.x, t), Mathfx.EaseInCubic(exitToMenuInPosition.y, exitToMenuOutPosition.y, t), Mathfx.EaseInCubic(exitToMenuInPosition.z, exitToMenuOutPosition.z, t));
			tempColor = exitToMenuMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1, 0, t);
			exitToMenuMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		exitToMenuTransform.localPosition = exitToMenuOutPosition;
		tempColor = exitToMenuMaterial.color;
		tempColor.a = 0;
		exitToMenuMaterial.color = tempColor;	
		exitToMenu.SetActive(false);
	}
	
	/// <summary>
	/// Slides the button along its own nextStage Out/In positions.
	/// </summary>
	public IEnumerator ShowNextStage() {
		nextStage.SetActive(true);
		for (float t = 0; t < 1; t += Time.deltaTime * (1 / NEXT_STAGE_DURATION)) {
			nextStageTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(nextStageOutPosition.x, nextStageInPosition.x, t), Mathfx.EaseOutCubic(nextStageOutPosition.y, nextStageInPosition.y, t), Mathfx.EaseOutCubic(nextStageOutPosition.z, nextStageInPosition.z, t));
			tempColor = nextStageMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0, 1, t);
			nextStageMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		nextStageTransform.localPosition = nextStageInPosition;
		tempColor = nextStageMaterial.color;
		tempColor.a = 1;
		nextStageMaterial.color = tempColor;
	}
	
	/// <summary>
	/// Returns the button to nextStageOutPosition at alpha 0 and deactivates it.
	/// </summary>
	public IEnumerator HideNextStage() {
		for (float t = 0; t < 1; t += Time.deltaTime * (1 / NEXT_STAGE_DURATION)) {
			nextStageTransform.localPosition = new Vector3(Mathfx.EaseInCubic(nextStageInPosition.x, nextStageOutPosition.x, t), Mathfx.EaseInCubic(nextStageInPosition.y, nextStageOutPosition.y, t), Mathfx.EaseInCubic(nextStageInPosition.z, nextStageOutPosition.z, t));
			tempColor = nextStageMaterial.color;
			tempColor.a = Mathfx.EaseOutCubic(1, 0, t);
			nextStageMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
		nextStageTransform.localPosition = nextStageOutPosition;
		tempColor = nextStageMaterial.color;
		tempColor.a = 0;
		nextStageMaterial.color = tempColor;	
		nextStage.SetActive(false);
	}

	/// <summary>
	/// Animates the Next Stage button along the Restart Stage button's Out/In positions; it should
	/// be hidden with HideOnlineNextStage, which returns along the same path.
	/// </summary>
	public IEnumerator ShowOnlineNextStage() {
		nextStage.SetActive(true);
    // Snaps to the restart Out position first so the slide starts there wherever the button was
    // left.
    nextStageTransform.localPosition = restartStageOutPosition;
		for (float t = 0; t < 1; t += Time.deltaTime * (1 / NEXT_STAGE_DURATION)) {
			nextStageTransform.localPosition = new Vector3(Mathfx.EaseOutCubic(restartStageOutPosition.x, restartStageInPosition.x, t), Mathfx.EaseOutCubic(restartStageOutPosition.y, restartStageInPosition.y, t), Mathfx.EaseOutCubic(restartStageOutPosition.z, restartStageInPosition.z, t));
			tempColor = nextStageMaterial.color;
			tempColor.a = Mathfx.EaseInCubic(0, 1, t);
			nextStageMaterial.color = tempColor;
			yield return new WaitForSeconds(0.01f);
		}
    nextStageTransform.localPosition = restartStageInPosition;
    tempColor = nextStageMaterial.color;
    tempColor.a = 1;
    nextStageMaterial.color = tempColor;
	}

  public IEnumerator HideOnlineNextStage() {
    for (float t = 0; t < 1; t += Time.deltaTime * (1 / NEXT_STAGE_DURATION)) {
      nextStageTransform.localPosition = new Vector3(Mathfx.EaseInCubic(restartStageInPosition.x, restartStageOutPosition.x, t), Mathfx.EaseInCubic(restartStageInPosition.y, restartStageOutPosition.y, t), Mathfx.EaseInCubic(restartStageInPosition.z, restartStageOutPosition.z, t));
      tempColor = nextStageMaterial.color;
      tempColor.a = Mathfx.EaseOutCubic(1, 0, t);
      nextStageMaterial.color = tempColor;
      yield return new WaitForSeconds(0.01f);
    }
    nextStageTransform.localPosition = restartStageOutPosition;
    tempColor = nextStageMaterial.color;
    tempColor.a = 0;
    nextStageMaterial.color = tempColor;
    nextStage.SetActive(false);
  }
	
	/// <summary>
	/// Press pulse: scale eases from normal to pressed, then back, each half taking about 0.08 s (t
	/// grows by 12.5 per second), and ends at exactly toContinueScale.
	/// </summary>
	public IEnumerator TwitchToContinue() {
		for (float t = 0; t < 1; t += Time.deltaTime * 12.5f) {
			toContinueTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(toContinueScale, toContinuePressedScale, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		for (float t = 0; t < 1; t += Time.deltaTime * 12.5f) {
			toContinueTransform.localScale = Vector3.one * Mathfx.EaseInQuad(toContinuePressedScale, toContinueScale, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		toContinueTransform.localScale = Vector3.one * toContinueScale;
	}
	
	/// <summary>
	/// Same pulse as TwitchToContinue but with the shared screenInterfaceButtonScale pair, which
	/// the restart, exit and next-stage pulses also use.
	/// </summary>
	public IEnumerator TwitchResume() {
		
		for (float t = 0; t < 1; t += Time.deltaTime * 12.5f) {
			resumeTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(screenInterfaceButtonScale, screenInterfaceButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		for (float t = 0; t < 1; t += Time.deltaTime * 12.5f) {
			resumeTransform.localScale = Vector3.one * Mathfx.EaseInQuad(screenInterfaceButtonPressedScale, screenInterfaceButtonScale, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		resumeTransform.localScale = Vector3.one * screenInterfaceButtonScale;
	}
	
	public IEnumerator TwitchRestartStage() {
		
		for (float t = 0; t < 1; t += Time.deltaTime * 12.5f) {
			restartStageTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(screenInterfaceButtonScale, screenInterfaceButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		for (float t = 0; t < 1; t += Time.deltaTime * 12.5f) {
			restartStageTransform.localScale = Vector3.one * Mathfx.EaseInQuad(screenInterfaceButtonPressedScale, screenInterfaceButtonScale, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		restartStageTransform.localScale = Vector3.one * screenInterfaceButtonScale;
	}
	
	public IEnumerator TwitchExitToMenu() {
		
		for (float t = 0; t < 1; t += Time.deltaTime * 12.5f) {
			exitToMenuTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(screenInterfaceButtonScale, screenInterfaceButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		for (float t = 0; t < 1; t += Time.deltaTime * 12.5f) {
			exitToMenuTransform.localScale = Vector3.one * Mathfx.EaseInQuad(screenInterfaceButtonPressedScale, screenInterfaceButtonScale, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		exitToMenuTransform.localScale = Vector3.one * screenInterfaceButtonScale;
	}
	
	public IEnumerator TwitchNextStage() {
		
		for (float t = 0; t < 1; t += Time.deltaTime * 12.5f) {
			nextStageTransform.localScale = Vector3.one * Mathfx.EaseOutCubic(screenInterfaceButtonScale, screenInterfaceButtonPressedScale, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		for (float t = 0; t < 1; t += Time.deltaTime * 12.5f) {
			nextStageTransform.localScale = Vector3.one * Mathfx.EaseInQuad(screenInterfaceButtonPressedScale, screenInterfaceButtonScale, t);
			yield return new WaitForSeconds(0.01f);
		}
		
		nextStageTransform.localScale = Vector3.one * screenInterfaceButtonScale;
	}
	
	/// <summary>
	/// Reuses the challengesLocked text object as the wait-for-opponent message: it waits one step,
	/// sets centred localized text, shows it at full alpha and centres it on the interface camera.
	/// </summary>
	public IEnumerator ShowWaitForOpponent() {
		yield return new WaitForSeconds(0.01f);
		TextMesh text = challengesLocked.GetComponent<TextMesh>();
		text.anchor = TextAnchor.MiddleCenter;
		if (text != null) {
			text.text = LocalizationManager.Instance.GetText("GameplayOnlineWaitStart");
		}
		challengesLocked.SetActive(true);
    
		Renderer renderer = challengesLocked.GetComponent<Renderer>();
		if (renderer != null) {
      Color materialColor = renderer.material.color;
      renderer.material.color = new Color(materialColor.r, materialColor.g, materialColor.b, 1f);
		}
		
		// Looks up the camera by the "CameraInterface" tag, and the position is recomputed on each
		// call.
		GameObject cameraInterfaceObject = GameObject.FindGameObjectWithTag("CameraInterface");
    challengesLocked.transform.localPosition = MultiresolutionUtility.CalculatePosition(380f, new Vector2(0.5f, 0.5f), cameraInterfaceObject.GetComponent<Camera>());
  }
	
	/// <summary>
	/// Undoes ShowWaitForOpponent: restores the "Challenges Locked" text, hides the object, zeroes
	/// alpha and moves it to its out position before yielding once.
	/// </summary>
	public IEnumerator HideWaitForOpponent() {
		
		TextMesh text = challengesLocked.GetComponent<TextMesh>();
		if (text != null) {
			text.text = "Challenges Locked";
		}
		challengesLocked.SetActive(false);
		
		Renderer renderer = challengesLocked.GetComponent<Renderer>();
		if (renderer != null) {
      Color materialColor = renderer.material.color;
      renderer.material.color = new Color(materialColor.r, materialColor.g, materialColor.b, 0f);
		}
		
    challengesLocked.transform.localPosition = challengesLockedOutPosition;
    yield return new WaitForSeconds(0.01f);
	}

	/// <summary>
	/// Changes only the message; the object's visibility and position stay as they are.
	/// </summary>
	public void SetWaitForOpponentToExit() {
		TextMesh text = challengesLocked.GetComponent<TextMesh>();
		if (text != null) {
			text.text = LocalizationManager.Instance.GetText("GameplayOnlineNotRespond");
		}
	}
	
	public void EnableHover() {
		hoverRight.SetActive(true);
	}
	
	public void DisableHover() {
		hoverRight.SetActive(false);
	}
	
	/// <summary>
	/// Marks the button disabled by greying its text to 0.75; a null message keeps the current
	/// text.
	/// </summary>
	public void DisableNextStage(string message) {
    TextMesh nextStageText = nextStage.GetComponent<TextMesh>();
	  if (nextStageText != null) {
	    nextStageText.color = new Color(0.75f, 0.75f, 0.75f);
	    if (message != null) {
	      nextStageText.text = message;
	    }
	  }
	}
	
	/// <summary>
	/// Reads the disabled state back from the text colour: red below 0.8 counts as disabled, so the
	/// 0.75 grey gives true and white (1.0) gives false. Keep DisableNextStage's grey under this
	/// threshold.
	/// </summary>
	public bool IsNextStageDisabled() {
		bool isNextStageDisabled = false;
		TextMesh nextStageText = nextStage.GetComponent<TextMesh>();
		if (nextStageText != null) {
			if (nextStageText.color.r < 0.8f) {
				isNextStageDisabled = true;
			}
		}
		return isNextStageDisabled;
	}

	/// <summary>
	/// Updates the opponent's name and avatar only when they differ from what is shown; the outline
	/// copy is written only when the main name changed.
	/// </summary>
	public void SetOpponent(string name, Sprite avatar) {
		if (onlineOpponentName != null) {
			TextMesh text = onlineOpponentName.GetComponent<TextMesh>();
			if (text != null) {
				if (text.text == null || !text.text.Equals(name)) {
					text.text = name;
					if (onlineOpponentNameOutline != null) {
						text = onlineOpponentNameOutline.GetComponent<TextMesh>();
						if (text != null) {
							text.text = name;
						}
					}
				}
			}
		}
		if (onlineOpponentAvatar != null) {
			SpriteRenderer spriteRenderer = onlineOpponentAvatar.GetComponent<SpriteRenderer>();
			if (spriteRenderer != null) {
				if (spriteRenderer.sprite != avatar) {
					spriteRenderer.sprite = avatar;
					// A null avatar clears the sprite but leaves the previous scale.
					if (avatar) {
            // Scale is inversely proportional to the sprite's pixel width, e.g. a 128-pixel-wide
            // avatar gives 4.186 / 128 ≈ 0.0327 before screen adjustment.
            float scale = 4.186f / avatar.rect.width;
						onlineOpponentAvatar.transform.localScale = MultiresolutionUtility.CalculateScaleOneScreenReference(MultiresolutionUtility.ScreenReference.WIDTH, scale, scale, 1);
					}
				}
			}
		}
	}

	/// <summary>
	/// A null status is ignored, and the text is rewritten only when it changes, with the outline
	/// copy kept in step.
	/// </summary>
	public void SetOpponentStatus(string status) {
		if (status != null && onlineOpponentStatus != null) {
			TextMesh text = onlineOpponentStatus.GetComponent<TextMesh>();
			if (text != null) {
				if (text.text == null || !status.Equals(text.text)) {
					text.text = status;
					if (onlineOpponentStatusOutline != null) {
						text = onlineOpponentStatusOutline.GetComponent<TextMesh>();
						if (text != null) {
							text.text = status;
						}
					}
				}
			}
		}
	}
}
