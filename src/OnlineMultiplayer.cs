/*
 * Keeps an online race between the local hero and a remote opponent in step, using
 * MultiplayerManager for transport. Each frame Update pumps the manager and reads received packets
 * into opponent state: signals, the next stage, the finish time and the newest position. It also
 * marks a silent opponent as disconnected and sends the local position every 0.1 s, or a single
 * death or finish packet. Once both sides ask for the next stage, the host picks it. Between
 * position packets, a ghost of the opponent moves at its last speed and stops where the stage or
 * the opponent's reported cells block it. ProcessGameInformation turns both positions into an
 * opponent status line and one pending headline, which ReadHeadline hands out.
 */
using UnityEngine;
using System;

public class OnlineMultiplayer : MonoBehaviour
{
	public const string OBJECT_NAME = "ActionTrigger";

	/// <summary>
	/// Seconds between outgoing position packets.
	/// </summary>
	protected const float UPDATE_DELAY = 0.1f;
	/// <summary>
	/// Downward speed given to the ghost when the opponent dies; FALL_ACCELERATION then adds 8
	/// units per second downward each second.
	/// </summary>
	protected const float INITIAL_FALL_SPEED = -2.0f;
	protected const float FALL_ACCELERATION = 8.0f;

	protected GameObject mHero;
	protected GameObject mOtherHero;
	protected GameplayInterface mInterface;

	/// <summary>
	/// Opponent's last facing direction as a packed byte; zero counts as no input when the ghost
	/// enters a new cell.
	/// </summary>
	protected byte mInput;
	protected Vector3 mSpeed;
	/// <summary>
	/// Position and time of the previous accepted sample; Vector3.zero means there is no sample to
	/// derive a speed from.
	/// </summary>
	protected Vector3 mPrevious;
	/// <summary>
	/// Opponent's 2 by 3 runnability grid from its last position packet, read by CanOtherRun.
	/// </summary>
	protected bool[][] mCells;
	protected float mPreviousTime;
	protected float mTimestamp;

	protected bool mOtherLeft;
	protected bool mOtherDead;
	protected bool mOtherNext;
	protected bool mOtherReady;
	protected bool mOtherDisconnected;
	protected float mOtherDuration;

	/// <summary>
	/// True while the headline slot is free for a progress or shattered headline.
	/// </summary>
	protected bool mEmpty;
	/// <summary>
	/// Set once the gap exceeds 8 cells, so a closing-in headline is given when the gap falls back
	/// to 3 or less.
	/// </summary>
	protected bool mCatchup;
	protected string mHeadline;
	/// <summary>
	/// Headlines already given, so progress and shattered headlines are not repeated.
	/// </summary>
	protected System.Collections.Generic.HashSet<string> mHeadlines;

	/// <summary>
	/// -1 unknown, 0 local player leads, 1 opponent leads.
	/// </summary>
	protected int mLeader;
	protected float mPingTime;
	protected float mReadyTime;
	protected float mUpdateTime;
	protected float mCompleteDuration;

	/// <summary>
	/// Arrays returned by SendPacket for the ready, stage and next packets; null until sent, and
	/// only the first element is read.
	/// </summary>
	protected bool[] mReadyResponse;
	protected bool[] mStageResponse;
	protected bool[] mNextResponse;

	protected bool mFinished;

