/*
 * Runs the online lobby flow for a speed-race match as a per-frame state machine on top of the
 * MultiplayerManager singleton. One of three public entry points sets flags and starts a public
 * lobby search, an invite lobby or an invitation join. Update then follows the manager's state
 * from search to create or join, through waiting for an opponent, to agreeing on a stage, and
 * finally loads that stage's scene. Each frame's status text and retry button go to the menu
 * interface found on the ActionTrigger object, and LeaveMatchmaking tears the lobby down and
 * restores every flag and timer.
 */
using UnityEngine;

public class Matchmaking : MonoBehaviour {
	
	/// <summary>
	/// All values are seconds. WAIT_DURATION bounds the wait for stage agreement once opponent data
	/// is present, DELAY_DURATION holds off acting on a search or lobby result, and ALONE_DURATION
	/// is the host's grace period while the opponent is unseen.
	/// </summary>
	protected const float WAIT_DURATION		= 25.0f;
	protected const float DELAY_DURATION		= 1.5f;
	protected const float ALONE_DURATION		= 3.0f;
	
	/// <summary>
	/// mActive gates Update's matchmaking logic and mPlaying stops it once a stage load begins;
	/// mInvited and mInviting mark the invitation flows, which never restart on their own or offer
	/// a retry.
	/// </summary>
	protected bool mActive;
	protected bool mPlaying;
	protected bool mWaiting;
	protected bool mJoining;
	protected bool mInvited;
	protected bool mInviting;
	protected bool mCreating;
	protected bool mSearching;
	protected float mAloneTimer;
	protected float mWaitingTimer;
	protected float mDelayTimer;
	/// <summary>
	/// Holds the result array from the host's stage packet send; it is null until that send, which
	/// also keeps the packet from being sent twice.
	/// </summary>
	protected bool[] mResponse;
	
	private void Start () {
		Reset();
	}
	
	protected void Reset () {
		mActive			= false;
		mPlaying		= false;
		mWaiting		= false;
		mJoining		= false;
		mInvited		= false;
		mInviting		= false;
		mCreating		= false;
		mSearching		= false;
		mDelayTimer		= DELAY_DURATION;
		mAloneTimer		= ALONE_DURATION;
		mWaitingTimer	= WAIT_DURATION;
		mResponse		= null;
	}
	
	public bool HasStartedPlaying () {
		return mPlaying;
	}
	
