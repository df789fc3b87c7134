/*
 * Coroutines that drive the main menu between the title screen, stage selection, help, options,
 * the local and online speedrace popups, the online lobby and the exit popup. Most handlers follow
 * one pattern: they clear isEnableInput, play the tap sound, wait for a button twitch, then start
 * fades and camera cross-fades side by side. They wait only on the step that must finish first,
 * then set the screen flags, put the hover back and re-enable input. The shared fields are
 * isEnableInput, the isIn* screen flags, the *PopupCreated flags and currentHoverInstanceID. The
 * Hero* coroutines run alongside the menu ones and take turns through isHeroAnimationPlaying and
 * isHeroWake.
 */
using UnityEngine;
using System.Collections;
using Rewired;
using SmartLocalization;
using UI = UnityEngine.UI;
 
public partial class MenuActionTrigger : MonoBehaviour
{
	#region Title
	/// <summary>
	/// Waits HOLD_START_TITLE_DURATION, then runs the game mode info and the title fade together.
	/// Only the fade is awaited, so the hover is placed on the single-player entry once the title
	/// is visible. Input is enabled last, so no input is taken during the fade.
	/// </summary>
	IEnumerator StartTitle()
	{
		yield return new WaitForSeconds(HOLD_START_TITLE_DURATION);
		titlePopupInterface.ChangeGameModeInfo(GameModeInfo.SINGLE_PLAYER);
		StartCoroutine(titlePopupInterface.ShowGameModeInfo(isInTitle:true));

		yield return StartCoroutine(menuInterface.FadeInTitle());
		menuInterface.ShowHoverInTitle(menuInterface.GetSinglePlayerInstanceID());
		currentHoverInstanceID = menuInterface.GetSinglePlayerInstanceID();
		isEnableInput = true;
	}

	/// <summary>
	/// Opens the lobby straight away as an invited player, with no online speedrace popup. The
	/// lobby status text is set before the wait so it is already in place when ShowLobby runs.
	/// isInvited stays true until LobbyToTitle clears it.
	/// </summary>
	IEnumerator StartOnlineVersus()
	{
		titlePopupInterface.SetLobbyStatus(LocalizationManager.Instance.GetText("OnlineLobbyAcceptInvite"));
		yield return new WaitForSeconds(HOLD_START_TITLE_DURATION);
		yield return StartCoroutine(menuInterface.ShowBlackLayer());
		yield return StartCoroutine(titlePopupInterface.ShowLobby());
		isInvited = true;
		matchmaking.EnterInvitedMatchmaking();
		isEnableInput = true;
		isInLobby = true;
	}

	void ShowAdvertisement()
	{
		// Request and Show are both called in the same step, and both only when the manager
		// instance exists; otherwise the method does nothing.
		if (OpenClikManager.instance != null)
		{
			OpenClikManager.instance.Request(OpenClikManager.AdType.REMOVE_ADS_POPUP);
			OpenClikManager.instance.Show(OpenClikManager.AdType.REMOVE_ADS_POPUP);
		}
	}