	void Start()
	{
		this.mInput = 0;
		this.mLeader = -1;
		// The -1 values act as markers. mPingTime makes the first ping after finishing wait about
		// two seconds. mTimestamp lets the first position packet through. A -1 duration means not
		// finished.
		this.mPingTime = -1.0f;
		this.mTimestamp = -1.0f;
		this.mReadyTime = -1.0f;
		this.mPreviousTime = 0.0f;
		this.mCompleteDuration = -1.0f;
		this.mOtherDuration = -1.0f;
		this.mReadyResponse = null;
		this.mNextResponse = null;
		this.mHeadline = null;
		this.mOtherDisconnected = false;
		this.mOtherReady = false;
		this.mOtherLeft	= false;
		this.mOtherDead = false;
		this.mOtherNext = false;
		this.mFinished = false;
		this.mCatchup = false;
		this.mEmpty = true;
		this.mHeadlines = new System.Collections.Generic.HashSet<string>();
		this.mUpdateTime = UPDATE_DELAY;
		this.mPrevious = Vector3.zero;
		this.mSpeed = Vector3.zero;
		this.mCells = null;
		this.mHero = GameObject.FindGameObjectWithTag("Hero");

		GameObject actions = GameObject.Find(OBJECT_NAME);
		if (actions != null)
		{
			GameplayActionTrigger listener = actions.GetComponent<GameplayActionTrigger>();
			if (listener != null)
				this.mInterface = listener.GetInterface();
			if (this.mInterface != null)
				this.mInterface.SetOpponentStatus(LocalizationManager.Instance.GetText("GameplayOnlineStatusStart"));
		}
		// The ghost sits in a hidden "Player2" object that SetOtherPosition reveals on the first
		// position.
		GameObject heroGhost = Instantiate(Resources.Load("Effect/HeroGhost")) as GameObject;
		if (heroGhost != null)
		{
			this.mOtherHero = new GameObject("Player2");
			heroGhost.transform.parent = this.mOtherHero.transform;
			this.mOtherHero.SetActive(false);
		}
		MultiplayerManager.Instance.ClearNextStage();
	}

	public bool IsGameReady()
	{
		// Needs both the local ready packet's result and the opponent's ready signal.
		return (this.mReadyResponse != null && this.mReadyResponse[0] && this.mOtherReady);
	}

	public bool IsSkipAvailable()
	{
		// Skipping is offered once the opponent has left, gone silent, died or reported a finish
		// time.
		return (!this.IsOpponentPlaying() || this.mOtherDead || this.mOtherDuration >= 0.0f);
	}

	public bool IsOpponentPlaying()
	{
		return !(this.mOtherDisconnected || this.mOtherLeft);
	}

	public bool DoesPlayerWin()
	{
		// The player wins only with a finish time and either no opponent time or a strictly
		// smaller one: 30.0 against 32.5 wins, and equal times do not.
		bool value = false;
		if (this.mCompleteDuration >= 0.0f)
			value = (this.mOtherDuration < 0.0f || this.mCompleteDuration < this.mOtherDuration);
		return value;
	}

	public bool IsNextGameReady()
	{
		// The host waits on the result of sending its stage packet; a client waits until a stage
		// packet has been stored.
		if (MultiplayerManager.Instance.IsGameHost())
			return (this.mStageResponse != null && this.mStageResponse[0]);
		else
			return (MultiplayerManager.Instance.GetNextStage() >= 0);
	}

	public string ReadHeadline()
	{
		// Reading consumes the headline; during the first 5 seconds after both sides are ready it
		// is dropped instead.
		string read = this.mHeadline;
		this.mHeadline = null;
		if (Time.time - this.mReadyTime < 5.0f)
			read = null;
		return read;
	}