	private void Update () {
		// Pumped before the early returns, so the manager advances every frame even while
		// matchmaking is idle.
		MultiplayerManager.Instance.Update();
		if (!mActive) {
			return;
		}
		if (mPlaying) {
			return;
		}
		if (!MultiplayerManager.Instance.IsInitialized()) {
			return;
		}
		if (mDelayTimer > 0.0f) {
			mDelayTimer -= Time.deltaTime;
		}
		bool isRetryOffered = false;
		string text = null;
		if (!MultiplayerManager.Instance.IsLobbyJoined()) {
			// The search has finished and the delay has passed: with no lobby found, host a public
			// one via CreateLobby(false); otherwise join the lobby that was found.
			if (mSearching && !MultiplayerManager.Instance.IsSearchingForLobby() && mDelayTimer <= 0.0f) {
				if (!MultiplayerManager.Instance.IsLobbyFound()) {		// search failed, host new public lobby
					mCreating = true;
					MultiplayerManager.Instance.CreateLobby(false);
				} else {												// search found, join new public lobby
					mJoining = true;
					MultiplayerManager.Instance.JoinLobby(null);
				}
				mSearching = false;
				mDelayTimer = DELAY_DURATION;
				text = (mCreating ? LocalizationManager.Instance.GetText("OnlineLobbyNoResultCreateRoom") : LocalizationManager.Instance.GetText("OnlineLobbyResultFoundJoinRoom"));
			} else if (mCreating || mJoining) {
				// Being outside a lobby while neither creating nor joining means the attempt ended
				// without success; a retry is offered only in random matchmaking.
				if (!MultiplayerManager.Instance.IsCreatingLobby() && !MultiplayerManager.Instance.IsJoiningLobby()) {
					if (mInvited) {
						text = LocalizationManager.Instance.GetText("OnlineLobbyFailedAcceptInvite");
					} else if (mCreating) {
						text = LocalizationManager.Instance.GetText("OnlineLobbyFailedCreateRoom");
					} else if (mJoining) {
						text = LocalizationManager.Instance.GetText("OnlineLobbyFailedJoinRoom");
					}
					mJoining = false;
					mCreating = false;
					if (!mInvited && !mInviting) {
						isRetryOffered = true;
					}
				}
			}
		} else if (mDelayTimer <= 0.0f) {
			// On the first tick in the lobby after the delay, report the status and, for an
			// inviter, open the invite dialog once; clearing the flags stops this block from
			// repeating.
			if (mCreating || mJoining) {
				if (!mInviting) {
					if (mCreating) {
						text = LocalizationManager.Instance.GetText("OnlineLobbyRoomCreatedWaiting");
					} else if (mJoining) {
						text = LocalizationManager.Instance.GetText("OnlineLobbyRoomJoinedWaiting");
					}
				} else {
					text = LocalizationManager.Instance.GetText("OnlineLobbyRoomCreatedInviting");
					MultiplayerManager.Instance.OpenInviteDialog();
				}
				mJoining = false;
				mCreating = false;
			}
			
			// Runs on every tick while in a lobby, so the opponent check keeps refreshing;
			// isOpponentFound false means the opponent is no longer seen even though opponent data
			// may still be held.
			bool isOpponentFound = MultiplayerManager.Instance.FindOpponentInLobby();
			// Without opponent data, a non-host reacts at once, while a host only counts down the
			// alone timer if a connection was already under way (mWaiting).
			if (!MultiplayerManager.Instance.HasOpponentData()) {
				if (!MultiplayerManager.Instance.IsGameHost()) {
					// Random flows restart a fresh search; the text chosen before the restart is
					// still shown this frame.
					if (mInvited || mInviting) {
						text = LocalizationManager.Instance.GetText("OnlineLobbyOpponentLeft");
					} else {
						text = LocalizationManager.Instance.GetText("OnlineLobbyOpponentLeftWaiting");
						LeaveMatchmaking();
						EnterRandomMatchmaking();
					}
				} else {
					if (mWaiting) {
						mAloneTimer -= Time.deltaTime;
						if (!MultiplayerManager.Instance.IsGameHost() || mAloneTimer <= 0.0f) {
							mWaiting = false;
							if (mInvited || mInviting) {
								text = LocalizationManager.Instance.GetText("OnlineLobbyOpponentLeft");
							} else {
								text = LocalizationManager.Instance.GetText("OnlineLobbyOpponentLeftWaiting");
								LeaveMatchmaking();
								EnterRandomMatchmaking();
							}
						}
					}
				}
			} else {
				// Opponent data with no stage chosen yet starts the connection wait.
				if (!mWaiting && MultiplayerManager.Instance.GetNextStage() < 0) {
					text = LocalizationManager.Instance.GetText("OnlineLobbyEstablishConnection");
					mWaiting = true;
				}
				// Each tick the opponent is seen restores the 3-second grace. A host gives up
				// after about 180 unseen frames at 60 fps, while a non-host gives up on the first
				// unseen tick.
				if (isOpponentFound) {
					mAloneTimer = ALONE_DURATION;
				} else {
					mAloneTimer -= Time.deltaTime;
					if (!MultiplayerManager.Instance.IsGameHost() || mAloneTimer <= 0.0f) {
						mWaiting = false;
						if (mInvited || mInviting) {
							text = LocalizationManager.Instance.GetText("OnlineLobbyOpponentLeft");
						} else {
							text = LocalizationManager.Instance.GetText("OnlineLobbyOpponentLeftWaiting");
							LeaveMatchmaking();
							EnterRandomMatchmaking();
						}
					}
				}
				if (mWaiting) {
					// mWaitingTimer is restored only by Reset, so the 25 seconds accumulate across
					// waits until matchmaking is left.
					mWaitingTimer -= Time.deltaTime;
					if (mWaitingTimer <= 0.0f) {
						mWaiting = false;
						if (mInvited || mInviting) {
							text = LocalizationManager.Instance.GetText("OnlineLobbyFailedEstablishConnection");
						} else {
							text = LocalizationManager.Instance.GetText("OnlineLobbyFailedConnectSearching");
							LeaveMatchmaking();
							EnterRandomMatchmaking();
						}
					}
				}
				if (mWaiting) {
					bool isStageAgreed = false;
					if (MultiplayerManager.Instance.IsGameHost()) {
						// The host sends the stage packet once and then polls the first element of
						// the stored response on each tick.
						if (mResponse != null) {
							isStageAgreed = mResponse[0];
						} else {
							NetworkPacket networkPacket = MultiplayerManager.Instance.DetermineNextStage();
							if (networkPacket != null) {
								mResponse = MultiplayerManager.Instance.SendPacket(networkPacket, true);
							}
						}
					} else {
						NetworkPacket[] packets = MultiplayerManager.Instance.ReadReceivedPackets();
						// The client reads packets only until a stage is set; if several
						// PacketStage items arrive together, the last one applied wins.
						if (packets != null && MultiplayerManager.Instance.GetNextStage() < 0) {
							for (int i = 0; i < packets.Length; i++) {
								PacketStage packetStage = packets[i] as PacketStage;
								if (packetStage != null) {
									MultiplayerManager.Instance.SetNextStage(packetStage);
								}
							}
						}
						isStageAgreed = MultiplayerManager.Instance.GetNextStage() >= 0;
					}
					if (isStageAgreed) {
						mWaiting = false;
						mPlaying = true;
						PlayerState.Instance.gameMode = GameMode.ONLINE_SPEEDRACE;
						PlayerState.Instance.indexStage = MultiplayerManager.Instance.GetNextStage();
						// Scene names are one-based, so stage index 0 loads "Stage1".
						Transition.Instance.FadeLoad("Stage" + (PlayerState.Instance.indexStage + 1), 1f, 1f, 0f);
					}
				}
			}
		}
		// The status changes only on frames that produced text, and the retry button is shown or
		// hidden together with it.
		if (text != null) {
			GameObject gameObject = GameObject.Find("ActionTrigger");
			if (gameObject != null) {
				MenuActionTrigger component = gameObject.GetComponent<MenuActionTrigger>();
				if (component != null && component.GetInterface() != null) {
					component.GetInterface().SetLobbyStatus(text);
					if (isRetryOffered) {
						component.GetInterface().ShowLobbyRetry();
					} else {
						component.GetInterface().HideLobbyRetry();
					}
				}
			}
		}
	}

