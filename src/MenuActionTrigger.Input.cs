/*
 * Turns each frame's mouse and controller input into main-menu actions by starting the matching
 * screen-transition, popup or option coroutines. Input is handled in four passes in a fixed order:
 * a mouse-release pass for picking a stage or gallery image, a main-camera raycast pass over menu
 * buttons, a cameraInterface raycast pass over popup buttons, and a pass over ControlsManager's
 * Confirm and direction buttons. The is-in screen flags and the popup-created flags decide which
 * branch applies. A raycast hit is matched to a button by comparing collider instance IDs. Every
 * pass shares currentHoverInstanceID: pointer movement writes it, direction buttons move it to a
 * neighbour, and Confirm acts on whatever it holds.
 */
using Rewired;
using SmartLocalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Holoville.HOTween;

public partial class MenuActionTrigger : MonoBehaviour {

	/// <summary>
	/// Reads input and changes state only by starting coroutines, making a few direct transition
	/// calls and writing currentHoverInstanceID. The fields touchRay and touchHit are reused by
	/// every raycast, so each pass overwrites the previous hit and must not rely on an earlier
	/// pass's result. Each mouse pass tests the press before pointer movement, so a frame with both
	/// a press and movement never updates the hover in that pass. The controller pass is a single
	/// else-if chain, so at most one of Confirm, Up, Right, Down and Left is handled per frame,
	/// checked in that order.
	/// </summary>
	private void HandleInput() {

		// Selection
		if (Input.GetMouseButtonUp(0)) {
			// Stage selection fires when the button is released, not pressed. It acts only while
			// menuInterface reports the swipe as aligned, so a release while the stages are still
			// moving is ignored. Because a release is a separate event from a press, a click on a
			// stage here does not also count as a click in the button pass below, which reacts to
			// presses.
			if (isInSelection && menuInterface.IsSwipeAligned()) {
				// The ray starts at the cursor's screen position. Camera.ScreenPointToRay ignores
				// the z component, so the 0 passed here has no effect on the ray.
				touchRay = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
				// Only colliders within 25 units of the main camera along the ray count. touchHit
				// receives the nearest hit, which the checks below compare by instance ID.
				if (Physics.Raycast(touchRay, out touchHit, 25.0f)) {
					// Two conditions must both hold. First, the hit collider must be the map stage
					// at the currently aligned index, so clicking a neighbouring stage that is
					// partly visible does nothing. Second, that index must not exceed
					// PlayerState.Instance.stageCompleted. For example, with stageCompleted at 2,
					// indices 0, 1 and 2 can be entered and index 3 cannot.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetMapStageInstanceID(menuInterface.GetCurrentSelectionAlignIndex()) && menuInterface.GetCurrentSelectionAlignIndex() <= PlayerState.Instance.stageCompleted) {
						// SelectionToStage is a plain call that runs to completion now. The hero
						// animation is then started as its own coroutine in the same frame, and
						// neither waits for the other.
						SelectionToStage();
						// The Confirm pass further down uses the same pair of calls for the
						// keyboard path, so a change here should be mirrored there.
						StartCoroutine(HeroSelectionToStage());
					}	
				}
			}
			else if (isInGallery && menuInterface.IsSwipeAligned()) {
				// The gallery uses the same cursor ray, but with a different reach and a different
				// target.
				touchRay = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
				// The gallery pick reaches only 1 unit from the main camera, far less than the 25
				// units used for stages. An image farther than that along the ray is not hit and
				// the release is ignored.
				if (Physics.Raycast(touchRay, out touchHit, 1.0f)) {
					// Only the image at the currently aligned gallery index opens the story, and
					// there is no progress check. The Confirm pass applies a different rule,
					// accepting only gallery indices 0 and 10.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetGalleryImageInstanceID(menuInterface.GetCurrentGalleryAlignIndex())) {
						// GalleryToStory is called directly rather than started as a coroutine,
						// like SelectionToStage above.
						GalleryToStory();
					}
				}
			}
		}

		// Button Click
		touchRay = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		// This pass runs only while neither the options popup nor the other popup is open, so
		// clicks and hovers cannot reach menu buttons underneath those two. The title popup is not
		// part of this test. The ray must also hit something within 25 units; otherwise neither
		// clicks nor hovers are processed here.
		if (Physics.Raycast(touchRay, out touchHit, 25.0f) && !optionsPopupInterface.IsPopupCreated() && !otherPopupInterface.IsPopupCreated()) {
			// Buttons react on press. If the button did not go down this frame, the pointer-move
			// branch below may update the hover instead, but never both in one frame.
			if (Input.GetMouseButtonDown(0)) {
				// The screen flags are tested in order: title, selection, options, credits. Only
				// the first true flag's buttons are compared. Help and gallery have no case in
				// this pass, because their Back buttons are handled in the popup pass.
				if (isInTitle && !otherPopupInterface.IsPopupCreated()) {
					// A button counts only if the ray hits that exact collider, the one whose
					// instance ID menuInterface reports. A hit on any other collider, including
					// one on a child object, matches none of the cases and does nothing.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetSinglePlayerInstanceID()) {
						// Single player starts two coroutines side by side: the screen transition
						// and a hero animation. The Confirm pass starts the same pair when single
						// player is hovered.
						StartCoroutine(TitleToSelection());
						StartCoroutine(HeroTitleToSelection());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetLocalSpeedraceInstanceID()) {
						// Local and online speedrace each start a single coroutine, with no hero
						// animation. What happens inside the popups they lead to is matched later,
						// in the popup pass, against titlePopupInterface's IDs.
						StartCoroutine(TouchLocalSpeedrace());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetOnlineSpeedraceInstanceID()) {
						StartCoroutine(TouchOnlineSpeedrace());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetHelpInstanceID()) {
						// Help, options, gallery and credits each start one transition coroutine.
						// The Confirm pass has matching cases keyed on the hovered ID, so the two
						// paths reach the same coroutines.
						StartCoroutine(TitleToHelp());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetOptionsInstanceID()) {
						StartCoroutine(TitleToOptions());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetGalleryInstanceID()) {
						StartCoroutine(TitleToGallery());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetCreditsInstanceID()) {
						StartCoroutine(TitleToCredits());
					}
				}

				// Selection
				else if (isInSelection) {
					// The selection screen has only one clickable menu button in this pass. Stage
					// picking happens on mouse release in the first pass.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetBackSelectionInstanceID()) {
						// Going back to the title also starts a paired hero coroutine, mirroring
						// the pair started when entering selection from the title.
						StartCoroutine(SelectionToTitle());
						StartCoroutine(HeroSelectionToTitle());
					}
				}

				// Options
				else if (isInOptions) {
					// Each options row starts its own Touch coroutine. The Confirm pass starts the
					// same coroutines for the hovered row, so the click and keyboard paths must be
					// kept in step when a row is added or changed.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetMusicInstanceID()) {
						StartCoroutine(TouchMusic());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetSoundInstanceID()) {
						StartCoroutine(TouchSound());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetDifficultyInstanceID()) {
						StartCoroutine(TouchDifficulty());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetGraphicsInstanceID()) {
						StartCoroutine(TouchGraphics());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetControlsInstanceID()) {
						StartCoroutine(TouchControls());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetLanguageInstanceID()) {
						StartCoroutine(TouchLanguage());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetBackOptionsInstanceID()) {
						// The options Back button has a click case but no hover case and no
						// Confirm case in this method. So in this method it can be reached only by
						// clicking it.
						StartCoroutine(OptionsToTitle());
					}
				}

				// Credits
				else if (isInCredits) {
					// Each credits link starts its own Touch coroutine. Every link except Back
					// also has a hover case and a Confirm case below.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetRateUsInstanceID()) {
						StartCoroutine(TouchRateUs());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetWatchUsInstanceID()) {
						StartCoroutine(TouchWatchUs());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetFollowUsInstanceID()) {
						StartCoroutine(TouchFollowUs());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetLikeUsInstanceID()) {
						StartCoroutine(TouchLikeUs());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetMailUsInstanceID()) {
						StartCoroutine(TouchMailUs());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetIxnoRexMusicInstanceID()) {
						StartCoroutine(TouchIxnoRexMusic());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetTalsazoLogoSmallInstanceID()) {
						StartCoroutine(TouchTalsazoLogoSmall());
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetBackCreditsInstanceID()) {
						// Like the options Back button, credits Back can only be clicked. Hover
						// and Confirm skip it.
						StartCoroutine(CreditsToTitle());
					}
				}
			}
			else if (MouseHelper.Instance.IsMouseMove()) {
				// Only the title, options and credits screens have pointer hover in this pass.
				if (isInTitle && !otherPopupInterface.IsPopupCreated()) {
					// The second condition skips the button that is already hovered. The hover
					// coroutine therefore starts once when the pointer enters a button, not on
					// every frame the pointer moves across it. The same guard appears in every
					// hover case in this method.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetSinglePlayerInstanceID() && currentHoverInstanceID != menuInterface.GetSinglePlayerInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetSinglePlayerInstanceID()));
						currentHoverInstanceID = menuInterface.GetSinglePlayerInstanceID();
						// The three game-mode buttons also refresh the title popup's mode info
						// with their own GameModeInfo value. The direction-button branches below
						// make the same call whenever the hover lands on a mode button.
						titlePopupInterface.ChangeGameModeInfo(GameModeInfo.SINGLE_PLAYER);
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetLocalSpeedraceInstanceID() && currentHoverInstanceID != menuInterface.GetLocalSpeedraceInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetLocalSpeedraceInstanceID()));
						currentHoverInstanceID = menuInterface.GetLocalSpeedraceInstanceID();
						titlePopupInterface.ChangeGameModeInfo(GameModeInfo.LOCAL_SPEEDRACE);
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetOnlineSpeedraceInstanceID() && currentHoverInstanceID != menuInterface.GetOnlineSpeedraceInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetOnlineSpeedraceInstanceID()));
						currentHoverInstanceID = menuInterface.GetOnlineSpeedraceInstanceID();
						titlePopupInterface.ChangeGameModeInfo(GameModeInfo.ONLINE_SPEEDRACE);
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetHelpInstanceID() && currentHoverInstanceID != menuInterface.GetHelpInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetHelpInstanceID()));
						currentHoverInstanceID = menuInterface.GetHelpInstanceID();
						// Help, options, gallery and credits are not game modes, so they pass 0 in
						// place of a GameModeInfo value. The direction branches do the same for
						// these four buttons.
						titlePopupInterface.ChangeGameModeInfo(0);
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetOptionsInstanceID() && currentHoverInstanceID != menuInterface.GetOptionsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetOptionsInstanceID()));
						currentHoverInstanceID = menuInterface.GetOptionsInstanceID();
						titlePopupInterface.ChangeGameModeInfo(0);
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetGalleryInstanceID() && currentHoverInstanceID != menuInterface.GetGalleryInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetGalleryInstanceID()));
						currentHoverInstanceID = menuInterface.GetGalleryInstanceID();
						titlePopupInterface.ChangeGameModeInfo(0);
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetCreditsInstanceID() && currentHoverInstanceID != menuInterface.GetCreditsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetCreditsInstanceID()));
						currentHoverInstanceID = menuInterface.GetCreditsInstanceID();
						titlePopupInterface.ChangeGameModeInfo(0);
					}
				}

				// Options
				else if (isInOptions) {
					// Options rows move the hover with MoveHoverInOptions. Back has no case, so
					// moving the pointer onto it leaves currentHoverInstanceID on the row hovered
					// before.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetMusicInstanceID() && currentHoverInstanceID != menuInterface.GetMusicInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetMusicInstanceID()));
						currentHoverInstanceID = menuInterface.GetMusicInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetSoundInstanceID() && currentHoverInstanceID != menuInterface.GetSoundInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetSoundInstanceID()));
						currentHoverInstanceID = menuInterface.GetSoundInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetDifficultyInstanceID() && currentHoverInstanceID != menuInterface.GetDifficultyInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetDifficultyInstanceID()));
						currentHoverInstanceID = menuInterface.GetDifficultyInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetGraphicsInstanceID() && currentHoverInstanceID != menuInterface.GetGraphicsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetGraphicsInstanceID()));
						currentHoverInstanceID = menuInterface.GetGraphicsInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetControlsInstanceID() && currentHoverInstanceID != menuInterface.GetControlsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetControlsInstanceID()));
						currentHoverInstanceID = menuInterface.GetControlsInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetLanguageInstanceID() && currentHoverInstanceID != menuInterface.GetLanguageInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetLanguageInstanceID()));
						currentHoverInstanceID = menuInterface.GetLanguageInstanceID();
					}
				}

				// Credits
				else if (isInCredits) {
					// Credits links move the hover with MoveHoverInCredits. Back has no case here
					// either.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetRateUsInstanceID() && currentHoverInstanceID != menuInterface.GetRateUsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetRateUsInstanceID()));
						currentHoverInstanceID = menuInterface.GetRateUsInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetWatchUsInstanceID() && currentHoverInstanceID != menuInterface.GetWatchUsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetWatchUsInstanceID()));
						currentHoverInstanceID = menuInterface.GetWatchUsInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetFollowUsInstanceID() && currentHoverInstanceID != menuInterface.GetFollowUsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetFollowUsInstanceID()));
						currentHoverInstanceID = menuInterface.GetFollowUsInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetLikeUsInstanceID() && currentHoverInstanceID != menuInterface.GetLikeUsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetLikeUsInstanceID()));
						currentHoverInstanceID = menuInterface.GetLikeUsInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetMailUsInstanceID() && currentHoverInstanceID != menuInterface.GetMailUsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetMailUsInstanceID()));
						currentHoverInstanceID = menuInterface.GetMailUsInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetIxnoRexMusicInstanceID() && currentHoverInstanceID != menuInterface.GetIxnoRexMusicInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetIxnoRexMusicInstanceID()));
						currentHoverInstanceID = menuInterface.GetIxnoRexMusicInstanceID();
					}
					else if (touchHit.collider.GetInstanceID() == menuInterface.GetTalsazoLogoSmallInstanceID() && currentHoverInstanceID != menuInterface.GetTalsazoLogoSmallInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetTalsazoLogoSmallInstanceID()));
						currentHoverInstanceID = menuInterface.GetTalsazoLogoSmallInstanceID();
					}
				}
			}
		}

		// Popup Click
		touchRay = cameraInterface.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		// This pass has no popup gate of its own. The title and options branches test
		// IsPopupCreated themselves, while the help and gallery branches check their Back buttons
		// directly.
		if (Physics.Raycast(touchRay, out touchHit, 10.0f)) {
			if (Input.GetMouseButtonDown(0)) {
				// Title is checked before help, options and gallery. The screen branches are
				// exclusive, so only one screen's popup buttons are compared.
				if (isInTitle) {
					// The title popup is checked before the other popup. Within the title popup,
					// the first true flag among local speedrace, online speedrace and lobby
					// decides which buttons are compared.
					if (titlePopupInterface.IsPopupCreated()) {
						if (isLocalSpeedracePopupCreated) {
							if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetLocalSpeedraceStartInstanceID()) {
								// Start passes true and Back passes false to the same
								// TouchLocalSpeedraceSelect coroutine. Confirm below always passes
								// true.
								StartCoroutine(TouchLocalSpeedraceSelect(true));
							}
							else if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetLocalSpeedraceBackInstanceID()) {
								StartCoroutine(TouchLocalSpeedraceSelect(false));
							}
						}
						else if (isOnlineSpeedracePopupCreated) {
							// The online speedrace popup has four buttons: quick game, invite
							// friend, accept invite and back. Hover and Confirm cover only the
							// first three; back is click-only.
							if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID()) {
								StartCoroutine(TouchOnlineSpeedraceSelectQuickGame());
							}
							else if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID()) {
								StartCoroutine(TouchOnlineSpeedraceSelectInviteFriend());
							}
							else if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetOnlineSpeedraceAcceptInviteInstanceID()) {
								StartCoroutine(TouchOnlineSpeedraceSelectAcceptInvite());
							}
							else if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetOnlineSpeedraceBackInstanceID()) {
								StartCoroutine(TouchOnlineSpeedraceSelectBack());
							}
						}
						else if (isInLobby) {
							// The lobby's back button is matched against
							// GetOnlineSpeedraceBackInstanceID, the same ID the online speedrace
							// popup uses for its back button.
							if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetOnlineSpeedraceBackInstanceID()) {
								// The enumerator is chosen first and started once after the
								// branch, so exactly one back transition runs.
								IEnumerator backTransition;
								
								// When isInvited is true, back leads to LobbyToTitle; otherwise it
								// leads to LobbyToOnlineVersus.
								if (isInvited) {
									backTransition = LobbyToTitle();
								}
								else {
									backTransition = LobbyToOnlineVersus();
								}
								
								StartCoroutine(backTransition);
							}
							else if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetRetryOnlineInstanceID()) {
								// Clicking retry only requires its collider to be hit. The Confirm
								// path additionally requires
								// titlePopupInterface.IsLobbyRetryShown.
								StartCoroutine(RetryOnlineVersus());
							}
						}
					}
					else if (otherPopupInterface.IsPopupCreated()) {
						// Yes and No of the other popup each start their own coroutine. Confirm
						// reaches the same coroutines through the hovered ID.
						if (touchHit.collider.GetInstanceID() == otherPopupInterface.GetYesInstanceID()) {
							StartCoroutine(TouchYes());
						}
						else if (touchHit.collider.GetInstanceID() == otherPopupInterface.GetNoInstanceID()) {
							StartCoroutine(TouchNo());
						}
					}
				}

				// Help
				else if (isInHelp) {
					// The Back buttons of help and gallery are checked here, with
					// cameraInterface's 10-unit ray, not in the menu pass with the main camera.
					// They are not gated by any popup flag.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetBackHelpInstanceID()) {
						StartCoroutine(HelpToTitle());
					}
				}

				// Options
				else if (isInOptions) {
					// The first true popup flag chooses the option popup, checked in this order:
					// music, sound, difficulty, graphics, controls, language. Only that popup's
					// buttons are compared.
					if (optionsPopupInterface.IsPopupCreated()) {
						if (isMusicPopupCreated) {
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetMusicOnInstanceID()) {
								// For both music and sound, true means on and false means off.
								StartCoroutine(TouchMusicSelect((true)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetMusicOffInstanceID()) {
								StartCoroutine(TouchMusicSelect((false)));
							}
						}
						else if (isSoundPopupCreated) {
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetSoundOnInstanceID()) {
								StartCoroutine(TouchSoundSelect((true)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetSoundOffInstanceID()) {
								StartCoroutine(TouchSoundSelect((false)));
							}
						}
						else if (isDifficultyPopupCreated) {
							// The three difficulty buttons pass their Difficulty value straight to
							// one TouchDifficultySelect coroutine.
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDifficultyEasyInstanceID()) {
								StartCoroutine(TouchDifficultySelect(Difficulty.EASY));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDifficultyNormalInstanceID()) {
								StartCoroutine(TouchDifficultySelect(Difficulty.NORMAL));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDifficultyHardInstanceID()) {
								StartCoroutine(TouchDifficultySelect(Difficulty.HARD));
							}
						}
						else if (isGraphicsPopupCreated) {
							// Each graphics setting is a pair or triple of buttons that pass true
							// or false, or a ShadowResolution value, to its own coroutine. Display
							// resolution has no click case; in this method it changes only through
							// the Right and Left buttons.
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDisplayFullScreenInstanceID()) {
								StartCoroutine(TouchGraphicsDisplayWindowSelect((true)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDisplayWindowedInstanceID()) {
								StartCoroutine(TouchGraphicsDisplayWindowSelect((false)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetBloomOnInstanceID()) {
								StartCoroutine(TouchGraphicsBloomSelect((true)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetBloomOffInstanceID()) {
								StartCoroutine(TouchGraphicsBloomSelect((false)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetCreaseShadingOnInstanceID()) {
								StartCoroutine(TouchGraphicsCreaseShadingSelect((true)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetCreaseShadingOffInstanceID()) {
								StartCoroutine(TouchGraphicsCreaseShadingSelect((false)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetShadowResolutionHighInstanceID()) {
								StartCoroutine(TouchGraphicsShadowResolutionSelect(ShadowResolution.HIGH));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetShadowResolutionMediumInstanceID()) {
								StartCoroutine(TouchGraphicsShadowResolutionSelect(ShadowResolution.MEDIUM));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetShadowResolutionLowInstanceID()) {
								StartCoroutine(TouchGraphicsShadowResolutionSelect(ShadowResolution.LOW));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetAmbientOcclusionOnInstanceID()) {
								StartCoroutine(TouchGraphicsAmbientOcclusionSelect((true)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetAmbientOcclusionOffInstanceID()) {
								StartCoroutine(TouchGraphicsAmbientOcclusionSelect((false)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetGraphicsDefaultInstanceID()) {
								// Default passes true and Apply passes false to the same
								// TouchGraphicsSelect coroutine.
								StartCoroutine(TouchGraphicsSelect((true)));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetGraphicsApplyInstanceID()) {
								StartCoroutine(TouchGraphicsSelect((false)));
							}
						}
						else if (isControlsPopupCreated) {
							// The controls popup has seven binding rows: move up, move right, move
							// down, move left, plantsportation, its cancel and its undo. Each row
							// has three columns, indexed 0 to 2, and each column has its own
							// collider. The index given to the ID getter is passed unchanged to
							// the row's select coroutine.
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveUpInstanceID(0)) {
								StartCoroutine(TouchControlsMoveUpSelect(0));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveUpInstanceID(1)) {
								StartCoroutine(TouchControlsMoveUpSelect(1));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveUpInstanceID(2)) {
								StartCoroutine(TouchControlsMoveUpSelect(2));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveRightInstanceID(0)) {
								StartCoroutine(TouchControlsMoveRightSelect(0));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveRightInstanceID(1)) {
								StartCoroutine(TouchControlsMoveRightSelect(1));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveRightInstanceID(2)) {
								StartCoroutine(TouchControlsMoveRightSelect(2));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveDownInstanceID(0)) {
								StartCoroutine(TouchControlsMoveDownSelect(0));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveDownInstanceID(1)) {
								StartCoroutine(TouchControlsMoveDownSelect(1));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveDownInstanceID(2)) {
								StartCoroutine(TouchControlsMoveDownSelect(2));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveLeftInstanceID(0)) {
								StartCoroutine(TouchControlsMoveLeftSelect(0));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveLeftInstanceID(1)) {
								StartCoroutine(TouchControlsMoveLeftSelect(1));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveLeftInstanceID(2)) {
								StartCoroutine(TouchControlsMoveLeftSelect(2));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationInstanceID(0)) {
								StartCoroutine(TouchControlsPlantsportationSelect(0));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationInstanceID(1)) {
								StartCoroutine(TouchControlsPlantsportationSelect(1));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationInstanceID(2)) {
								StartCoroutine(TouchControlsPlantsportationSelect(2));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0)) {
								StartCoroutine(TouchControlsPlantsportationCancelSelect(0));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)) {
								StartCoroutine(TouchControlsPlantsportationCancelSelect(1));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)) {
								StartCoroutine(TouchControlsPlantsportationCancelSelect(2));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0)) {
								StartCoroutine(TouchControlsPlantsportationUndoSelect(0));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)) {
								StartCoroutine(TouchControlsPlantsportationUndoSelect(1));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2)) {
								StartCoroutine(TouchControlsPlantsportationUndoSelect(2));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsDefaultInstanceID()) {
								// As in the graphics popup, Default passes true and Apply passes
								// false to a single TouchControlsSelect coroutine.
								StartCoroutine(TouchControlsSelect(true));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsApplyInstanceID()) {
								StartCoroutine(TouchControlsSelect(false));
							}
						}
						else if (isLanguagePopupCreated) {
							// Each of the twelve language buttons maps to one Language value
							// passed to TouchLanguageSelect.
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageEnglishInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.ENGLISH));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageGermanInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.GERMAN));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageDutchInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.DUTCH));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageFrenchInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.FRENCH));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageItalianInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.ITALIAN));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageSpanishInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.SPANISH));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.BRAZILIAN_PORTUGUESE));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageRussianInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.RUSSIAN));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageJapaneseInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.JAPANESE));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageKoreanInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.KOREAN));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.SIMPLIFIED_CHINESE));
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageTraditionalChineseInstanceID()) {
								StartCoroutine(TouchLanguageSelect(Language.TRADITIONAL_CHINESE));
							}
						}
					}
				}

				// Gallery
				else if (isInGallery) {
					// The gallery's Back button is click-only. Neither hover nor Confirm has a
					// case for it.
					if (touchHit.collider.GetInstanceID() == menuInterface.GetBackGalleryInstanceID()) {
						StartCoroutine(GalleryToTitle());
					}
				}
			}
			else if (MouseHelper.Instance.IsMouseMove()) {
				// Help and gallery have no hover cases in this pass.
				if (isInTitle) {
					if (titlePopupInterface.IsPopupCreated()) {
						// Only the online speedrace popup has hover cases among the title popups.
						// The local speedrace and lobby buttons react to clicks only, and so does
						// the online popup's back button.
						if (isOnlineSpeedracePopupCreated) {
							if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID() && currentHoverInstanceID != titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID()) {
								StartCoroutine(titlePopupInterface.MoveHoverInOnlineSpeedrace(titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID()));
								currentHoverInstanceID = titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID() && currentHoverInstanceID != titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID()) {
								StartCoroutine(titlePopupInterface.MoveHoverInOnlineSpeedrace(titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID()));
								currentHoverInstanceID = titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == titlePopupInterface.GetOnlineSpeedraceAcceptInviteInstanceID() && currentHoverInstanceID != titlePopupInterface.GetOnlineSpeedraceAcceptInviteInstanceID()) {
								StartCoroutine(titlePopupInterface.MoveHoverInOnlineSpeedrace(titlePopupInterface.GetOnlineSpeedraceAcceptInviteInstanceID()));
								currentHoverInstanceID = titlePopupInterface.GetOnlineSpeedraceAcceptInviteInstanceID();
							}
						}
					}
					else if (otherPopupInterface.IsPopupCreated()) {
						// The other popup's Yes and No buttons share MoveHoverInExit. Right and
						// Left further down toggle the hover between them.
						if (touchHit.collider.GetInstanceID() == otherPopupInterface.GetYesInstanceID() && currentHoverInstanceID != otherPopupInterface.GetYesInstanceID()) {
							StartCoroutine(otherPopupInterface.MoveHoverInExit(otherPopupInterface.GetYesInstanceID()));
							currentHoverInstanceID = otherPopupInterface.GetYesInstanceID();
						}
						else if (touchHit.collider.GetInstanceID() == otherPopupInterface.GetNoInstanceID() && currentHoverInstanceID != otherPopupInterface.GetNoInstanceID()) {
							StartCoroutine(otherPopupInterface.MoveHoverInExit(otherPopupInterface.GetNoInstanceID()));
							currentHoverInstanceID = otherPopupInterface.GetNoInstanceID();
						}
					}
				}

				// Options
				else if (isInOptions) {
					// Hover in option popups follows the same popup order as the click branch.
					if (optionsPopupInterface.IsPopupCreated()) {
						if (isMusicPopupCreated) {
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetMusicOnInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetMusicOnInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInMusic(optionsPopupInterface.GetMusicOnInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetMusicOnInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetMusicOffInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetMusicOffInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInMusic(optionsPopupInterface.GetMusicOffInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetMusicOffInstanceID();
							}
						}
						else if (isSoundPopupCreated) {
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetSoundOnInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetSoundOnInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInSound(optionsPopupInterface.GetSoundOnInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetSoundOnInstanceID();
							}
							else if(touchHit.collider.GetInstanceID() == optionsPopupInterface.GetSoundOffInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetSoundOffInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInSound(optionsPopupInterface.GetSoundOffInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetSoundOffInstanceID();
							}
						}
						else if (isDifficultyPopupCreated) {
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDifficultyEasyInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetDifficultyEasyInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInDifficulty(optionsPopupInterface.GetDifficultyEasyInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetDifficultyEasyInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDifficultyNormalInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetDifficultyNormalInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInDifficulty(optionsPopupInterface.GetDifficultyNormalInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetDifficultyNormalInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDifficultyHardInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetDifficultyHardInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInDifficulty(optionsPopupInterface.GetDifficultyHardInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetDifficultyHardInstanceID();
							}
						}
						else if (isGraphicsPopupCreated) {
							// Display resolution can be hovered even though it has no click case.
							// Once it is hovered, the Right and Left buttons change the
							// resolution.
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDisplayResolutionInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetDisplayResolutionInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetDisplayResolutionInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetDisplayResolutionInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDisplayFullScreenInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetDisplayFullScreenInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetDisplayFullScreenInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetDisplayFullScreenInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetDisplayWindowedInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetDisplayWindowedInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetDisplayWindowedInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetDisplayWindowedInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetBloomOnInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetBloomOnInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetBloomOnInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetBloomOnInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetBloomOffInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetBloomOffInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetBloomOffInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetBloomOffInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetCreaseShadingOnInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetCreaseShadingOnInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetCreaseShadingOnInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetCreaseShadingOnInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetCreaseShadingOffInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetCreaseShadingOffInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetCreaseShadingOffInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetCreaseShadingOffInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetShadowResolutionHighInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetShadowResolutionHighInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionHighInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionHighInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetShadowResolutionMediumInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetShadowResolutionMediumInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionMediumInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionMediumInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetShadowResolutionLowInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetShadowResolutionLowInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionLowInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionLowInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetAmbientOcclusionOnInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetAmbientOcclusionOnInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetAmbientOcclusionOnInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetAmbientOcclusionOnInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetAmbientOcclusionOffInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetAmbientOcclusionOffInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetAmbientOcclusionOffInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetAmbientOcclusionOffInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetGraphicsDefaultInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetGraphicsDefaultInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetGraphicsDefaultInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetGraphicsDefaultInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetGraphicsApplyInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetGraphicsApplyInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetGraphicsApplyInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetGraphicsApplyInstanceID();
							}
						}

						else if (isControlsPopupCreated) {

							// Move up
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveUpInstanceID(0) && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveUpInstanceID(0)) {
								// The controls hover cases form three separate if chains rather
								// than one else-if chain: the four movement rows, the three
								// plantsportation rows, and Default with Apply. Each chain
								// compares against the same hit collider and the same guard.
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveUpInstanceID(0)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(0);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveUpInstanceID(1) && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveUpInstanceID(1)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveUpInstanceID(1)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(1);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveUpInstanceID(2) && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveUpInstanceID(2)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveUpInstanceID(2)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(2);
							}

							// Move right
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveRightInstanceID(0) && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveRightInstanceID(0)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(0)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(0);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveRightInstanceID(1)  && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveRightInstanceID(1)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(1)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(1);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveRightInstanceID(2)  && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveRightInstanceID(2)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(2)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(2);
							}

							// Move down
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveDownInstanceID(0) && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveDownInstanceID(0)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(0)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(0);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveDownInstanceID(1)  && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveDownInstanceID(1)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(1)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(1);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveDownInstanceID(2)  && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveDownInstanceID(2)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(2)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(2);
							}

							// Move left
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveLeftInstanceID(0)  && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveLeftInstanceID(0)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(0)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(0);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveLeftInstanceID(1)  && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveLeftInstanceID(1)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(1)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(1);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsMoveLeftInstanceID(2)  && currentHoverInstanceID != optionsPopupInterface.GetControlsMoveLeftInstanceID(2)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(2)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(2);
							}

							// Plantsportation
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationInstanceID(0) && currentHoverInstanceID != optionsPopupInterface.GetControlsPlantsportationInstanceID(0)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(0)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(0);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationInstanceID(1)  && currentHoverInstanceID != optionsPopupInterface.GetControlsPlantsportationInstanceID(1)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(1)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(1);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationInstanceID(2)  && currentHoverInstanceID != optionsPopupInterface.GetControlsPlantsportationInstanceID(2)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(2)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(2);
							}

							// Plantsportation Cancel
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0) && currentHoverInstanceID != optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)  && currentHoverInstanceID != optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)  && currentHoverInstanceID != optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2);
							}

							// Plantsportation Undo
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0) && currentHoverInstanceID != optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)  && currentHoverInstanceID != optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1);
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2)  && currentHoverInstanceID != optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2)) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2)));
								currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2);
							}

							// Default/Apply
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsDefaultInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetControlsDefaultInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsDefaultInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetControlsDefaultInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetControlsApplyInstanceID()  && currentHoverInstanceID != optionsPopupInterface.GetControlsApplyInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsApplyInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetControlsApplyInstanceID();
							}
						}
						else if (isLanguagePopupCreated) {
							// Language hover uses MoveHoverInLanguage for all twelve buttons. The
							// direction branches below treat them as a grid of three rows of four.
							if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageEnglishInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageEnglishInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageEnglishInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageEnglishInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageGermanInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageGermanInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageGermanInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageGermanInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageDutchInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageDutchInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageDutchInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageDutchInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageFrenchInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageFrenchInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageFrenchInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageFrenchInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageItalianInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageItalianInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageItalianInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageItalianInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageSpanishInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageSpanishInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageSpanishInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageSpanishInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageRussianInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageRussianInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageRussianInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageRussianInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageJapaneseInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageJapaneseInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageJapaneseInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageJapaneseInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageKoreanInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageKoreanInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageKoreanInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageKoreanInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID();
							}
							else if (touchHit.collider.GetInstanceID() == optionsPopupInterface.GetLanguageTraditionalChineseInstanceID() && currentHoverInstanceID != optionsPopupInterface.GetLanguageTraditionalChineseInstanceID()) {
								StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageTraditionalChineseInstanceID()));
								currentHoverInstanceID = optionsPopupInterface.GetLanguageTraditionalChineseInstanceID();
							}
						}
					}
				}
			}
		}

		// Confirm button press
		if (ControlsManager.Instance.GetConfirmButtonDown(0)) {
			// The Confirm, Up, Right, Down and Left buttons come from ControlsManager for index 0.
			// They act on currentHoverInstanceID instead of a raycast, so they work wherever the
			// pointer is. Confirm is handled first, and the other four are else-if branches after
			// it, so one button press is handled per frame.
			if (isInTitle) {
				if (titlePopupInterface.IsPopupCreated()) {
					// Within the title popup, the checks follow the same order as the click
					// branch: local speedrace, online speedrace, lobby.
					if (isLocalSpeedracePopupCreated) {
						// In the local speedrace popup, Confirm always means start, whatever is
						// hovered. That popup has no hover cases in this method.
						StartCoroutine(TouchLocalSpeedraceSelect(true));
					}
					else if (isOnlineSpeedracePopupCreated) {
						// Online speedrace choices go by the hovered ID. A hover left on something
						// else, such as a title button, matches nothing and Confirm does nothing.
						if (currentHoverInstanceID == titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID()) {
							StartCoroutine(TouchOnlineSpeedraceSelectQuickGame());
						}
						else if (currentHoverInstanceID == titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID()) {
							StartCoroutine(TouchOnlineSpeedraceSelectInviteFriend());
						}
						else if (currentHoverInstanceID == titlePopupInterface.GetOnlineSpeedraceAcceptInviteInstanceID()) {
							StartCoroutine(TouchOnlineSpeedraceSelectAcceptInvite());
						}
					}
					else if (isInLobby && titlePopupInterface.IsLobbyRetryShown()) {
						// Confirm retries only while IsLobbyRetryShown is true, a condition the
						// mouse click on the retry button does not check. The lobby's back button
						// has no Confirm case.
						StartCoroutine(RetryOnlineVersus());
					}
				}
				else if (otherPopupInterface.IsPopupCreated()) {
					// If the hover is on neither Yes nor No, for example still on a title button
					// from before the popup opened, Confirm does nothing.
					if (currentHoverInstanceID == otherPopupInterface.GetYesInstanceID()) {
						StartCoroutine(TouchYes());
					}
					else if (currentHoverInstanceID == otherPopupInterface.GetNoInstanceID()) {
						StartCoroutine(TouchNo());
					}
				}
				else if (currentHoverInstanceID == menuInterface.GetSinglePlayerInstanceID()) {
					// With no popup open, Confirm on a hovered title button starts the same
					// coroutines as clicking it, including the single-player pair.
					StartCoroutine(TitleToSelection());
					StartCoroutine(HeroTitleToSelection());
				}
				else if (currentHoverInstanceID == menuInterface.GetLocalSpeedraceInstanceID()) {
					StartCoroutine(TouchLocalSpeedrace());
				}
				else if (currentHoverInstanceID == menuInterface.GetOnlineSpeedraceInstanceID()) {
					StartCoroutine(TouchOnlineSpeedrace());
				}
				else if (currentHoverInstanceID == menuInterface.GetHelpInstanceID()) {
					StartCoroutine(TitleToHelp());
				}
				else if (currentHoverInstanceID == menuInterface.GetOptionsInstanceID()) {
					StartCoroutine(TitleToOptions());
				}
				else if (currentHoverInstanceID == menuInterface.GetGalleryInstanceID()) {
					StartCoroutine(TitleToGallery());
				}
				else if (currentHoverInstanceID == menuInterface.GetCreditsInstanceID()) {
					StartCoroutine(TitleToCredits());
				}
			}
			else if (isInSelection) {
				// Stage Confirm needs no hover: it uses the aligned index with the same
				// stageCompleted limit as the mouse release. For example, with stageCompleted at
				// 2, Confirm at index 3 does nothing.
				if (menuInterface.IsSwipeAligned() && menuInterface.GetCurrentSelectionAlignIndex() <= PlayerState.Instance.stageCompleted) {
					SelectionToStage();
					StartCoroutine(HeroSelectionToStage());
				}
			}
			else if (isInOptions) {
				// Option popups are checked before the main options rows, so with a popup open
				// Confirm never reaches the rows behind it.
				if (optionsPopupInterface.IsPopupCreated()) {
					if (isMusicPopupCreated) {
						if (currentHoverInstanceID == optionsPopupInterface.GetMusicOnInstanceID()) {
							StartCoroutine(TouchMusicSelect(true));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetMusicOffInstanceID()) {
							StartCoroutine(TouchMusicSelect(false));
						}
					}
					else if (isSoundPopupCreated) {
						if (currentHoverInstanceID == optionsPopupInterface.GetSoundOnInstanceID()) {
							StartCoroutine(TouchSoundSelect(true));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetSoundOffInstanceID()) {
							StartCoroutine(TouchSoundSelect(false));
						}
					}
					else if (isDifficultyPopupCreated) {
						if (currentHoverInstanceID == optionsPopupInterface.GetDifficultyEasyInstanceID()) {
							StartCoroutine(TouchDifficultySelect(Difficulty.EASY));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetDifficultyNormalInstanceID()) {
							StartCoroutine(TouchDifficultySelect(Difficulty.NORMAL));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetDifficultyHardInstanceID()) {
							StartCoroutine(TouchDifficultySelect(Difficulty.HARD));
						}
					}
					else if (isGraphicsPopupCreated) {
						// Display resolution has no Confirm case, matching the click branch. Right
						// and Left act on it directly instead.
						if (currentHoverInstanceID == optionsPopupInterface.GetDisplayFullScreenInstanceID()) {
							StartCoroutine(TouchGraphicsDisplayWindowSelect(true));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetDisplayWindowedInstanceID()) {
							StartCoroutine(TouchGraphicsDisplayWindowSelect(false));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetBloomOnInstanceID()) {
							StartCoroutine(TouchGraphicsBloomSelect(true));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetBloomOffInstanceID()) {
							StartCoroutine(TouchGraphicsBloomSelect(false));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetCreaseShadingOnInstanceID()) {
							StartCoroutine(TouchGraphicsCreaseShadingSelect(true));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetCreaseShadingOffInstanceID()) {
							StartCoroutine(TouchGraphicsCreaseShadingSelect(false));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionHighInstanceID()) {
							StartCoroutine(TouchGraphicsShadowResolutionSelect(ShadowResolution.HIGH));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionMediumInstanceID()) {
							StartCoroutine(TouchGraphicsShadowResolutionSelect(ShadowResolution.MEDIUM));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionLowInstanceID()) {
							StartCoroutine(TouchGraphicsShadowResolutionSelect(ShadowResolution.LOW));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetAmbientOcclusionOnInstanceID()) {
							StartCoroutine(TouchGraphicsAmbientOcclusionSelect(true));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetAmbientOcclusionOffInstanceID()) {
							StartCoroutine(TouchGraphicsAmbientOcclusionSelect(false));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetGraphicsDefaultInstanceID()) {
							StartCoroutine(TouchGraphicsSelect(true));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetGraphicsApplyInstanceID()) {
							StartCoroutine(TouchGraphicsSelect(false));
						}
					}
					else if (isControlsPopupCreated) {
						if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveUpInstanceID(0)) {
							StartCoroutine(TouchControlsMoveUpSelect(0));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveUpInstanceID(1)) {
							StartCoroutine(TouchControlsMoveUpSelect(1));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveUpInstanceID(2)) {
							StartCoroutine(TouchControlsMoveUpSelect(2));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(0)) {
							StartCoroutine(TouchControlsMoveRightSelect(0));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(1)) {
							StartCoroutine(TouchControlsMoveRightSelect(1));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(2)) {
							StartCoroutine(TouchControlsMoveRightSelect(2));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(0)) {
							StartCoroutine(TouchControlsMoveDownSelect(0));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(1)) {
							StartCoroutine(TouchControlsMoveDownSelect(1));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(2)) {
							StartCoroutine(TouchControlsMoveDownSelect(2));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(0)) {
							StartCoroutine(TouchControlsMoveLeftSelect(0));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(1)) {
							StartCoroutine(TouchControlsMoveLeftSelect(1));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(2)) {
							StartCoroutine(TouchControlsMoveLeftSelect(2));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(0)) {
							StartCoroutine(TouchControlsPlantsportationSelect(0));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(1)) {
							StartCoroutine(TouchControlsPlantsportationSelect(1));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(2)) {
							StartCoroutine(TouchControlsPlantsportationSelect(2));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0)) {
							StartCoroutine(TouchControlsPlantsportationCancelSelect(0));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)) {
							StartCoroutine(TouchControlsPlantsportationCancelSelect(1));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)) {
							StartCoroutine(TouchControlsPlantsportationCancelSelect(2));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0)) {
							StartCoroutine(TouchControlsPlantsportationUndoSelect(0));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)) {
							StartCoroutine(TouchControlsPlantsportationUndoSelect(1));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2)) {
							StartCoroutine(TouchControlsPlantsportationUndoSelect(2));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsDefaultInstanceID()) {
							StartCoroutine(TouchControlsSelect(true));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsApplyInstanceID()) {
							StartCoroutine(TouchControlsSelect(false));
						}
					}
					else if (isLanguagePopupCreated) {
						if (currentHoverInstanceID == optionsPopupInterface.GetLanguageEnglishInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.ENGLISH));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageGermanInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.GERMAN));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageDutchInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.DUTCH));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageFrenchInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.FRENCH));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageItalianInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.ITALIAN));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageSpanishInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.SPANISH));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.BRAZILIAN_PORTUGUESE));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageRussianInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.RUSSIAN));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageJapaneseInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.JAPANESE));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageKoreanInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.KOREAN));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.SIMPLIFIED_CHINESE));
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageTraditionalChineseInstanceID()) {
							StartCoroutine(TouchLanguageSelect(Language.TRADITIONAL_CHINESE));
						}
					}
				}
				else if (currentHoverInstanceID == menuInterface.GetMusicInstanceID()) {
					// With no options popup open, Confirm on a hovered row starts the same Touch
					// coroutine as a click. Back has no case, as in the hover branch.
					StartCoroutine(TouchMusic());
				}
				else if (currentHoverInstanceID == menuInterface.GetSoundInstanceID()) {
					StartCoroutine(TouchSound());
				}
				else if (currentHoverInstanceID == menuInterface.GetDifficultyInstanceID()) {
					StartCoroutine(TouchDifficulty());
				}
				else if (currentHoverInstanceID == menuInterface.GetGraphicsInstanceID()) {
					StartCoroutine(TouchGraphics());
				}
				else if (currentHoverInstanceID == menuInterface.GetControlsInstanceID()) {
					StartCoroutine(TouchControls());
				}
				else if (currentHoverInstanceID == menuInterface.GetLanguageInstanceID()) {
					StartCoroutine(TouchLanguage());
				}
			}
			else if (isInGallery) {
				// Gallery Confirm acts only while the swipe is aligned, like the mouse release.
				if (menuInterface.IsSwipeAligned()) {
					// Only the aligned indices 0 and 10 open the story on Confirm; any other
					// aligned index is ignored. A mouse release on the aligned image has no such
					// index limit.
					if (menuInterface.GetCurrentGalleryAlignIndex() == 0 || menuInterface.GetCurrentGalleryAlignIndex() == 10) {
						GalleryToStory();
					}
				}
			}
			else if (isInCredits) {
				// Credits links are confirmed by the hovered ID. Back has no case, so Confirm
				// while Back is hovered does nothing.
				if (currentHoverInstanceID == menuInterface.GetRateUsInstanceID()) {
					StartCoroutine(TouchRateUs());
				}
				else if (currentHoverInstanceID == menuInterface.GetWatchUsInstanceID()) {
					StartCoroutine(TouchWatchUs());
				}
				else if (currentHoverInstanceID == menuInterface.GetFollowUsInstanceID()) {
					StartCoroutine(TouchFollowUs());
				}
				else if (currentHoverInstanceID == menuInterface.GetLikeUsInstanceID()) {
					StartCoroutine(TouchLikeUs());
				}
				else if (currentHoverInstanceID == menuInterface.GetMailUsInstanceID()) {
					StartCoroutine(TouchMailUs());
				}
				else if (currentHoverInstanceID == menuInterface.GetIxnoRexMusicInstanceID()) {
					StartCoroutine(TouchIxnoRexMusic());
				}
				else if (currentHoverInstanceID == menuInterface.GetTalsazoLogoSmallInstanceID()) {
					StartCoroutine(TouchTalsazoLogoSmall());
				}
			}
		}

		// Up button press
		else if (ControlsManager.Instance.GetUpButtonDown(0)) {
			// Up moves the hover to the item above, following a fixed map of neighbours. An item
			// with no case, such as the top of a column, leaves the hover where it is, and nothing
			// wraps around.
			if (isInTitle) {
				if (titlePopupInterface.IsPopupCreated()) {
					// In the online speedrace popup, Up moves from accept invite to invite friend,
					// then to quick game, and stops there.
					if (isOnlineSpeedracePopupCreated) {
						if (currentHoverInstanceID == titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID()) {
							StartCoroutine(titlePopupInterface.MoveHoverInOnlineSpeedrace(titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID()));
							currentHoverInstanceID = titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID();
						}
						else if (currentHoverInstanceID == titlePopupInterface.GetOnlineSpeedraceAcceptInviteInstanceID()) {
							StartCoroutine(titlePopupInterface.MoveHoverInOnlineSpeedrace(titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID()));
							currentHoverInstanceID = titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID();
						}
					}
				}
				else if (!titlePopupInterface.IsPopupCreated() && !otherPopupInterface.IsPopupCreated()) {
					// The title menu is navigated as two columns. One holds single player, local
					// speedrace and online speedrace; the other holds help, options, gallery and
					// credits. Up moves within a column, and each move also refreshes the mode
					// info, as pointer hover does.
					if (currentHoverInstanceID == menuInterface.GetLocalSpeedraceInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetSinglePlayerInstanceID()));
						currentHoverInstanceID = menuInterface.GetSinglePlayerInstanceID();
						titlePopupInterface.ChangeGameModeInfo(GameModeInfo.SINGLE_PLAYER);
					}
					else if (currentHoverInstanceID == menuInterface.GetOnlineSpeedraceInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetLocalSpeedraceInstanceID()));
						currentHoverInstanceID = menuInterface.GetLocalSpeedraceInstanceID();
						titlePopupInterface.ChangeGameModeInfo(GameModeInfo.LOCAL_SPEEDRACE);
					}
					else if (currentHoverInstanceID == menuInterface.GetOptionsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetHelpInstanceID()));
						currentHoverInstanceID = menuInterface.GetHelpInstanceID();
						titlePopupInterface.ChangeGameModeInfo(0);
					}
					else if (currentHoverInstanceID == menuInterface.GetGalleryInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetOptionsInstanceID()));
						currentHoverInstanceID = menuInterface.GetOptionsInstanceID();
						titlePopupInterface.ChangeGameModeInfo(0);
					}
					else if (currentHoverInstanceID == menuInterface.GetCreditsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetGalleryInstanceID()));
						currentHoverInstanceID = menuInterface.GetGalleryInstanceID();
						titlePopupInterface.ChangeGameModeInfo(0);
					}
				}
			}
			else if (isInOptions) {
				if (optionsPopupInterface.IsPopupCreated()) {
					if (isGraphicsPopupCreated) {
						// The graphics popup is walked as rows: resolution; full screen and
						// windowed; bloom on and off; crease shading on and off; shadow high,
						// medium and low; ambient occlusion on and off; default and apply. Up from
						// either display mode goes to the single resolution row. The other buttons
						// go to the button in the same column one row up.
						if (currentHoverInstanceID == optionsPopupInterface.GetDisplayFullScreenInstanceID() || currentHoverInstanceID == optionsPopupInterface.GetDisplayWindowedInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetDisplayResolutionInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetDisplayResolutionInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetBloomOnInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetDisplayFullScreenInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetDisplayFullScreenInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetBloomOffInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetDisplayWindowedInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetDisplayWindowedInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetCreaseShadingOnInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetBloomOnInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetBloomOnInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetCreaseShadingOffInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetBloomOffInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetBloomOffInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionHighInstanceID()) {
							// Shadow high and medium map up to crease shading on and off. Shadow
							// low, in the third column, has no Up case, so Up from it does
							// nothing.
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetCreaseShadingOnInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetCreaseShadingOnInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionMediumInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetCreaseShadingOffInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetCreaseShadingOffInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetAmbientOcclusionOnInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionHighInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionHighInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetAmbientOcclusionOffInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionMediumInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionMediumInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetGraphicsDefaultInstanceID()) {
							// Default and apply go up to ambient occlusion on and off, in the same
							// columns.
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetAmbientOcclusionOnInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetAmbientOcclusionOnInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetGraphicsApplyInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetAmbientOcclusionOffInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetAmbientOcclusionOffInstanceID();
						}
					}
					else if (isControlsPopupCreated) {
						// Controls rows run move up, move right, move down, move left,
						// plantsportation, cancel, undo, then the default and apply buttons. Up
						// keeps the column index; for example, move down column 2 goes to move
						// right column 2. The move up row is the top and has no Up case.
						if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveUpInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveUpInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveUpInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsDefaultInstanceID()) {
							// From the bottom buttons, default goes up to undo column 0 and apply
							// goes up to undo column 1. So Up never lands on undo column 2 from
							// below.
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsApplyInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1);
						}
					}
					else if (isLanguagePopupCreated) {
						// Language buttons form three rows of four: English, German, Dutch,
						// French; Italian, Spanish, Brazilian Portuguese, Russian; Japanese,
						// Korean, Simplified Chinese, Traditional Chinese. Up moves one row back
						// in the same column; for example, Korean goes to Spanish. The first row
						// has no Up case.
						if (currentHoverInstanceID == optionsPopupInterface.GetLanguageItalianInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageEnglishInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageEnglishInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageSpanishInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageGermanInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageGermanInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageDutchInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageDutchInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageRussianInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageFrenchInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageFrenchInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageJapaneseInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageItalianInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageItalianInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageKoreanInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageSpanishInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageSpanishInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageTraditionalChineseInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageRussianInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageRussianInstanceID();
						}
					}
				}
				else if (currentHoverInstanceID == menuInterface.GetSoundInstanceID()) {
					// With no popup open, Up walks the options rows from language back toward
					// music and stops at music. Back has no case.
					StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetMusicInstanceID()));
					currentHoverInstanceID = menuInterface.GetMusicInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetDifficultyInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetSoundInstanceID()));
					currentHoverInstanceID = menuInterface.GetSoundInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetGraphicsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetDifficultyInstanceID()));
					currentHoverInstanceID = menuInterface.GetDifficultyInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetControlsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetGraphicsInstanceID()));
					currentHoverInstanceID = menuInterface.GetGraphicsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetLanguageInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetControlsInstanceID()));
					currentHoverInstanceID = menuInterface.GetControlsInstanceID();
				}
			}
			else if (isInCredits) {
				// Credits Up maps follow us to rate us, like us to watch us, and mail us to follow
				// us. The last two items move up to like us and mail us respectively, which makes
				// two columns of links.
				if (currentHoverInstanceID == menuInterface.GetFollowUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetRateUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetRateUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetLikeUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetWatchUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetWatchUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetMailUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetFollowUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetFollowUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetIxnoRexMusicInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetLikeUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetLikeUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetTalsazoLogoSmallInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetMailUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetMailUsInstanceID();
				}
			}
		}

		// Right button press
		else if (ControlsManager.Instance.GetRightButtonDown(0)) {
			// In the title, the other popup is checked first. Unlike Up and Down, this branch does
			// not check whether the title popup is open.
			if (isInTitle) {
				// In the other popup, Right moves only from Yes to No. From No it does nothing.
				if (otherPopupInterface.IsPopupCreated()) {
					if (currentHoverInstanceID == otherPopupInterface.GetYesInstanceID()) {
						StartCoroutine(otherPopupInterface.MoveHoverInExit(otherPopupInterface.GetNoInstanceID()));
						currentHoverInstanceID = otherPopupInterface.GetNoInstanceID();
					}
				}
				else if (currentHoverInstanceID == menuInterface.GetSinglePlayerInstanceID() || currentHoverInstanceID == menuInterface.GetLocalSpeedraceInstanceID() || currentHoverInstanceID == menuInterface.GetOnlineSpeedraceInstanceID()) {
					// Any of the three game-mode buttons jumps right to help, the top of the other
					// column, whichever mode row it came from. Left mirrors this by always
					// returning to single player.
					StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetHelpInstanceID()));
					currentHoverInstanceID = menuInterface.GetHelpInstanceID();
					titlePopupInterface.ChangeGameModeInfo(0);
				}
			}
			else if (isInSelection && menuInterface.IsSwipeAligned()) {
				// On the selection screen, Right asks for alignment with a zero swipe vector and a
				// step of +1; Left below passes -1. Both are skipped while the previous alignment
				// is still running, which keeps presses from piling up.
				StartCoroutine(menuInterface.AlignSelection(Vector2.zero, 1));
			}
			else if (isInHelp && menuInterface.IsSwipeAligned()) {
				// The help screen uses the same step-based alignment as selection and gallery,
				// with +1 here and -1 for Left.
				StartCoroutine(menuInterface.AlignHelp(Vector2.zero, 1));
			}
			else if (isInOptions && optionsPopupInterface.IsPopupCreated()) {
				// Right on an option popup only moves the hover, except on the display resolution
				// row. Music and sound go from on to off, with no wrap back.
				if (isMusicPopupCreated) {
					if (currentHoverInstanceID == optionsPopupInterface.GetMusicOnInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInMusic(optionsPopupInterface.GetMusicOffInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetMusicOffInstanceID();
					}
				}
				else if (isSoundPopupCreated) {
					if (currentHoverInstanceID == optionsPopupInterface.GetSoundOnInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInSound(optionsPopupInterface.GetSoundOffInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetSoundOffInstanceID();
					}
				}
				else if (isDifficultyPopupCreated) {
					// Difficulty steps easy, normal, hard and stops at hard.
					if (currentHoverInstanceID == optionsPopupInterface.GetDifficultyEasyInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInDifficulty(optionsPopupInterface.GetDifficultyNormalInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetDifficultyNormalInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetDifficultyNormalInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInDifficulty(optionsPopupInterface.GetDifficultyHardInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetDifficultyHardInstanceID();
					}
				}
				else if (isGraphicsPopupCreated) {
					// On the resolution row, Right does not move the hover. It starts
					// TouchGraphicsDisplayResolutionSelect with true, and Left starts it with
					// false.
					if (currentHoverInstanceID == optionsPopupInterface.GetDisplayResolutionInstanceID()) {
						// The hover ID is assigned its current value again, so the hover stays on
						// the resolution row.
						StartCoroutine(TouchGraphicsDisplayResolutionSelect(true));
						currentHoverInstanceID = optionsPopupInterface.GetDisplayResolutionInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetDisplayFullScreenInstanceID()) {
						// The other graphics Right cases move from the left column to the next
						// button in the row: full screen to windowed, on to off, shadow high to
						// medium to low, default to apply.
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetDisplayWindowedInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetDisplayWindowedInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetBloomOnInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetBloomOffInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetBloomOffInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetCreaseShadingOnInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetCreaseShadingOffInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetCreaseShadingOffInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionHighInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionMediumInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionMediumInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionMediumInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionLowInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionLowInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetAmbientOcclusionOnInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetAmbientOcclusionOffInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetAmbientOcclusionOffInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetGraphicsDefaultInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetGraphicsApplyInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetGraphicsApplyInstanceID();
					}
				}
				else if (isControlsPopupCreated) {
					// Right moves from column 0 to 1 and from 1 to 2 in every binding row. Column
					// 2 has no Right case. Among the bottom buttons, default moves to apply.
					if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveUpInstanceID(0)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveUpInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveUpInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveUpInstanceID(2)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(2);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(0)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(2)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(2);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(0)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(2)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(2);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(0)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(2)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(2);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(0)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(2)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(2);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsDefaultInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsApplyInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetControlsApplyInstanceID();
					}
				}
				else if (isLanguagePopupCreated) {
					// Right moves along a language row and stops at its end. For example, French,
					// Russian and Traditional Chinese have no Right case, so the hover does not
					// jump to the next row.
					if (currentHoverInstanceID == optionsPopupInterface.GetLanguageEnglishInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageGermanInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageGermanInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageGermanInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageDutchInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageDutchInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageDutchInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageFrenchInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageFrenchInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageItalianInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageSpanishInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageSpanishInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageSpanishInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageRussianInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageRussianInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageJapaneseInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageKoreanInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageKoreanInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageKoreanInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageTraditionalChineseInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageTraditionalChineseInstanceID();
					}
				}
			}
			else if (isInGallery && menuInterface.IsSwipeAligned()) {
				// The gallery steps right by one aligned image, under the same aligned-swipe guard
				// as selection and help.
				StartCoroutine(menuInterface.AlignGallery(Vector2.zero, 1));
			}
			else if (isInCredits) {
				// Credits Right moves from watch us to follow us and from like us to mail us. The
				// third case pairs the last two items.
				if (currentHoverInstanceID == menuInterface.GetWatchUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetFollowUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetFollowUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetLikeUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetMailUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetMailUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetIxnoRexMusicInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetTalsazoLogoSmallInstanceID()));
					currentHoverInstanceID = menuInterface.GetTalsazoLogoSmallInstanceID();
				}
			}
		}

		// Down button press
		else if (ControlsManager.Instance.GetDownButtonDown(0)) {
			// Down mirrors Up. An item at the bottom of its column has no case, so the hover stays
			// on it.
			if (isInTitle) {
				if (titlePopupInterface.IsPopupCreated()) {
					if (isOnlineSpeedracePopupCreated) {
						if (currentHoverInstanceID == titlePopupInterface.GetOnlineSpeedraceQuickGameInstanceID()) {
							StartCoroutine(titlePopupInterface.MoveHoverInOnlineSpeedrace(titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID()));
							currentHoverInstanceID = titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID();
						}
						else if (currentHoverInstanceID == titlePopupInterface.GetOnlineSpeedraceInviteFriendInstanceID()) {
							// Down from invite friend reaches accept invite only while
							// menuInterface.IsInvitationShown() is true. Otherwise the hover stays
							// on invite friend.
							if (menuInterface.IsInvitationShown()) {
								StartCoroutine(titlePopupInterface.MoveHoverInOnlineSpeedrace(titlePopupInterface.GetOnlineSpeedraceAcceptInviteInstanceID()));
								currentHoverInstanceID = titlePopupInterface.GetOnlineSpeedraceAcceptInviteInstanceID();
							}
						}
					}
				}
				else if (!titlePopupInterface.IsPopupCreated() && !otherPopupInterface.IsPopupCreated()) {
					// Down walks each title column downward: single player, local speedrace,
					// online speedrace in one, and help to credits in the other. Mode buttons
					// refresh the info panel with their GameModeInfo value, and the others pass 0.
					if (currentHoverInstanceID == menuInterface.GetSinglePlayerInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetLocalSpeedraceInstanceID()));
						currentHoverInstanceID = menuInterface.GetLocalSpeedraceInstanceID();
						titlePopupInterface.ChangeGameModeInfo(GameModeInfo.LOCAL_SPEEDRACE);
					}
					else if (currentHoverInstanceID == menuInterface.GetLocalSpeedraceInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetOnlineSpeedraceInstanceID()));
						currentHoverInstanceID = menuInterface.GetOnlineSpeedraceInstanceID();
						titlePopupInterface.ChangeGameModeInfo(GameModeInfo.ONLINE_SPEEDRACE);
					}
					else if (currentHoverInstanceID == menuInterface.GetHelpInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetOptionsInstanceID()));
						currentHoverInstanceID = menuInterface.GetOptionsInstanceID();
						titlePopupInterface.ChangeGameModeInfo(0);
					}
					else if (currentHoverInstanceID == menuInterface.GetOptionsInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetGalleryInstanceID()));
						currentHoverInstanceID = menuInterface.GetGalleryInstanceID();
						titlePopupInterface.ChangeGameModeInfo(0);
					}
					else if (currentHoverInstanceID == menuInterface.GetGalleryInstanceID()) {
						StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetCreditsInstanceID()));
						currentHoverInstanceID = menuInterface.GetCreditsInstanceID();
						titlePopupInterface.ChangeGameModeInfo(0);
					}
				}
			}
			else if (isInOptions) {
				if (optionsPopupInterface.IsPopupCreated()) {
					if (isGraphicsPopupCreated) {
						// Down mirrors the graphics Up map. Resolution goes down to full screen,
						// and shadow low has no Down case, so it can only be left sideways.
						if (currentHoverInstanceID == optionsPopupInterface.GetDisplayResolutionInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetDisplayFullScreenInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetDisplayFullScreenInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetDisplayFullScreenInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetBloomOnInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetBloomOnInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetDisplayWindowedInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetBloomOffInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetBloomOffInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetBloomOnInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetCreaseShadingOnInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetCreaseShadingOnInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetBloomOffInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetCreaseShadingOffInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetCreaseShadingOffInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetCreaseShadingOnInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionHighInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionHighInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetCreaseShadingOffInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionMediumInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionMediumInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionHighInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetAmbientOcclusionOnInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetAmbientOcclusionOnInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionMediumInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetAmbientOcclusionOffInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetAmbientOcclusionOffInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetAmbientOcclusionOnInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetGraphicsDefaultInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetGraphicsDefaultInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetAmbientOcclusionOffInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetGraphicsApplyInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetGraphicsApplyInstanceID();
						}
					}
					else if (isControlsPopupCreated) {
						// Down keeps the column across the binding rows; for example, move left
						// column 1 goes to plantsportation column 1.
						if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveUpInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveUpInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveUpInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2)));
							currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2);
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0)) {
							// From the undo row, column 0 goes down to default.
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsDefaultInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetControlsDefaultInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)) {
							// Columns 1 and 2 of the undo row both go down to apply, since there
							// are only two bottom buttons for three columns.
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsApplyInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetControlsApplyInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2)) {
							StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsApplyInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetControlsApplyInstanceID();
						}
					}
					else if (isLanguagePopupCreated) {
						// Down moves one language row forward in the same column; for example,
						// Dutch goes to Brazilian Portuguese. The last row has no Down case.
						if (currentHoverInstanceID == optionsPopupInterface.GetLanguageEnglishInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageItalianInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageItalianInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageGermanInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageSpanishInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageSpanishInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageDutchInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageFrenchInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageRussianInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageRussianInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageItalianInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageJapaneseInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageJapaneseInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageSpanishInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageKoreanInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageKoreanInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID();
						}
						else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageRussianInstanceID()) {
							StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageTraditionalChineseInstanceID()));
							currentHoverInstanceID = optionsPopupInterface.GetLanguageTraditionalChineseInstanceID();
						}
					}
				}
				else if (currentHoverInstanceID == menuInterface.GetMusicInstanceID()) {
					// With no popup open, Down walks the options rows from music to language and
					// stops at language. Back has no case.
					StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetSoundInstanceID()));
					currentHoverInstanceID = menuInterface.GetSoundInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetSoundInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetDifficultyInstanceID()));
					currentHoverInstanceID = menuInterface.GetDifficultyInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetDifficultyInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetGraphicsInstanceID()));
					currentHoverInstanceID = menuInterface.GetGraphicsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetGraphicsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetControlsInstanceID()));
					currentHoverInstanceID = menuInterface.GetControlsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetControlsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInOptions(menuInterface.GetLanguageInstanceID()));
					currentHoverInstanceID = menuInterface.GetLanguageInstanceID();
				}
			}
			else if (isInCredits) {
				// Credits Down is the reverse of Up: rate us to follow us, watch us to like us,
				// follow us to mail us, then on to the last two items.
				if (currentHoverInstanceID == menuInterface.GetRateUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetFollowUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetFollowUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetWatchUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetLikeUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetLikeUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetFollowUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetMailUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetMailUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetLikeUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetIxnoRexMusicInstanceID()));
					currentHoverInstanceID = menuInterface.GetIxnoRexMusicInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetMailUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetTalsazoLogoSmallInstanceID()));
					currentHoverInstanceID = menuInterface.GetTalsazoLogoSmallInstanceID();
				}
			}
		}

		// Left button press
		else if (ControlsManager.Instance.GetLeftButtonDown(0)) {
			// Left in the title mirrors Right: in the other popup it moves from No to Yes only.
			if (isInTitle) {
				if (otherPopupInterface.IsPopupCreated()) {
					if (currentHoverInstanceID == otherPopupInterface.GetNoInstanceID()) {
						StartCoroutine(otherPopupInterface.MoveHoverInExit(otherPopupInterface.GetYesInstanceID()));
						currentHoverInstanceID = otherPopupInterface.GetYesInstanceID();
					}
				}
				else if (currentHoverInstanceID == menuInterface.GetHelpInstanceID() || currentHoverInstanceID == menuInterface.GetOptionsInstanceID() || currentHoverInstanceID == menuInterface.GetGalleryInstanceID() || currentHoverInstanceID == menuInterface.GetCreditsInstanceID()) {
					// Any of the four right-column title buttons returns to single player, and the
					// mode info is set to SINGLE_PLAYER.
					StartCoroutine(menuInterface.MoveHoverInTitle(menuInterface.GetSinglePlayerInstanceID()));
					currentHoverInstanceID = menuInterface.GetSinglePlayerInstanceID();
					titlePopupInterface.ChangeGameModeInfo(GameModeInfo.SINGLE_PLAYER);
				}
			}
			else if (isInSelection && menuInterface.IsSwipeAligned()) {
				// The selection screen steps back by one, with -1 as the step and the same
				// aligned-swipe guard as Right.
				StartCoroutine(menuInterface.AlignSelection(Vector2.zero, -1));
			}
			else if (isInHelp && menuInterface.IsSwipeAligned()) {
				StartCoroutine(menuInterface.AlignHelp(Vector2.zero, -1));
			}
			else if (isInOptions && optionsPopupInterface.IsPopupCreated()) {
				// Left on an option popup mirrors Right: each case moves to the previous button in
				// the same row, and the first button of a row has no case.
				if (isMusicPopupCreated) {
					if (currentHoverInstanceID == optionsPopupInterface.GetMusicOffInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInMusic(optionsPopupInterface.GetMusicOnInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetMusicOnInstanceID();
					}
				}
				else if (isSoundPopupCreated) {
					if (currentHoverInstanceID == optionsPopupInterface.GetSoundOffInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInSound(optionsPopupInterface.GetSoundOnInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetSoundOnInstanceID();
					}
				}
				else if (isDifficultyPopupCreated) {
					// Difficulty steps back hard, normal, easy and stops at easy.
					if (currentHoverInstanceID == optionsPopupInterface.GetDifficultyNormalInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInDifficulty(optionsPopupInterface.GetDifficultyEasyInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetDifficultyEasyInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetDifficultyHardInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInDifficulty(optionsPopupInterface.GetDifficultyNormalInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetDifficultyNormalInstanceID();
					}
				}
				else if (isGraphicsPopupCreated) {
					// Left on the resolution row starts the resolution coroutine with false and
					// keeps the hover on that row, the counterpart of Right's true.
					if (currentHoverInstanceID == optionsPopupInterface.GetDisplayResolutionInstanceID()) {
						StartCoroutine(TouchGraphicsDisplayResolutionSelect(false));
						currentHoverInstanceID = optionsPopupInterface.GetDisplayResolutionInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetDisplayWindowedInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetDisplayFullScreenInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetDisplayFullScreenInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetBloomOffInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetBloomOnInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetBloomOnInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetCreaseShadingOffInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetCreaseShadingOnInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetCreaseShadingOnInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionMediumInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionHighInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionHighInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetShadowResolutionLowInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetShadowResolutionMediumInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetShadowResolutionMediumInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetAmbientOcclusionOffInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetAmbientOcclusionOnInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetAmbientOcclusionOnInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetGraphicsApplyInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInGraphics(optionsPopupInterface.GetGraphicsDefaultInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetGraphicsDefaultInstanceID();
					}
				}
				else if (isControlsPopupCreated) {
					// Left moves from column 2 to 1 and from 1 to 0 in every binding row. Column 0
					// has no Left case, and apply moves back to default.
					if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveUpInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveUpInstanceID(0)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(0);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveUpInstanceID(2)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveUpInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveUpInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(0)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(0);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveRightInstanceID(2)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveRightInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveRightInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(0)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(0);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveDownInstanceID(2)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveDownInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveDownInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(0)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(0);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsMoveLeftInstanceID(2)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsMoveLeftInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsMoveLeftInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(0)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(0);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationInstanceID(2)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(0);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(2)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationCancelInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(0);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(2)) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1)));
						currentHoverInstanceID = optionsPopupInterface.GetControlsPlantsportationUndoInstanceID(1);
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetControlsApplyInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInControls(optionsPopupInterface.GetControlsDefaultInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetControlsDefaultInstanceID();
					}
				}
				else if (isLanguagePopupCreated) {
					// Left moves back along a language row and stops at its first entry. English,
					// Italian and Japanese have no Left case.
					if (currentHoverInstanceID == optionsPopupInterface.GetLanguageGermanInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageEnglishInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageEnglishInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageDutchInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageGermanInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageGermanInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageFrenchInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageDutchInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageDutchInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageSpanishInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageItalianInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageItalianInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageSpanishInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageSpanishInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageRussianInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageBrazilianPortugueseInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageKoreanInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageJapaneseInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageJapaneseInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageKoreanInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageKoreanInstanceID();
					}
					else if (currentHoverInstanceID == optionsPopupInterface.GetLanguageTraditionalChineseInstanceID()) {
						StartCoroutine(optionsPopupInterface.MoveHoverInLanguage(optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID()));
						currentHoverInstanceID = optionsPopupInterface.GetLanguageSimplifiedChineseInstanceID();
					}
				}
			}
			else if (isInGallery && menuInterface.IsSwipeAligned()) {
				// The gallery steps left by one aligned image, with the same aligned-swipe guard
				// as Right.
				StartCoroutine(menuInterface.AlignGallery(Vector2.zero, -1));
			}
			else if (isInCredits) {
				// Credits Left reverses Right: follow us to watch us, mail us to like us, and the
				// last pair back to its first item.
				if (currentHoverInstanceID == menuInterface.GetFollowUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetWatchUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetWatchUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetMailUsInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetLikeUsInstanceID()));
					currentHoverInstanceID = menuInterface.GetLikeUsInstanceID();
				}
				else if (currentHoverInstanceID == menuInterface.GetTalsazoLogoSmallInstanceID()) {
					StartCoroutine(menuInterface.MoveHoverInCredits(menuInterface.GetIxnoRexMusicInstanceID()));
					currentHoverInstanceID = menuInterface.GetIxnoRexMusicInstanceID();
				}
			}
		}
	}
}