	void Update()
	{
		// The manager is pumped here, so packets are only processed while this component updates.
		MultiplayerManager.Instance.Update();
		if (!MultiplayerManager.Instance.IsInitialized())
			return;
		if (!MultiplayerManager.Instance.HasOpponentData())
			return;

		string opponentName = MultiplayerManager.Instance.GetOpponentName();
		Sprite opponentAvatar = MultiplayerManager.Instance.GetOpponentAvatar();
		if (opponentName != null || opponentAvatar != null)
			this.mInterface.SetOpponent(opponentName, opponentAvatar);

		// Packets from another round are ignored by comparing previous-stages counts. Of the
		// position packets, only the newest by timestamp is kept; older ones are dropped.
		NetworkPacket[] packets = MultiplayerManager.Instance.ReadReceivedPackets();
		PacketPosition update = null;
		for (int index = 0; index < packets.Length; index++)
		{
			if (packets[index] is PacketPosition)
			{
				PacketPosition position = (packets[index] as PacketPosition);
				if (position.GetTime() > this.mTimestamp)
				{
					update = position;
					this.mTimestamp = position.GetTime();
				}
			}
			else if (packets[index] is PacketSignal)
			{
				PacketSignal signal = (packets[index] as PacketSignal);
				if (signal.GetPreviousStagesCount() == MultiplayerManager.Instance.GetPreviousStagesCount())
				{
					// The earlier flags let each status message fire only on the frame its state
					// first changes.
					bool previousDead = this.mOtherDead;
					bool previousNext = this.mOtherNext;
					bool previousLeft = this.mOtherLeft;
					if (signal.IsDead())
						this.mOtherDead = true;
					else if (signal.IsNext())
						this.mOtherNext = true;
					else if (signal.IsQuit())
						this.mOtherLeft = true;
					else if (signal.IsReady())
						this.mOtherReady = true;
					if (!previousDead && this.mOtherDead)
					{
						this.mSpeed = new Vector3(0.0f, INITIAL_FALL_SPEED, 0.0f);
						this.mInterface.SetOpponentStatus(LocalizationManager.Instance.GetText("GameplayOnlineStatusShatter"));
					}
					if (!previousNext && this.mOtherNext)
					{
						this.mInterface.SetOpponentStatus(LocalizationManager.Instance.GetText("GameplayOnlineStatusReadyNext"));
					}
					if (!previousLeft && this.mOtherLeft)
					{
						this.SetOtherVisibility(false);
						this.mInterface.SetOpponentStatus(LocalizationManager.Instance.GetText("GameplayOnlineStatusDisconnect"));
					}
				}
			}
			else if (packets[index] is PacketStage)
			{
				PacketStage stage = (packets[index] as PacketStage);
				if (stage.GetPreviousStagesCount() == MultiplayerManager.Instance.GetPreviousStagesCount())
					MultiplayerManager.Instance.SetNextStage(stage);
			}
			else if (packets[index] is PacketComplete)
			{
				PacketComplete complete = (packets[index] as PacketComplete);
				if (complete.GetPreviousStagesCount() == MultiplayerManager.Instance.GetPreviousStagesCount())
				{
					// A finish time also makes IsSkipAvailable true and decides DoesPlayerWin.
					this.mOtherDuration = complete.GetDuration();
					// The finish status does not replace the ready-for-next status.
					if (!this.mOtherNext)
						this.mInterface.SetOpponentStatus(LocalizationManager.Instance.GetText("GameplayOnlineStatusFinish"));
				}
			}
		}

		if (update != null)
		{
			this.mInput = update.GetInput();
			this.mCells = update.GetCells();

			Vector3 position = update.GetPosition();
			this.SetOtherPosition(position);
			// Speed is distance over time between consecutive samples: (2,0,5) at 1.0 then (3,0,5)
			// at 1.1 gives (10,0,0) per second.
			if (this.mPrevious != Vector3.zero)
				this.mSpeed = (position - this.mPrevious) / (update.GetTime() - this.mPreviousTime);
			this.mPrevious = position;
			this.mPreviousTime = update.GetTime();
		}

		// After five seconds without a packet the opponent counts as disconnected, and the ghost
		// is hidden and its motion cleared once. A later packet clears the flag.
		if (MultiplayerManager.Instance.GetTimeSinceLastPacket() < 5.0f)
		{
			this.mOtherDisconnected = false;
		}
		else
		{
			if (!this.mOtherDisconnected)
			{
				this.mSpeed = Vector3.zero;
				this.mPrevious = Vector3.zero;
				this.SetOtherVisibility(false);
				this.mInterface.SetOpponentStatus(LocalizationManager.Instance.GetText("GameplayOnlineStatusDisconnect"));
			}
			this.mOtherDisconnected = true;
		}

		if (this.IsGameReady() && this.mHero != null && this.IsOpponentPlaying())
		{
			// The race clock starts on the first frame where both sides are ready; the finish
			// duration is measured from it.
			if (this.mReadyTime < 0.0f)
				this.mReadyTime = Time.time;
			HeroAction action = this.mHero.GetComponent<HeroAction>();
			if (action != null && (action.IsHeroVictory() || action.IsHeroDeath()))
			{
				// The death or finish packet is sent once. After that a ping goes out about each
				// second.
				if (!this.mFinished)
				{
					NetworkPacket send = null;
					if (action.IsHeroDeath())
					{
						send = new PacketSignal(MultiplayerManager.Instance.GetPreviousStagesCount());
						(send as PacketSignal).SetDead();
					}
					else if (action.IsHeroVictory())
					{
						this.mCompleteDuration = Time.time - this.mReadyTime;
						send = new PacketComplete(this.mCompleteDuration, MultiplayerManager.Instance.GetPreviousStagesCount());
					}
					if (send != null && !send.IsInvalid())
						MultiplayerManager.Instance.SendPacket(send, true);
					this.mFinished = true;
				}
			    else
			    {
					// Subtracting one keeps the remainder; starting from -1, the first ping comes
					// about two seconds after finishing.
					this.mPingTime += Time.deltaTime;
					if (this.mPingTime >= 1.0f)
					{
						PacketSignal ping = new PacketSignal(MultiplayerManager.Instance.GetPreviousStagesCount());
						ping.SetPing();
						MultiplayerManager.Instance.SendPacket(ping, false);
						this.mPingTime--;
					}
				}
			}
			else
			{
				// Adding UPDATE_DELAY instead of resetting keeps an average of ten packets per
				// second despite uneven frames.
				this.mUpdateTime -= Time.deltaTime;
				if (this.mUpdateTime <= 0.0f)
				{
					// Get input.
					byte input = 0;
					Direction direction = Direction.NORTH;
					HeroAction heroAction = this.mHero.GetComponent<HeroAction>();
					if (heroAction != null)
					{
						direction = heroAction.GetCurrentDirection();
						input = PacketPosition.DirectionToByte(direction);
					}

					// Get position & cells.
					Vector3 position = this.mHero.transform.localPosition;
					// The packet carries facing direction, exact position and the local 2 by 3
					// runnability grid, so the other side can move this hero's ghost the same way.
					PacketPosition packet = new PacketPosition(input, position.x, position.y, position.z, this.GetCellsRunnability(position, direction));

					// Send & increment.
					MultiplayerManager.Instance.SendPacket(packet, false);
					this.mUpdateTime += UPDATE_DELAY;
				}
			}

			// Check if ready.
			if (this.mNextResponse != null && this.mNextResponse[0] && this.mOtherNext && MultiplayerManager.Instance.GetNextStage() < 0 && MultiplayerManager.Instance.IsGameHost())
			{
				// Determine next stage, if possible.
				NetworkPacket next = MultiplayerManager.Instance.DetermineNextStage();
				// DetermineNextStage is retried each frame until it gives a packet; the reliable
				// send's result then feeds IsNextGameReady.
				if (next != null)
					this.mStageResponse = MultiplayerManager.Instance.SendPacket(next, true);
			}

			// If ready, interpolate the ghost.
			if (this.mOtherHero != null && this.mSpeed.sqrMagnitude > 0.0f)
			{
				// A dead opponent's ghost falls under gravity and skips the cell checks below.
				if (this.mOtherDead)
					this.mSpeed.y -= (FALL_ACCELERATION * Time.deltaTime);

				Vector3 prevPosition = this.mOtherHero.transform.localPosition;
				Vector3 currPosition = prevPosition + (this.mSpeed * Time.deltaTime);
				// Cells are computed with the speed, so the rounding follows the motion and a
				// change shows as the ghost enters a cell.
				Vector3 prevCell = this.GetCell(prevPosition, this.mSpeed);
				Vector3 currCell = this.GetCell(currPosition, this.mSpeed);

				if (!this.mOtherDead && !prevCell.Equals(currCell))
				{
					// A collision happens when there was no input, when the new cell is not
					// runnable, or when the ghost moves against its facing direction.
					bool collide = (this.mInput == 0);
					Direction previousInput = PacketPosition.ByteToDirection(this.mInput);
					if (!collide && !this.CanOtherRun(currCell, previousInput))
						collide = true;
					if (!collide && previousInput == Direction.EAST && currCell.x < prevCell.x)
						collide = true;
					if (!collide && previousInput == Direction.WEST && currCell.x > prevCell.x)
						collide = true;
					if (!collide && previousInput == Direction.NORTH && currCell.z < prevCell.z)
						collide = true;
					if (!collide && previousInput == Direction.SOUTH && currCell.z > prevCell.z)
						collide = true;
					// While moving vertically, crossing fewer than two axes cancels the collision.
					// Crossing y counts as landing: vertical speed is removed and y snaps to the
					// cell.
					if (this.mSpeed.y > 0.0f || this.mSpeed.y < 0.0f)
					{
						int count = 0;
						if ((int) prevCell.x != (int) currCell.x)
							count++;
						if ((int) prevCell.y != (int) currCell.y)
							count++;
						if ((int) prevCell.z != (int) currCell.z)
							count++;
						if (count < 2)
						{
							collide = false;
							if ((int) prevCell.y != (int) currCell.y)
							{
								this.mSpeed = new Vector3(this.mSpeed.x, 0.0f, this.mSpeed.z);
								currPosition = new Vector3(currPosition.x, currCell.y, currPosition.z);
							}
						}
					}
					// On collision the ghost snaps to the cell and stops until the next position
					// packet; mPrevious is set there, so the next speed starts from it.
					if (collide)
					{
						currPosition = currCell;
						this.mPrevious = currPosition;
						this.mSpeed = Vector3.zero;
					}
				}

				this.SetOtherPosition(currPosition);
			}

			// Interpolate highlight text.
			this.ProcessGameInformation();
		}
	}