	public void EnterRandomMatchmaking () {
		EnterMatchmaking(false, false);
	}

	public void EnterInvitedMatchmaking () {
		EnterMatchmaking(true, false);
	}

	public void InviteToMatchmaking () {
		EnterMatchmaking(false, true);
	}

	protected void EnterMatchmaking (bool invited, bool inviting) {
		mActive = true;
		mPlaying = false;
		if (MultiplayerManager.Instance.IsInitialized()) {
			mSearching = true;
			if (inviting) {
				mSearching = false;
			} else if (invited) {
				// An invited entry with neither a pending nor a launch invitation falls back to a
				// public search.
				mSearching = (MultiplayerManager.Instance.GetInvitation() == null && MultiplayerManager.Instance.GetLaunchInvitation() == null);
			}
			mDelayTimer = DELAY_DURATION;
			if (mSearching) {
				MultiplayerManager.Instance.SearchPublicLobby();
			} else if (inviting) {
				mCreating = true;
				mInviting = true;
				MultiplayerManager.Instance.CreateLobby(true);
			} else if (invited) {
				mJoining = true;
				mInvited = true;
				// A launch invitation takes precedence over an in-game one.
				string text = MultiplayerManager.Instance.GetLaunchInvitation();
				if (text == null) {
					text = MultiplayerManager.Instance.GetInvitation();
				}
				MultiplayerManager.Instance.JoinLobby(text);
			}
		} else {
			// Without an initialized manager, only an error status is shown; mActive stays set,
			// but Update returns early until initialization completes.
			GameObject gameObject = GameObject.Find("ActionTrigger");
			if (gameObject != null) {
				MenuActionTrigger component = gameObject.GetComponent<MenuActionTrigger>();
				if (component != null && component.GetInterface() != null) {
					component.GetInterface().SetLobbyStatus(LocalizationManager.Instance.GetText("OnlineLobbyUnableConnect"));
				}
			}
		}
		// Keeps frames, and with them lobby polling, running while the application is unfocused;
		// LeaveMatchmaking turns this back off.
		Application.runInBackground = true;
	}

	/// <summary>
	/// Leaves the lobby before resetting the manager, then clears local state, so Update does
	/// nothing beyond pumping the manager.
	/// </summary>
	public void LeaveMatchmaking () {
		MultiplayerManager.Instance.LeaveLobby();
		MultiplayerManager.Instance.Reset();
		Reset();
		Application.runInBackground = false;
	}
}