	/// <summary>
	/// Only plays the tap sound and blocks input for a single frame; yield return null resumes on
	/// the next frame, where input is enabled again.
	/// </summary>
	IEnumerator TouchAchievements()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return null;
		isEnableInput = true;
	}

	/// <summary>
	/// Same one-frame input block as TouchAchievements, with the tap sound and nothing else.
	/// </summary>
	IEnumerator TouchLeaderboard()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return null;
		isEnableInput = true;
	}

	/// <summary>
	/// Hides the title UI without waiting for it, and waits only for the exit popup to appear. Then
	/// the hover starts on the popup's No button, because currentHoverInstanceID is set to
	/// GetNoInstanceID.
	/// </summary>
	IEnumerator TouchEscape()
	{
		isEnableInput = false;
		StartCoroutine(titlePopupInterface.HideGameModeInfo());
		StartCoroutine(menuInterface.FadeOutTitle());
		menuInterface.HideHoverCenter();
		yield return StartCoroutine(otherPopupInterface.ShowExitPopup(LocalizationManager.Instance.GetText("ExitTitle"), LocalizationManager.Instance.GetText("ExitDescription")));
		otherPopupInterface.ShowHoverInExit();
		currentHoverInstanceID = otherPopupInterface.GetNoInstanceID();
		isEnableInput = true;
	}

	/// <summary>
	/// Application.Quit is called after the Yes twitch. The lines after it still run in the same
	/// frame if the player keeps going, as it does in the Editor.
	/// </summary>
	IEnumerator TouchYes()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(otherPopupInterface.TwitchYes(isExitPopup:true));
		Application.Quit();
		isEnableInput = true;
	}

	/// <summary>
	/// Restores the title the same way StartTitle does but without the initial hold. The exit popup
	/// hides while the title fades in, and the hover returns to the single-player entry.
	/// </summary>
	IEnumerator TouchNo()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(otherPopupInterface.TwitchNo(isExitPopup:true));
		titlePopupInterface.ChangeGameModeInfo(GameModeInfo.SINGLE_PLAYER);
		StartCoroutine(titlePopupInterface.ShowGameModeInfo(isInTitle:true));
		otherPopupInterface.HideHoverCenter();
		StartCoroutine(otherPopupInterface.HideExitPopup());
		yield return StartCoroutine(menuInterface.FadeInTitle());
		menuInterface.ShowHoverInTitle(menuInterface.GetSinglePlayerInstanceID());
		currentHoverInstanceID = menuInterface.GetSinglePlayerInstanceID();
		isEnableInput = true;
	}
	
	/// <summary>
	/// isInTitle is cleared at once, but isInSelection is set only after the camera has cross-faded
	/// for TITLE_SELECTION_DURATION. Between the two, neither screen flag is set and input stays
	/// off.
	/// </summary>
	IEnumerator TitleToSelection()
	{
		isEnableInput = false;
		isInTitle = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchSinglePlayer());
		StartCoroutine(titlePopupInterface.HideGameModeInfo());
		StartCoroutine(menuInterface.FadeOutTitle());
		menuInterface.HideHoverCenter();
		StartCoroutine(menuInterface.FadeInSelection());
		// Music cross-fade, selection fade-in and camera clip are started together and not
		// awaited; the fixed wait below is what sets the pace of the transition.
		StartCoroutine(menuMusic.CrossFadeToSelection());
		cameraAnimation.CrossFade("TitleToSelection", CAMERA_CROSS_FADE_TIME);
		yield return new WaitForSeconds(TITLE_SELECTION_DURATION);
		cameraAnimation.CrossFade("IdleSelection", CAMERA_CROSS_FADE_TIME);
		isInSelection = true;
		isEnableInput = true;
	}

	/// <summary>
	/// Polls every 0.01 seconds while another hero animation is playing, then claims
	/// isHeroAnimationPlaying, so two hero clips never start over each other from these coroutines.
	/// </summary>
	IEnumerator HeroTitleToSelection()
	{
		while (isHeroAnimationPlaying)
		{
			yield return new WaitForSeconds(0.01f);
		}
		heroExpression.ChangeExpression(HeroFace.NORMAL);
		isHeroAnimationPlaying = true;
		currentHeroWakeTime = 0.0f;
		heroAnimation.CrossFade("Wake", Constant.CROSS_FADE_TIME);
		// i gains deltaTime / HERO_WAKE_DURATION per pass, so the loop lasts about
		// HERO_WAKE_DURATION seconds of frame time. For example, with a duration of 2 at 60 fps
		// each pass adds about 0.0083, which is roughly 120 passes.
		for (float i = 0.0f; i < 1.0f; i += (Time.deltaTime * (1f / HERO_WAKE_DURATION)))
		{
			// currentHeroWakeTime stops growing once SelectionToStage sets isEnteringStage. It
			// keeps how much of the wake had played when the stage was chosen, and
			// SelectionToStage reads it.
			if (!isEnteringStage)
			{
				currentHeroWakeTime += Time.deltaTime;
			}
			yield return new WaitForSeconds(0.01f);
		}
		// isHeroWake is set only here, after the full wake loop; HeroSelectionToStage waits on it
		// before it starts the run.
		heroAnimation.CrossFade("IdleWake", Constant.CROSS_FADE_TIME);
		isHeroWake = true;
		isHeroAnimationPlaying = false;
	}

	/// <summary>
	/// Mirrors TitleToSelection in reverse. The selection fades for HOLD_TO_TITLE_DURATION before
	/// the camera moves back. isFirstSwipe is set again so the title handles its next swipe as the
	/// first one.
	/// </summary>
	IEnumerator SelectionToTitle()
	{
		isEnableInput = false;
		isInSelection = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchBackSelection());
		StartCoroutine(menuMusic.CrossFadeToTitle());
		StartCoroutine(menuInterface.FadeOutSelection());
		yield return new WaitForSeconds(HOLD_TO_TITLE_DURATION);
		cameraAnimation.CrossFade("SelectionToTitle", CAMERA_CROSS_FADE_TIME);
		yield return new WaitForSeconds(TITLE_SELECTION_DURATION);
		cameraAnimation.CrossFade("IdleTitle", CAMERA_CROSS_FADE_TIME);
		titlePopupInterface.ChangeGameModeInfo(GameModeInfo.SINGLE_PLAYER);
		StartCoroutine(titlePopupInterface.ShowGameModeInfo(isInTitle:true));
		yield return StartCoroutine(menuInterface.FadeInTitle());
		menuInterface.ShowHoverInTitle(menuInterface.GetSinglePlayerInstanceID());
		currentHoverInstanceID = menuInterface.GetSinglePlayerInstanceID();
		isInTitle = true;
		isFirstSwipe = true;
		isEnableInput = true;
	}

	/// <summary>
	/// Clears isHeroWake and the wake timer as soon as it gets the hero. A HeroSelectionToStage
	/// that is waiting keeps waiting until a new wake completes.
	/// </summary>
	IEnumerator HeroSelectionToTitle()
	{
		while (isHeroAnimationPlaying)
		{
			yield return new WaitForSeconds(0.01f);
		}
		isHeroAnimationPlaying = true;
		isHeroWake = false;
		currentHeroWakeTime = 0.0f;
		heroAnimation.CrossFade("Rest", Constant.CROSS_FADE_TIME);
		yield return new WaitForSeconds(HERO_REST_DURATION);
		heroAnimation.CrossFade("IdleRest", Constant.CROSS_FADE_TIME);
		heroExpression.ChangeExpression(HeroFace.SLEEP);
		isHeroAnimationPlaying = false;
	}

	/// <summary>
	/// A plain method, because the scene load ends the menu; input is never re-enabled here.
	/// isEnteringStage freezes the wake timer in HeroTitleToSelection.
	/// </summary>
	void SelectionToStage()
	{
		isEnableInput = false;
		isEnteringStage = true;
		StartCoroutine(menuMusic.FadeOutAll());
		PlayerState.Instance.indexStage = menuInterface.GetCurrentSelectionAlignIndex();
		PlayerState.Instance.gameMode = GameMode.SINGLE_PLAYER;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		// Non-zero even indices load GalleryShow, and all other indices load Stage(index+1). Index
		// 0 loads Stage1, 1 loads Stage2, 2 loads GalleryShow and 3 loads Stage4.
		if (PlayerState.Instance.indexStage != 0 && PlayerState.Instance.indexStage % 2 == 0)
		{
			// The second argument grows by 1.6 for each second of wake that had not elapsed. If
			// HERO_WAKE_DURATION were 2 and currentHeroWakeTime 0.5, it would be 2 + 1.6 + 1.5 ×
			// 1.6 = 6.0; with the wake finished it drops to about 3.6.
			Transition.Instance.FadeLoad("GalleryShow", HERO_WAKE_DURATION + 1.6f + (HERO_WAKE_DURATION - currentHeroWakeTime) * 1.6f, 0.75f, 0.0f);
		}
		else
		{
			// The scene number comes from GetCurrentSelectionAlignIndex again rather than from
			// PlayerState.Instance.indexStage, which was set from the same call above.
			Transition.Instance.FadeLoad("Stage" + (menuInterface.GetCurrentSelectionAlignIndex() + 1), HERO_WAKE_DURATION + 1.6f + (HERO_WAKE_DURATION - currentHeroWakeTime) * 1.6f, 0.75f, 0.0f);
		}
		Cursor.visible = false;
	}

	/// <summary>
	/// Waits for the wake to finish before cross-fading to Run, so the run never cuts into the Wake
	/// clip. It does not take isHeroAnimationPlaying.
	/// </summary>
	IEnumerator HeroSelectionToStage()
	{
		while (!isHeroWake)
		{
			yield return new WaitForSeconds(0.01f);
		}
		heroAnimation.CrossFade("Run", Constant.CROSS_FADE_TIME);
	}
	#endregion

	#region Title/LocalSpeedrace
	/// <summary>
	/// The title fade, black layer and popup start together, but only the popup is awaited.
	/// isLocalSpeedracePopupCreated is set only once the popup is fully shown.
	/// </summary>
	IEnumerator TouchLocalSpeedrace()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchLocalSpeedrace());
		StartCoroutine(titlePopupInterface.HideGameModeInfo());
		StartCoroutine(menuInterface.FadeOutTitle());
		menuInterface.HideHoverCenter();
		StartCoroutine(menuInterface.ShowBlackLayer());
		yield return StartCoroutine(titlePopupInterface.ShowLocalSpeedracePopup());
		isLocalSpeedracePopupCreated = true;
		isEnableInput = true;
	}

	/// <summary>
	/// The popup flag is cleared first, so no second selection is routed to the popup while it
	/// closes.
	/// </summary>
	IEnumerator TouchLocalSpeedraceSelect(bool isStart)
	{
		isEnableInput = false;
		isLocalSpeedracePopupCreated = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(titlePopupInterface.TwitchLocalSpeedraceSelect(isStart));
		if (isStart)
		{
			// Random.Range with int arguments excludes the maximum, so randomStage is 1 to 20. The
			// stored index is zero-based: randomStage 7 gives indexStage 6 and the scene
			// LocalSpeedrace7.
			int randomStage = Random.Range(1, 21);
			PlayerState.Instance.indexStage = randomStage - 1;
			PlayerState.Instance.gameMode = GameMode.LOCAL_SPEEDRACE;
			// Input stays disabled on the start branch because the scene is being replaced.
			Transition.Instance.FadeLoad("LocalSpeedrace" + randomStage, 0.75f, 0.75f, 0.0f);
		}
		else
		{
			// The back branch returns to the title with the local speedrace info and hover rather
			// than the single-player defaults.
			titlePopupInterface.ChangeGameModeInfo(GameModeInfo.LOCAL_SPEEDRACE);
			StartCoroutine(titlePopupInterface.ShowGameModeInfo(isInTitle:true));
			StartCoroutine(menuInterface.HideBlackLayer());
			StartCoroutine(titlePopupInterface.HideLocalSpeedracePopup());
			yield return StartCoroutine(menuInterface.FadeInTitle());
			menuInterface.ShowHoverInTitle(menuInterface.GetLocalSpeedraceInstanceID());
			currentHoverInstanceID = menuInterface.GetLocalSpeedraceInstanceID();
			isEnableInput = true;
		}
	}
	#endregion

	#region Title/OnlineSpeedrace
	/// <summary>
	/// Same entry pattern as TouchLocalSpeedrace. Once the popup is shown, the hover starts on the
	/// quick game button.
	/// </summary>
	IEnumerator TouchOnlineSpeedrace()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchOnlineSpeedrace());
		StartCoroutine(titlePopupInterface.HideGameModeInfo());
		StartCoroutine(menuInterface.FadeOutTitle());
		menuInterface.HideHoverCenter();
		StartCoroutine(menuInterface.ShowBlackLayer());
		// onlyMenu is false for a first opening and true when reopening from the lobby
		// (LobbyToOnlineVersus).
		yield return StartCoroutine(titlePopupInterface.ShowOnlineSpeedracePopup(menuInterface.IsInvitationShown(), onlyMenu:false));
		currentHoverInstanceID = titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID();
		titlePopupInterface.ShowHoverInOnlineSpeedrace(currentHoverInstanceID);
		isOnlineSpeedracePopupCreated = true;
		isEnableInput = true;
	}

	/// <summary>
	/// The lobby status text is set before the lobby appears. The popup hide is awaited, but the
	/// lobby fade-in is not, so matchmaking starts and input returns while the lobby is still
	/// fading.
	/// </summary>
	IEnumerator TouchOnlineSpeedraceSelectQuickGame()
	{
		isEnableInput = false;
		isOnlineSpeedracePopupCreated = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(titlePopupInterface.TwitchOnlineSpeedraceQuickGame());
		titlePopupInterface.SetLobbyStatus(LocalizationManager.Instance.GetText("OnlineLobbySearchRoom"));
		titlePopupInterface.HideHoverCenter();
		yield return StartCoroutine(titlePopupInterface.HideOnlineSpeedracePopup(true));
		StartCoroutine(titlePopupInterface.FadeInLobby());
		matchmaking.EnterRandomMatchmaking();
		isInLobby = true;
		isEnableInput = true;
	}

	/// <summary>
	/// Same flow as the quick game choice, with its own status text and InviteToMatchmaking instead
	/// of random matchmaking.
	/// </summary>
	IEnumerator TouchOnlineSpeedraceSelectInviteFriend()
	{
		isEnableInput = false;
		isOnlineSpeedracePopupCreated = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(titlePopupInterface.TwitchOnlineSpeedraceInviteFriend());
		titlePopupInterface.SetLobbyStatus(LocalizationManager.Instance.GetText("OnlineLobbyPreparePrivateRoom"));
		titlePopupInterface.HideHoverCenter();
		yield return StartCoroutine(titlePopupInterface.HideOnlineSpeedracePopup(true));
		StartCoroutine(titlePopupInterface.FadeInLobby());
		matchmaking.InviteToMatchmaking();
		isInLobby = true;
		isEnableInput = true;
	}

	/// <summary>
	/// Besides entering invited matchmaking, moves the hover and currentHoverInstanceID to the
	/// quick game button. LobbyToOnlineVersus later reopens the popup at that hover.
	/// </summary>
	IEnumerator TouchOnlineSpeedraceSelectAcceptInvite()
	{
		isEnableInput = false;
		isOnlineSpeedracePopupCreated = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(titlePopupInterface.TwitchOnlineSpeedraceAcceptInvite());
		titlePopupInterface.SetLobbyStatus(LocalizationManager.Instance.GetText("OnlineLobbyAcceptInvite"));
		titlePopupInterface.HideHoverCenter();
		yield return StartCoroutine(titlePopupInterface.HideOnlineSpeedracePopup(true));
		StartCoroutine(titlePopupInterface.FadeInLobby());
		matchmaking.EnterInvitedMatchmaking();
		StartCoroutine(titlePopupInterface.MoveHoverInOnlineSpeedrace(titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID()));
		currentHoverInstanceID = titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID();
		isInLobby = true;
		isEnableInput = true;
	}

	/// <summary>
	/// Closes the popup back to the title with the online speedrace info. The hover is moved to the
	/// title's online speedrace entry rather than single player.
	/// </summary>
	IEnumerator TouchOnlineSpeedraceSelectBack()
	{
		isEnableInput = false;
		isOnlineSpeedracePopupCreated = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(titlePopupInterface.TwitchOnlineSpeedraceBack());
		titlePopupInterface.ChangeGameModeInfo(GameModeInfo.ONLINE_SPEEDRACE);
		StartCoroutine(titlePopupInterface.ShowGameModeInfo(isInTitle:true));
		titlePopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		StartCoroutine(titlePopupInterface.HideOnlineSpeedracePopup(false));
		yield return StartCoroutine(menuInterface.FadeInTitle());
		menuInterface.ShowHoverInTitle(menuInterface.GetOnlineSpeedraceInstanceID());
		currentHoverInstanceID = menuInterface.GetOnlineSpeedraceInstanceID();
		isEnableInput = true;
	}

	/// <summary>
	/// Leaves matchmaking before the lobby fades out, then reopens the popup in menu-only mode. The
	/// hover is taken from currentHoverInstanceID, which still holds the value from before entering
	/// the lobby. Both flags are set in the same frame, so their order does not matter.
	/// </summary>
	IEnumerator LobbyToOnlineVersus()
	{
		isInLobby = false;
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(titlePopupInterface.TwitchOnlineSpeedraceBack());
		matchmaking.LeaveMatchmaking();
		yield return StartCoroutine(titlePopupInterface.FadeOutLobby(true));
		yield return StartCoroutine(titlePopupInterface.ShowOnlineSpeedracePopup(menuInterface.IsInvitationShown(), onlyMenu:true));
		titlePopupInterface.ShowHoverInOnlineSpeedrace(currentHoverInstanceID);
		isEnableInput = true;
		isOnlineSpeedracePopupCreated = true;
	}

	/// <summary>
	/// Leaves matchmaking, then closes the lobby and popup together and waits only for the title.
	/// isInvited is cleared here, ending the invited state set by StartOnlineVersus.
	/// </summary>
	IEnumerator LobbyToTitle()
	{
		isInLobby = false;
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(titlePopupInterface.TwitchOnlineSpeedraceBack());
		matchmaking.LeaveMatchmaking();
		titlePopupInterface.ChangeGameModeInfo(GameModeInfo.ONLINE_SPEEDRACE);
		StartCoroutine(titlePopupInterface.ShowGameModeInfo(isInTitle:true));
		titlePopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		StartCoroutine(titlePopupInterface.FadeOutLobby(false));
		StartCoroutine(titlePopupInterface.HideOnlineSpeedracePopup(false));
		yield return StartCoroutine(menuInterface.FadeInTitle());
		menuInterface.ShowHoverInTitle(menuInterface.GetOnlineSpeedraceInstanceID());
		currentHoverInstanceID = menuInterface.GetOnlineSpeedraceInstanceID();
		isEnableInput = true;
		isInTitle = true;
		isInvited = false;
	}

	/// <summary>
	/// Restarts a random search by leaving and entering matchmaking again, and resets the status
	/// text. It stays in the lobby, so isInLobby is not changed.
	/// </summary>
	IEnumerator RetryOnlineVersus()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(titlePopupInterface.TwitchRetryOnline());
		titlePopupInterface.SetLobbyStatus(LocalizationManager.Instance.GetText("OnlineLobbySearchRoom"));
		matchmaking.LeaveMatchmaking();
		matchmaking.EnterRandomMatchmaking();
		titlePopupInterface.HideLobbyRetry();
		isEnableInput = true;
	}

	#endregion

	#region Title/Help
	/// <summary>
	/// Same structure as TitleToSelection, with the help camera clips and TITLE_HELP_DURATION, and
	/// no music cross-fade.
	/// </summary>
	IEnumerator TitleToHelp()
	{
		isEnableInput = false;
		isInTitle = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchHelp());
		StartCoroutine(titlePopupInterface.HideGameModeInfo());
		StartCoroutine(menuInterface.FadeOutTitle());
		menuInterface.HideHoverCenter();
		StartCoroutine(menuInterface.FadeInHelp());
		cameraAnimation.CrossFade("TitleToHelp", CAMERA_CROSS_FADE_TIME);
		yield return new WaitForSeconds(TITLE_HELP_DURATION);
		cameraAnimation.CrossFade("IdleHelp", CAMERA_CROSS_FADE_TIME);
		isInHelp = true;
		isEnableInput = true;
	}
	
	/// <summary>
	/// Mirrors SelectionToTitle for the help screen, including resetting isFirstSwipe, and returns
	/// the hover to single player.
	/// </summary>
	IEnumerator HelpToTitle()
	{
		isEnableInput = false;
		isInHelp = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchBackHelp());

		StartCoroutine(menuInterface.FadeOutHelp());
		yield return new WaitForSeconds(HOLD_TO_TITLE_DURATION);
		cameraAnimation.CrossFade("HelpToTitle", CAMERA_CROSS_FADE_TIME);
		yield return new WaitForSeconds(TITLE_HELP_DURATION);
		cameraAnimation.CrossFade("IdleTitle", CAMERA_CROSS_FADE_TIME);
		titlePopupInterface.ChangeGameModeInfo(GameModeInfo.SINGLE_PLAYER);
		StartCoroutine(titlePopupInterface.ShowGameModeInfo(isInTitle:true));
		yield return StartCoroutine(menuInterface.FadeInTitle());
		menuInterface.ShowHoverInTitle(menuInterface.GetSinglePlayerInstanceID());
		currentHoverInstanceID = menuInterface.GetSinglePlayerInstanceID();
		isInTitle = true;
		isFirstSwipe = true;
		isEnableInput = true;
	}
	#endregion

	#region Title/Options
	/// <summary>
	/// The hover is placed on the music entry only after the camera reaches IdleOptions, when
	/// isInOptions turns on.
	/// </summary>
	IEnumerator TitleToOptions()
	{
		isEnableInput = false;
		isInTitle = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchOptions());
		StartCoroutine(titlePopupInterface.HideGameModeInfo());
		StartCoroutine(menuInterface.FadeOutTitle());
		menuInterface.HideHoverCenter();
		StartCoroutine(menuInterface.FadeInOptions());
		cameraAnimation.CrossFade("TitleToOptions", CAMERA_CROSS_FADE_TIME);
		yield return new WaitForSeconds(TITLE_OPTIONS_DURATION);
		cameraAnimation.CrossFade("IdleOptions", CAMERA_CROSS_FADE_TIME);
		menuInterface.ShowHoverInOptions(menuInterface.GetMusicInstanceID());
		currentHoverInstanceID = menuInterface.GetMusicInstanceID();
		isInOptions = true;
		isEnableInput = true;
	}

	/// <summary>
	/// The camera wait here is a fixed 1.5 seconds rather than a named constant.
	/// </summary>
	IEnumerator OptionsToTitle()
	{
		isEnableInput = false;
		isInOptions = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchBackOptions());
		StartCoroutine(menuInterface.FadeOutOptions());
		menuInterface.HideHoverRight();
		yield return new WaitForSeconds(HOLD_TO_TITLE_DURATION);
		cameraAnimation.CrossFade("OptionsToTitle", CAMERA_CROSS_FADE_TIME);
		yield return new WaitForSeconds(1.5f);
		cameraAnimation.CrossFade("IdleTitle", CAMERA_CROSS_FADE_TIME);
		titlePopupInterface.ChangeGameModeInfo(GameModeInfo.SINGLE_PLAYER);
		StartCoroutine(titlePopupInterface.ShowGameModeInfo(isInTitle:true));
		yield return StartCoroutine(menuInterface.FadeInTitle());
		menuInterface.ShowHoverInTitle(menuInterface.GetSinglePlayerInstanceID());
		currentHoverInstanceID = menuInterface.GetSinglePlayerInstanceID();
		// Local saves are skipped when isDebugPlayerState is set. The cloud save is checked on its
		// own flag, so it can run even when local saves were skipped. Both happen while input is
		// still disabled.
		if (!GameState.Instance.isDebugPlayerState)
		{
			PlayerState.Instance.SaveMenuData();
			GraphicsState.Instance.SaveGraphicsData();
			ControlsState.Instance.SaveControlsData();
		}
		if(CloudSaveManager.Instance.isCloudSaveEnabled)
		{
			CloudSaveManager.Instance.SaveToCloud();
		}
		isInTitle = true;
		isEnableInput = true;
	}

	/// <summary>
	/// Opens the music popup with the hover on the option that matches the current PlayerState
	/// setting.
	/// </summary>
	IEnumerator TouchMusic()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchMusic());
		menuInterface.HideHoverRight();
		StartCoroutine(menuInterface.ShowBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.ShowMusicPopup());
		optionsPopupInterface.ShowHoverInMusic();
		if (PlayerState.Instance.isMusicOn)
		{
			currentHoverInstanceID = optionsPopupInterface.GetMusicOnInstanceID();
		}
		else
		{
			currentHoverInstanceID = optionsPopupInterface.GetMusicOffInstanceID();
		}
		isMusicPopupCreated = true;
		isEnableInput = true;
	}

	/// <summary>
	/// The new value is written to PlayerState before menuMusic.TriggerMute is called. The hover
	/// goes back to the music entry after the popup has fully hidden.
	/// </summary>
	IEnumerator TouchMusicSelect(bool isMusicOn)
	{
		isEnableInput = false;
		isMusicPopupCreated = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchMusicSelect(isMusicOn));
		PlayerState.Instance.isMusicOn = isMusicOn;
		menuMusic.TriggerMute();
		optionsPopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.HideMusicPopup());
		menuInterface.ShowHoverInOptions(menuInterface.GetMusicInstanceID());
		currentHoverInstanceID = menuInterface.GetMusicInstanceID();
		isEnableInput = true;
	}

	/// <summary>
	/// Same as TouchMusic for the sound setting, with the hover on the current on or off choice.
	/// </summary>
	IEnumerator TouchSound()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchSound());
		menuInterface.HideHoverRight();
		StartCoroutine(menuInterface.ShowBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.ShowSoundPopup());
		optionsPopupInterface.ShowHoverInSound();
		if (PlayerState.Instance.isSoundOn)
		{
			currentHoverInstanceID = optionsPopupInterface.GetSoundOnInstanceID();
		}
		else
		{
			currentHoverInstanceID = optionsPopupInterface.GetSoundOffInstanceID();
		}
		isSoundPopupCreated = true;
		isEnableInput = true;
	}

	/// <summary>
	/// The tap sound is played before isSoundOn is changed and SoundManager.TriggerMute is called.
	/// </summary>
	IEnumerator TouchSoundSelect(bool isSoundOn)
	{
		isEnableInput = false;
		isSoundPopupCreated = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchSoundSelect(isSoundOn));
		PlayerState.Instance.isSoundOn = isSoundOn;
		SoundManager.Instance.TriggerMute();
		optionsPopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.HideSoundPopup());
		menuInterface.ShowHoverInOptions(menuInterface.GetSoundInstanceID());
		currentHoverInstanceID = menuInterface.GetSoundInstanceID();
		isEnableInput = true;
	}

	/// <summary>
	/// If the stored difficulty matches none of the three branches, currentHoverInstanceID keeps
	/// its previous value from the options menu.
	/// </summary>
	IEnumerator TouchDifficulty()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchDifficulty());
		menuInterface.HideHoverRight();
		StartCoroutine(menuInterface.ShowBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.ShowDifficultyPopup());
		optionsPopupInterface.ShowHoverInDifficulty();
		if (PlayerState.Instance.difficulty == Difficulty.EASY)
		{
			currentHoverInstanceID = optionsPopupInterface.GetDifficultyEasyInstanceID();
		}
		else if (PlayerState.Instance.difficulty == Difficulty.NORMAL)
		{
			currentHoverInstanceID = optionsPopupInterface.GetDifficultyNormalInstanceID();
		}
		else if (PlayerState.Instance.difficulty == Difficulty.HARD)
		{
			currentHoverInstanceID = optionsPopupInterface.GetDifficultyHardInstanceID();
		}
		isDifficultyPopupCreated = true;
		isEnableInput = true;
	}

	/// <summary>
	/// The chosen difficulty is stored in PlayerState and persists through SaveMenuData only when
	/// OptionsToTitle runs.
	/// </summary>
	IEnumerator TouchDifficultySelect(Difficulty difficulty)
	{
		isEnableInput = false;
		isDifficultyPopupCreated = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(optionsPopupInterface.TwitchDifficultySelect(difficulty));
		PlayerState.Instance.difficulty = difficulty;
		optionsPopupInterface.HideHoverCenter();
		StartCoroutine(menuInterface.HideBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.HideDifficultyPopup());
		menuInterface.ShowHoverInOptions(menuInterface.GetDifficultyInstanceID());
		currentHoverInstanceID = menuInterface.GetDifficultyInstanceID();
		isEnableInput = true;
	}

	/// <summary>
	/// Copies the current graphics settings into the *Temp fields, so the popup edits copies;
	/// GraphicsState itself is not changed here. The hover starts on the display resolution row.
	/// </summary>
	IEnumerator TouchGraphics()
	{
		isEnableInput = false;
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
		yield return StartCoroutine(menuInterface.TwitchGraphics());
		menuInterface.HideHoverRight();
		StartCoroutine(menuInterface.ShowBlackLayer());
		yield return StartCoroutine(optionsPopupInterface.ShowGraphicsPopup());
		optionsPopupInterface.ShowHoverInGraphics();
		currentHoverInstanceID = optionsPopupInterface.GetDisplayResolutionInstanceID();
		currentResolutionIndexTemp = GraphicsState.Instance.currentResolutionIndex;
		isFullScreenTemp = GraphicsState.Instance.isFullScreen;
		isBloomOnTemp = GraphicsState.Instance.isBloomOn;
		isCreaseShadingOnTemp = GraphicsState.Instance.isCreaseShadingOn;
		shadowResolutionTemp = GraphicsState.Instance.shadowResolution;
		isAmbientOcclusionOnTemp = GraphicsState.Instance.isAmbientOcclusionOn;
		isGraphicsPopupCreated = true;
		isEnableInput = true;
	}

	/// <summary>
	/// Moves the temporary resolution index within 0 to supportedResolution.Length - 1. At either
	/// end, nothing plays and input is simply re-enabled in the same frame. With 3 resolutions and
	/// index 2, Next leaves it at 2.
	/// </summary>
	IEnumerator TouchGraphicsDisplayResolutionSelect(bool isNext)
	{
		isEnableInput = false;
		if (isNext)
		{
			if (currentResolutionIndexTemp < GraphicsState.Instance.supportedResolution.Length - 1)
			{
				currentResolutionIndexTemp++;
				SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
				yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsDisplayResolutionSelect(isNext, currentResolutionIndexTemp));
			}
		}
		else
		{
			if (currentResolutionIndexTemp > 0)
			{
				currentResolutionIndexTemp--;
				SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition, 0.0f, 0);
				yield return StartCoroutine(optionsPopupInterface.TwitchGraphicsDisplayResolutionSelect(isNext, currentResolutionIndexTemp));
			}
		}
		isEnableInput = true;
	}
	#endregion
}