	protected void ProcessGameInformation()
	{
		// Determine if own hero is dead.
		if (GameplayState.Instance.isGameDeath)
		{
			// Once the local hero is dead, distances are no longer shown; only a playing status
			// appears while the opponent is still racing.
			if (!this.mOtherDead && !this.mOtherNext && this.mOtherDuration < 0.0f)
			{
				this.mInterface.SetOpponentStatus(LocalizationManager.Instance.GetText("GameplayOnlineStatusPlay"));
			}
			return;
		}

		Vector3 playerCell = this.GetCell(this.mHero.transform.localPosition, Vector3.zero);
		float playerProgress = this.GetStageProgress(this.mHero.transform.localPosition);

		// Determine leading.
		if (!this.mOtherDead && this.mOtherDuration < 0.0f)
		{
			Vector3 opponentCell = this.GetCell(this.mOtherHero.transform.localPosition, this.mSpeed);
			float opponentProgress = this.GetStageProgress(this.mOtherHero.transform.localPosition);

			Vector3 distanceVector = opponentCell - playerCell;
			// Distance is the Manhattan cell count: an offset of (5,0,-1) gives 6.
			int distance = (Mathf.Abs((int) distanceVector.x) + Mathf.Abs((int) distanceVector.y) + Mathf.Abs((int) distanceVector.z));
			string distanceText = null;
			// The status describes the opponent relative to the player, so a player at or past the
			// opponent's progress gets the behind text.
			if (playerProgress >= opponentProgress)
				distanceText = string.Format(LocalizationManager.Instance.GetText("GameplayOnlineBlocksBehind"), distance);
			else
				distanceText = string.Format(LocalizationManager.Instance.GetText("GameplayOnlineBlocksAhead"), distance);
			this.mInterface.SetOpponentStatus(distanceText);

			// Comment if distance is large enough.
			if (distance > 3)
			{
				// A gap above 3 cells can change the leader headline; above 8 it also arms the
				// closing-in headline.
				if (distance > 8)
					this.mCatchup = true;

				int previousLeader = this.mLeader;
				this.mLeader = ((playerProgress >= opponentProgress) ? 0 : 1);
				if (this.mLeader != previousLeader)
					this.mHeadline = string.Format(LocalizationManager.Instance.GetText("AnnouncerInLead"), 
					                               ((this.mLeader == 0) ? MultiplayerManager.Instance.GetUserName() : MultiplayerManager.Instance.GetOpponentName()));
			}
			else if (this.mCatchup)
			{
				// Names the trailing side: the user when the opponent led.
				this.mHeadline = string.Format(LocalizationManager.Instance.GetText("AnnouncerClosingIn"), 
				                               ((this.mLeader == 1) ? MultiplayerManager.Instance.GetUserName() : MultiplayerManager.Instance.GetOpponentName()));
				this.mCatchup = false;
			}

			// A leader or closing-in headline claims the slot. Otherwise the opponent's progress
			// headline is offered, and the block below records it only while the slot is free.
			if (this.mHeadline != null)
				this.mEmpty = false;
			else
				this.mHeadline = this.GetProgressHeadline(opponentProgress, false);
		}
		else if (this.mOtherDead && this.mEmpty)
		{
			// Each shattered headline text is given once and then skipped.
			this.mHeadline = string.Format(LocalizationManager.Instance.GetText("AnnouncerShattered"), MultiplayerManager.Instance.GetOpponentName());
			if (this.mHeadlines.Contains(this.mHeadline))
			{
				this.mHeadline = null;
			}
			else
			{
				this.mHeadlines.Add(this.mHeadline);
				this.mEmpty = false;
			}
		}

		// A free slot falls back to the player's own progress headline, or else keeps whatever
		// headline is pending.
		if (this.mEmpty)
		{
			string text = this.GetProgressHeadline(playerProgress, true);
			if (text != null)
				this.mHeadline = text;
			if (this.mHeadline != null)
			{
				this.mHeadlines.Add(this.mHeadline);
				this.mEmpty = false;
			}
		}
	}

	public void SendNextSignal()
	{
		if (this.mOtherLeft)
			return;
		// Each signal is sent once while this component lives, since a stored result blocks
		// resends.
		if (this.mNextResponse != null)
			return;
		PacketSignal packet = new PacketSignal(MultiplayerManager.Instance.GetPreviousStagesCount());
		packet.SetNext();
		this.mNextResponse = MultiplayerManager.Instance.SendPacket(packet, true);
	}

	public void SendReadySignal()
	{
		if (this.mOtherLeft)
			return;
		if (this.mReadyResponse != null)
			return;
		PacketSignal packet = new PacketSignal(MultiplayerManager.Instance.GetPreviousStagesCount());
		packet.SetReady();
		this.mReadyResponse = MultiplayerManager.Instance.SendPacket(packet, true);
	}

	public void ClearHeadline()
	{
		this.mEmpty = true;
	}

	protected void SetOtherPosition(Vector3 position)
	{
		if (this.mOtherHero == null)
			return;
		this.mOtherHero.transform.localPosition = position;
		this.SetOtherVisibility(true);
		// The minimap marker stops following a dead opponent.
		if (!this.mOtherDead && this.mInterface != null)
			this.mInterface.MoveMiniOpponent(this.GetStageProgress(position));
	}

	protected void SetOtherVisibility(bool visible)
	{
		if (this.mOtherHero == null)
			return;
		if (this.mOtherHero.activeSelf != visible)
			this.mOtherHero.SetActive(visible);
	}

	/// <summary>
	/// Truncates each axis, then moves one up on axes with negative speed and a fraction, so the
	/// result is the cell being entered: x 3.4 moving west gives 4, moving east gives 3.
	/// </summary>
	protected Vector3 GetCell(Vector3 position, Vector3 speed)
	{
		int x = (int) position.x;
		int y = (int) position.y;
		int z = (int) position.z;
		if (speed.x < 0.0f && position.x > x)
			x++;
		if (speed.y < 0.0f && position.y > y)
			y++;
		if (speed.z < 0.0f && position.z > z)
			z++;
		return new Vector3(x, y, z);
	}

	protected float GetStageProgress(Vector3 position)
	{
		float progress = position.x;
		// Progress is the coordinate along the stage's shattering axis: X unless Y or Z is set.
		if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.Y_AXIS)
			progress = position.y;
		else if (StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.Z_AXIS)
			progress = position.z;
		return progress;
	}

	/// <summary>
	/// Builds the grid sent with position packets. Row 0 is the current cell and row 1 the next
	/// cell in the facing direction; the columns are y-1, y and y+1. EAST, and any direction not
	/// listed, shifts along +x.
	/// </summary>
	protected bool[][] GetCellsRunnability(Vector3 position, Direction direction)
	{
		Vector3 shiftX = new Vector3(1.0f, 0.0f, 0.0f);
		if (direction == Direction.WEST)
			shiftX = new Vector3(-1.0f, 0.0f, 0.0f);
		else if (direction == Direction.SOUTH)
			shiftX = new Vector3(0.0f, 0.0f, -1.0f);
		else if (direction == Direction.NORTH)
			shiftX = new Vector3(0.0f, 0.0f, 1.0f);
		Vector3 cell = this.GetCell(position, shiftX);

		bool[][] cells = new bool[][] { new bool[3], new bool[3] };
		cells[0][0] = GameplayState.Instance.stage.IsValidRun(new Vector3(cell.x, cell.y - 1.0f, cell.z)	                 , direction);
		cells[0][1] = GameplayState.Instance.stage.IsValidRun(new Vector3(cell.x, cell.y               , cell.z)	                 , direction);
		cells[0][2] = GameplayState.Instance.stage.IsValidRun(new Vector3(cell.x, cell.y + 1.0f, cell.z)	                 , direction);
		cells[1][0] = GameplayState.Instance.stage.IsValidRun(new Vector3(cell.x, cell.y - 1.0f, cell.z) + shiftX, direction);
		cells[1][1] = GameplayState.Instance.stage.IsValidRun(new Vector3(cell.x, cell.y         , cell.z) + shiftX, direction);
		cells[1][2] = GameplayState.Instance.stage.IsValidRun(new Vector3(cell.x, cell.y + 1.0f, cell.z) + shiftX, direction);
		return cells;
	}

	/// <summary>
	/// Uses the local stage test unless the ghost moves along its facing and the cell lies in the
	/// grid around the last sample's cell; then the opponent's reported value wins. Example: last
	/// cell (4,2,7), facing EAST, cell (5,3,7) reads mCells[1][2].
	/// </summary>
	protected bool CanOtherRun(Vector3 cell, Direction direction)
	{
		bool validity = GameplayState.Instance.stage.IsValidRun(cell, direction);
		if (this.mCells != null)
		{
			bool isAlongSpeed = false;
			if (this.mSpeed.x < 0.0f && direction == Direction.WEST)
				isAlongSpeed = true;
			else if (this.mSpeed.x >= 0.0f && direction == Direction.EAST)
				isAlongSpeed = true;
			else if (this.mSpeed.z < 0.0f && direction == Direction.SOUTH)
				isAlongSpeed = true;
			else if (this.mSpeed.z >= 0.0f && direction == Direction.NORTH)
				isAlongSpeed = true;
			if (isAlongSpeed)
			{
				int secondary = -1;
				int tertiary = -1;

				Vector3 prev = this.GetCell(this.mPrevious, this.mSpeed);
				if ((int) prev.x == (int) cell.x && (int) prev.z == (int) cell.z)
				{
					secondary = 0;
					if ((int) prev.y == (int) cell.y)
						tertiary = 1;
					else if ((int) prev.y - 1 == (int) cell.y)
						tertiary = 0;
					else if ((int) prev.y + 1 == (int) cell.y)
						tertiary = 2;
				}
				else
				{
					if (direction == Direction.EAST)
						prev += new Vector3(1.0f, 0.0f, 0.0f);
					else if (direction == Direction.WEST)
						prev += new Vector3(-1.0f, 0.0f, 0.0f);
					else if (direction == Direction.SOUTH)
						prev += new Vector3(0.0f, 0.0f, -1.0f);
					else if (direction == Direction.NORTH)
						prev += new Vector3(0.0f, 0.0f, 1.0f);
					if ((int) prev.x == (int) cell.x && (int) prev.z == (int) cell.z)
					{
						secondary = 1;
						if ((int) prev.y == (int) cell.y)
							tertiary = 1;
						else if ((int) prev.y - 1 == (int) cell.y)
							tertiary = 0;
						else if ((int) prev.y + 1 == (int) cell.y)
							tertiary = 2;
					}
				}
				if (secondary >= 0 && tertiary >= 0)
					validity = this.mCells[secondary][tertiary];
			}
		}
		return validity;
	}

	protected string GetProgressHeadline(float progress, bool player)
	{
		string text = null;
		Vector2 bounds = StageSetting.Instance.miniMapBound[PlayerState.Instance.indexStage];
		// Ratio of progress between the minimap bounds. With bounds (0,100), progress 60 gives
		// 0.6, the halfway text, and 95 gives the almost-reached text; under 0.5 gives null.
		float ratio = (progress - bounds.x) / (bounds.y - bounds.x);
		if (ratio >= 0.5f)
		{
			if (ratio >= 0.9f)
				text = string.Format(LocalizationManager.Instance.GetText("AnnouncerAlmostReachSeedling"), 
				                     ((player) ? MultiplayerManager.Instance.GetUserName() : MultiplayerManager.Instance.GetOpponentName()));
			else
				text = string.Format(LocalizationManager.Instance.GetText("AnnouncerPassedHalfway"), 
				                     ((player) ? MultiplayerManager.Instance.GetUserName() : MultiplayerManager.Instance.GetOpponentName()));
			// Headlines already given return null, so each is announced once.
			if (this.mHeadlines.Contains(text))
				text = null;
		}
		return text;
	}
}
