/*
 * Moves one player's hero over the cell grid and plays its animations, sounds and facial
 * expressions. At start it walks the hero on its own to a stage-defined start point, then turns
 * control over to outside code, which calls the public Handle* methods to run, turn, climb, drop,
 * plant, cancel and undo, and calls HandleTrigger to react to the cell under the hero. Each move
 * is a coroutine that steps heroTransform in small increments and waits 0.01 s between steps. The
 * coroutines share state through fields such as isHeroAligned, targetPosition and the status
 * flags, and through GameplayState.Instance arrays indexed by playerIndex. Awake must set
 * playerIndex before Start uses it to create effects and pick the start target.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Needs an Animation component on the same object. In LOCAL_SPEEDRACE it also needs a parent whose
/// name ends, from its seventh character on, in a one-based player number.
/// </summary>
public class HeroAction : MonoBehaviour {

	/// <summary>
	/// Per-second speeds that Run scales by Time.deltaTime and then clamps per call. At 60 fps,
	/// normal running gives 3.8 × 0.0167 ≈ 0.063 units per call.
	/// </summary>
	private const float RUN_NORMAL_SPEED						= 3.8f; // Alpha
	private const float RUN_BOW_SPEED							= 1.9f; // Alpha

	/// <summary>
	/// Pause after Start before the automatic walk to the start point begins.
	/// </summary>
	private const float AUTO_START_HOLD_DURATION				= 0.75f;
	/// <summary>
	/// The *_DURATION values below set how fast an easing parameter i goes from 0 to 1: each step
	/// adds Time.deltaTime / duration. At deltaTime 0.02, for example, RUN_CLIMB_DURATION gives
	/// 0.05 per step, so about 20 steps.
	/// </summary>
	private const float RUN_TIRED_DURATION						= 1.7f;
	private const float RUN_ORIENT_NORMAL_DURATION				= 0.15f; // Alpha = 3.8f / (1 / 0.15f) = 3.8f * 0.15f
	private const float RUN_ORIENT_BOW_DURATION					= 0.2f; // Alpha = 1.9f / (1 / 0.2f) = 1.9f * 0.2f
	private const float RUN_CLIMB_DURATION						= 0.4f; // Alpha = 2.5f / (1 / 0.4f) = 2.5f * 0.4f
	private const float RUN_DROP_DURATION						= 0.4f; // Alpha = 2.5f / (1 / 0.4f) = 2.5f * 0.4f
	private const float RUN_ACTION_DURATION						= 0.4f; // Alpha = 2.5f / (1 / 0.4f) = 2.5f * 0.4f
	private const float RUN_ACTION_UNABLE_DURATION				= 0.5f; // Alpha = 2 / (1 / 0.5f) = 2 * 0.5f;
	private const float RUN_DIZZY_DURATION						= 1.5f;
	private const float RUN_RECOVER_DURATION					= 1f; // Alpha = 1 / (1 / 1f) = 1 * 1f
	/// <summary>
	/// Frame time that HandleRun must add up while the same direction is held before a climb or
	/// drop starts.
	/// </summary>
	private const float RUN_CLIMB_DROP_DELAY_DURATION			= 0.18f;
	/// <summary>
	/// Waits used by VictoryAction: the arm plant shows after the tired and resurrect animations,
	/// and the resurrect phase then holds for RESURRECT_DURATION.
	/// </summary>
	private const float HOLD_ARM_PLANT_VICTORY_DURATION			= 1.2f;
	private const float RESURRECT_DURATION						= 10.8f;

	private Transform heroTransform;
	private Transform heroSoundTransform;
	private Animation heroAnimation;
	/// <summary>
	/// Cached copy of the hero's clip states, taken in Awake, so PauseAnimation and ResumeAnimation
	/// can set their speed.
	/// </summary>
	private AnimationState[] heroAnimationState;
		
	private HeroEffectGameplay heroEffectGameplay;
	private HeroExpression heroExpression;

	/// <summary>
	/// Ghost copy of the hero. Awake creates it inactive, FinishAtStartTargetPosition shows it, and
	/// TriggerHeroGhost moves it in local speed races.
	/// </summary>
	private GameObject heroGhost;
	private Transform heroGhostTransform;
	private Animation heroGhostAnimation;
	/// <summary>
	/// Offset applied to the ghost's position. Its axis depends on the stage's shattering axis.
	/// </summary>
	private Vector3 heroGhostOffsetPosition;
	
	/// <summary>
	/// Distance moved by one Run call, already clamped.
	/// </summary>
	private float moveSpeed;
	/// <summary>
	/// Start point of the current climb or drop, used as the easing origin.
	/// </summary>
	private Vector3 currentPosition;
	/// <summary>
	/// End point shared by RunAlign, RunClimb, RunDrop and IsAlignCenter. Whichever of these runs
	/// last overwrites it.
	/// </summary>
	private Vector3 targetPosition;
	/// <summary>
	/// Point the automatic walk must reach. For player 1 in local speed races it is shifted by 200
	/// units in Start.
	/// </summary>
	private Vector3 autoStartTargetPosition;
	
	/// <summary>
	/// Facing direction. It changes only when RunOrient finishes a turn, in Awake, and in
	/// HandleUndo.
	/// </summary>
	private Direction currentDirection;
	/// <summary>
	/// Refreshed by HandleTrigger each time it is called. previousCell keeps the last cell that was
	/// marked as having the hero above.
	/// </summary>
	private Cell currentCell;
	private Cell previousCell;
	
	/// <summary>
	/// True when the hero rests on a cell center. Run clears it. RunAlign, RunClimb and RunDrop set
	/// it when they finish. Turning, climbing, dropping and planting the source all align first
	/// when it is false.
	/// </summary>
	private bool isHeroAligned;
	/// <summary>
	/// Records whether the animations are currently frozen, so TriggerPause acts only when the
	/// game's pause state changes.
	/// </summary>
	private bool isHeroPause;
	private bool isHeroDeath;
	private bool isHeroVictory;
	private bool isHeroShock;
	private bool isHeroDizzy;
	/// <summary>
	/// Hand-off flags that let a newer DizzyAction take over from one that is still running.
	/// </summary>
	private bool isDizzyActionCalledAgain;
	private bool isDizzyActionProcessing;
	private bool isShowHelp;
	/// <summary>
	/// Set when a game pause happens during RunAlign, RunClimb or RunDrop. While it is set, those
	/// coroutines do not turn the bottom-side input back on at their end.
	/// </summary>
	private bool isPauseWhileInMoveCellAnimation;
	/// <summary>
	/// Enabled only for stage index 1. RunActionPlantsportationSource turns it off once the
	/// helper's source spot is used.
	/// </summary>
	private bool isEnablePlantsportationHelper;
	
	/// <summary>
	/// Alternate animation variants. Climb and drop alternate after each move, and the run variant
	/// is picked at random after each alignment.
	/// </summary>
	private bool isRunNormal2;
	private bool isRunClimb2;
	private bool isRunDrop2;
	
	/// <summary>
	/// Yaw angles in degrees. currentOrientAngle may go outside 0–360 so that the turn takes the
	/// short way.
	/// </summary>
	private float currentOrientAngle;
	private float targetOrientAngle;
	
	/// <summary>
	/// Index into every per-player GameplayState array. It is 0 except for the second hero in a
	/// local speed race.
	/// </summary>
	private int playerIndex;
	
	public void Awake() {
		heroTransform = transform;
		// The sound position comes from whatever object FindGameObjectWithTag returns for the
		// "Hero" tag, which need not be this transform.
		heroSoundTransform = GameObject.FindGameObjectWithTag("Hero").transform;
		heroAnimation = GetComponent<Animation>();
		int i = 0;
		// The array is sized by GetClipCount and then filled by enumerating the Animation
		// component.
		heroAnimationState = new AnimationState[heroAnimation.GetClipCount()];
		foreach(AnimationState state in heroAnimation) heroAnimationState[i++] = state;
		
		currentOrientAngle = heroTransform.rotation.eulerAngles.y;
		
		// The starting direction comes from the initial yaw rounded to whole degrees. A yaw that
		// rounds to none of 0, 90, 180 or 270 leaves currentDirection at its default value.
		if(Mathf.RoundToInt(currentOrientAngle) == 0) {
			currentDirection = Direction.NORTH;
		} else if(Mathf.RoundToInt(currentOrientAngle) == 90) {
			currentDirection = Direction.EAST;
		} else if(Mathf.RoundToInt(currentOrientAngle) == 180) {
			currentDirection = Direction.SOUTH;
		} else if(Mathf.RoundToInt(currentOrientAngle) == 270) {
			currentDirection = Direction.WEST;
		}
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
			playerIndex = 0;
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
			// Parses the parent's name from the seventh character on as a one-based number. A
			// parent named with "1" after its first six characters gives index 0.
			playerIndex = int.Parse(heroTransform.parent.name.Substring(6)) - 1;
		}
		
		// On X-axis stages the ghost is offset along z; on any other axis it is offset along x.
		if(StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.X_AXIS) {
			heroGhostOffsetPosition = new Vector3(0f, 0f, 200f);
		} else {
			heroGhostOffsetPosition = new Vector3(200f, 0f, 0f);
		}
		
		// Loads and spawns the ghost prefab at the origin, keeping it hidden until the automatic
		// walk is done.
		heroGhost = (GameObject)Instantiate(Resources.Load("Effect/HeroGhost"));
		heroGhost.name = "HeroGhost";
		heroGhostTransform = heroGhost.transform;
		heroGhostTransform.localPosition = Vector3.zero;
		heroGhostTransform.localRotation = Quaternion.identity;
		heroGhostTransform.localScale = Vector3.one;
		
		heroGhostAnimation = heroGhost.GetComponent<Animation>();
		
		heroGhost.SetActive(false);
	}
	
	public void Start() {
		// The effect and expression helpers are created here, not in Awake, because CreateEffect
		// needs the playerIndex that Awake sets.
		heroEffectGameplay = new HeroEffectGameplay();
		heroEffectGameplay.CreateEffect(playerIndex);
		
		heroExpression = new HeroExpression();
		heroExpression.CreateExpression(heroTransform);
		
		autoStartTargetPosition = StageSetting.Instance.heroAutoStartTargetPosition[PlayerState.Instance.indexStage];
		
		// Moves the second local player's target by the same 200 units that Awake uses for the
		// ghost offset, along z on X-axis stages and along x on Y- or Z-axis stages.
		if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE && playerIndex == 1) {
			if(StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.X_AXIS) {
				autoStartTargetPosition += new Vector3(0f, 0f, 200f);
			} else if(StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.Y_AXIS || StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.Z_AXIS) {
				autoStartTargetPosition += new Vector3(200f, 0f, 0f);
			}
		}
		
		// Both cells start out the same, so the first HandleTrigger changes the hero-above marks
		// only once the hero has left this cell.
		currentCell = GameplayState.Instance.stage.GetCellBelow(heroTransform.position);
		previousCell = currentCell;
		
		// Run reads this flag to force the shaking run animation while the hero walks on its own.
		// FinishAtStartTargetPosition clears it.
		GameplayState.Instance.isAutoStartAction = true;
		
		// In debug mode the walk is skipped: the hero stays where it was placed and control is
		// handed over at once.
		if(GameState.Instance.isDebug) {
			FinishAtStartTargetPosition();
		} else {
			StartCoroutine(AutoStartAction());
		}
	}
	
	/// <summary>
	/// Walks the hero to autoStartTargetPosition in two passes, using the same turn rules in both.
	/// The first pass simulates the path one grid unit at a time and marks each cell reached with
	/// SetHeroAutoStartHere. The second pass moves the real hero with Run, RunOrient, RunClimb and
	/// RunDrop, and clears each mark as the hero passes over it. It then plays the start pose,
	/// waits for an online opponent if there is one, and hands over control.
	/// </summary>
	private IEnumerator AutoStartAction() {
		yield return new WaitForSeconds(AUTO_START_HOLD_DURATION);
		
		// Candidate directions in clockwise order, starting from the initial facing. Facing EAST
		// gives EAST, SOUTH, WEST, NORTH.
		Direction[] targetDirection = new Direction[4];
		int indexDirection = 0;
		switch(currentDirection) {
			case Direction.NORTH:
				targetDirection[0] = Direction.NORTH;
				targetDirection[1] = Direction.EAST;
				targetDirection[2] = Direction.SOUTH;
				targetDirection[3] = Direction.WEST;
				break;
			case Direction.EAST:
				targetDirection[0] = Direction.EAST;
				targetDirection[1] = Direction.SOUTH;
				targetDirection[2] = Direction.WEST;
				targetDirection[3] = Direction.NORTH;
				break;
			case Direction.SOUTH:
				targetDirection[0] = Direction.SOUTH;
				targetDirection[1] = Direction.WEST;
				targetDirection[2] = Direction.NORTH;
				targetDirection[3] = Direction.EAST;
				break;
			case Direction.WEST:
				targetDirection[0] = Direction.WEST;
				targetDirection[1] = Direction.NORTH;
				targetDirection[2] = Direction.EAST;
				targetDirection[3] = Direction.SOUTH;
				break;
		}
		
		// Simulated hero position and facing. The real transform does not move in this pass.
		Vector3 traverseHeroPosition = heroTransform.position;
		Direction traverseCurrentDirection = currentDirection;
		Direction newDirection;
		// Runs until the simulated position equals the target exactly, so the stage must offer a
		// run, climb or drop path from the start to the target.
		while(!MathHelper.IsVectorEquals(traverseHeroPosition, autoStartTargetPosition)) {
			newDirection = targetDirection[indexDirection];
			if(GameplayState.Instance.stage.IsValidRun(traverseHeroPosition, newDirection)) {
				// A step is taken only when the candidate matches the simulated facing. Otherwise
				// the candidate becomes the new facing, and the next iteration tries the same
				// candidate again and steps.
				if(newDirection == traverseCurrentDirection) {
					if(newDirection == Direction.NORTH) {
						traverseHeroPosition += new Vector3(0f, 0f, 1f);
					} else if(newDirection == Direction.EAST) {
						traverseHeroPosition += new Vector3(1f, 0f, 0f);
					} else if(newDirection == Direction.SOUTH) {
						traverseHeroPosition += new Vector3(0f, 0f, -1f);
					} else if(newDirection == Direction.WEST) {
						traverseHeroPosition += new Vector3(-1f, 0f, 0f);
					}
					GameplayState.Instance.stage.GetCellBelow(traverseHeroPosition).SetHeroAutoStartHere(true);
				} else {
					// A candidate opposite to the current facing is never turned to. The search
					// moves on to the next clockwise direction.
					if(IsReverseDirection(newDirection, traverseCurrentDirection)) {
						indexDirection = (indexDirection + 1) % 4;
					} else {
						traverseCurrentDirection = newDirection;
					}
				}
			} else if(GameplayState.Instance.stage.IsValidClimb(traverseHeroPosition, newDirection)) {
				if(newDirection == traverseCurrentDirection) {
					if(newDirection == Direction.NORTH) {
						traverseHeroPosition += new Vector3(0f, 1f, 1f);
					} else if(newDirection == Direction.EAST) {
						traverseHeroPosition += new Vector3(1f, 1f, 0f);
					} else if(newDirection == Direction.SOUTH) {
						traverseHeroPosition += new Vector3(0f, 1f, -1f);
					} else if(newDirection == Direction.WEST) {
						traverseHeroPosition += new Vector3(-1f, 1f, 0f);
					}
					GameplayState.Instance.stage.GetCellBelow(traverseHeroPosition).SetHeroAutoStartHere(true);
				} else {
					if(IsReverseDirection(newDirection, traverseCurrentDirection)) {
						indexDirection = (indexDirection + 1) % 4;
					} else {
						traverseCurrentDirection = newDirection;
					}
				}
			} else if(GameplayState.Instance.stage.IsValidDrop(traverseHeroPosition, newDirection)) {
				if(newDirection == traverseCurrentDirection) {
					if(newDirection == Direction.NORTH) {
						traverseHeroPosition += new Vector3(0f, -1f, 1f);
					} else if(newDirection == Direction.EAST) {
						traverseHeroPosition += new Vector3(1f, -1f, 0f);
					} else if(newDirection == Direction.SOUTH) {
						traverseHeroPosition += new Vector3(0f, -1f, -1f);
					} else if(newDirection == Direction.WEST) {
						traverseHeroPosition += new Vector3(-1f, -1f, 0f);
					}
					GameplayState.Instance.stage.GetCellBelow(traverseHeroPosition).SetHeroAutoStartHere(true);
				} else {
					if(IsReverseDirection(newDirection, traverseCurrentDirection)) {
						indexDirection = (indexDirection + 1) % 4;
					} else {
						traverseCurrentDirection = newDirection;
					}
				}
			} else {
				// No run, climb or drop is possible in this direction, so the next clockwise
				// candidate is tried. indexDirection is not reset after a step, so the search goes
				// on from the last direction that worked.
				indexDirection = (indexDirection + 1) % 4;
			}
		}
	
		// Resets the search so the real walk picks the same directions as the simulation from the
		// same start.
		indexDirection = 0;
		while(!IsArrivedAtStartTargetPosition()) {
			newDirection = targetDirection[indexDirection];
			
			// Clears the simulation's mark on the cell the hero is on now. GetCellBelow can return
			// null between cells, so it is checked first.
			Cell tempCell = GameplayState.Instance.stage.GetCellBelow(heroTransform.position);
			if(tempCell != null && tempCell.IsHeroAutoStartHere()) {
				tempCell.SetHeroAutoStartHere(false);
			}
			
			// Plain running advances only one Run step per iteration, while turn, climb and drop
			// are awaited to completion before the next check.
			if(GameplayState.Instance.stage.IsValidRun(heroTransform.position, newDirection)) {
				if(newDirection == currentDirection) {
					Run();
					yield return new WaitForSeconds(0.01f);
				} else {
					// RunOrient returns without turning if the hero is between cells; it aligns
					// first, and the next iteration asks for the same turn again.
					if(IsReverseDirection(newDirection, currentDirection)) {
						indexDirection = (indexDirection + 1) % 4;
					} else {
						yield return StartCoroutine(RunOrient(newDirection));
					}
				}
			} else if(GameplayState.Instance.stage.IsValidClimb(heroTransform.position, newDirection)) {
				if(newDirection == currentDirection) {
					yield return StartCoroutine(RunClimb());
				} else {
					if(IsReverseDirection(newDirection, currentDirection)) {
						indexDirection = (indexDirection + 1) % 4;
					} else {
						yield return StartCoroutine(RunOrient(newDirection));
					}
				}
			} else if(GameplayState.Instance.stage.IsValidDrop(heroTransform.position, newDirection)) {
				if(newDirection == currentDirection) {
					yield return StartCoroutine(RunDrop());
				} else {
					if(IsReverseDirection(newDirection, currentDirection)) {
						indexDirection = (indexDirection + 1) % 4;
					} else {
						yield return StartCoroutine(RunOrient(newDirection));
					}
				}
			} else {
				indexDirection = (indexDirection + 1) % 4;
			}
		}
		
		// Snaps the hero onto the target. IsArrivedAtStartTargetPosition accepts any overshoot
		// along the walking axis.
		heroTransform.position = autoStartTargetPosition;
	
		// A tired start plays RunTired for its full duration. Otherwise an online race settles
		// into the idle pose for one short wait.
		if(StageSetting.Instance.isStartTired[PlayerState.Instance.indexStage]) {
			heroExpression.ChangeExpression((Random.Range(0, 2) == 0) ? HeroFace.SERIOUS : HeroFace.NORMAL);
			heroAnimation.CrossFade("RunTired", Constant.CROSS_FADE_TIME);
			yield return new WaitForSeconds(RUN_TIRED_DURATION);
		} else if(PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
			heroAnimation.CrossFade("RunIdleNormal", Constant.CROSS_FADE_TIME);
			yield return new WaitForSeconds(0.01f);
		}
		
		// With an online opponent, sends the ready signal and, if the game is not ready yet,
		// pauses play behind a wait screen.
		if(MultiplayerManager.Instance.HasOpponentData()) {
			OnlineMultiplayer multiplayer = null;
			GameObject trigger = GameObject.Find("ActionTrigger");
			if(trigger != null) {
				multiplayer = trigger.GetComponent<OnlineMultiplayer>();
			}
			if(multiplayer != null) {
				multiplayer.SendReadySignal();
				if(!multiplayer.IsGameReady()) {
					GameplayState.Instance.isGamePause = true;
					StartCoroutine(GameplayState.Instance.gameplayInterface.ShowBlackLayer());
					StartCoroutine(GameplayState.Instance.gameplayInterface.ShowWaitForOpponent());
					
					float start = Time.time;
					// The wait screen is always held for at least this long, even if the opponent
					// turns ready at once.
					yield return new WaitForSeconds(1.5f);
					// Polls about every 0.1 s. The 30 s limit is counted from start, so it
					// includes the 1.5 s minimum hold.
					while(!multiplayer.IsGameReady() && (Time.time - start) < 30f) {
						yield return new WaitForSeconds(0.0999999940395355f);
					}
					
					// On success, hides the wait screen, leaves the lobby and unpauses. On
					// timeout, isGamePause stays true and the exit-to-menu screen and screen input
					// are turned on instead.
					if(multiplayer.IsGameReady()) {
						StartCoroutine(GameplayState.Instance.gameplayInterface.HideWaitForOpponent());
						StartCoroutine(GameplayState.Instance.gameplayInterface.HideBlackLayer());
						
						MultiplayerManager.Instance.LeaveLobby();
						GameplayState.Instance.isGamePause = false;
					} else {
						GameplayState.Instance.gameplayInterface.SetWaitForOpponentToExit();
						StartCoroutine(GameplayState.Instance.gameplayInterface.ShowTimeOutExitToMenu());
						GameplayState.Instance.isEnableInputScreenInterface = true;
					}
				}
			}
		}
		
		FinishAtStartTargetPosition();
	}
	
	/// <summary>
	/// Ends the automatic start: clears isAutoStartAction, shows the side interface and turns its
	/// input on for this player, and shows the ghost.
	/// </summary>
	private void FinishAtStartTargetPosition() {
		GameplayState.Instance.isAutoStartAction = false;
		
		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE) {
			// Stage index 0 is the tutorial. There the side interface is not shown and its input
			// stays off in single-player and online races.
			if(PlayerState.Instance.indexStage != 0) {
				StartCoroutine(GameplayState.Instance.gameplayInterface.ShowSideInterface());
				GameplayState.Instance.isEnableInputSideTopInterface[0] = true;
				GameplayState.Instance.isEnableInputSideBottomInterface[0] = true;
			}
			
			if(PlayerState.Instance.indexStage == 1) { // Stage 2
				isEnablePlantsportationHelper = true;
			}
		} else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE) {
			// In local races each hero turns on only its own pair of side inputs.
			StartCoroutine(GameplayState.Instance.gameplayInterface.ShowSideInterface());
			GameplayState.Instance.isEnableInputSideTopInterface[playerIndex] = true;
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
		}
		
		heroGhost.SetActive(true);
	}
	
	/// <summary>
	/// Reports arrival when the hero's rounded coordinates on the two cross axes equal the
	/// target's, and the hero has reached or passed the target along its facing axis. Facing NORTH
	/// at (3, 0, 5.06) with target (3, 0, 5) counts as arrived.
	/// </summary>
	private bool IsArrivedAtStartTargetPosition() {
		if(currentDirection == Direction.NORTH) {
			if(Mathf.RoundToInt(heroTransform.position.x) == autoStartTargetPosition.x) {
				if(Mathf.RoundToInt(heroTransform.position.y) == autoStartTargetPosition.y) {
					if(heroTransform.position.z >= autoStartTargetPosition.z) {
						return true;
					}
				}
			}
		} else if(currentDirection == Direction.EAST) {
			if(heroTransform.position.x >= autoStartTargetPosition.x) {
				if(Mathf.RoundToInt(heroTransform.position.y) == autoStartTargetPosition.y) {
					if(Mathf.RoundToInt(heroTransform.position.z) == autoStartTargetPosition.z) {
						return true;
					}
				}
			}
		} else if(currentDirection == Direction.SOUTH) {
			if(Mathf.RoundToInt(heroTransform.position.x) == autoStartTargetPosition.x) {
				if(Mathf.RoundToInt(heroTransform.position.y) == autoStartTargetPosition.y) {
					if(heroTransform.position.z <= autoStartTargetPosition.z) {
						return true;
					}
				}
			}
		} else if(currentDirection == Direction.WEST) {
			if(heroTransform.position.x <= autoStartTargetPosition.x) {
				if(Mathf.RoundToInt(heroTransform.position.y) == autoStartTargetPosition.y) {
					if(Mathf.RoundToInt(heroTransform.position.z) == autoStartTargetPosition.z) {
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// True only for opposite pairs, such as NORTH and SOUTH. Equal or perpendicular directions
	/// give false.
	/// </summary>
	private bool IsReverseDirection(Direction direction1, Direction direction2) {
		if(direction1 == Direction.NORTH) {
			return direction2 == Direction.SOUTH;
		} else if(direction1 == Direction.EAST) {
			return direction2 == Direction.WEST;
		} else if(direction1 == Direction.SOUTH) {
			return direction2 == Direction.NORTH;
		} else if(direction1 == Direction.WEST) {
			return direction2 == Direction.EAST;
		}
		
		return false;
	}
	
	/// <summary>
	/// Handles one call of held direction input. The same direction as the facing runs, climbs or
	/// drops once the per-player delays have built up. A new direction starts a turn instead.
	/// </summary>
	public void HandleRun(Direction newDirection, Direction cameraSubtleRotateDirection) {
		if(newDirection == currentDirection) {
			// The run delay keeps adding up and is not cleared after a run, so once it passes
			// Constant.RUN_DELAY_DURATION every later call with the same direction runs at once.
			GameplayState.Instance.currentRunDurationDelay[playerIndex] += Time.deltaTime;
			if(GameplayState.Instance.stage.IsValidRun(heroTransform.position, newDirection)
				&& GameplayState.Instance.currentRunDurationDelay[playerIndex] >= Constant.RUN_DELAY_DURATION) {
				
				GameplayState.Instance.cameraGameplayFollow[playerIndex].SubtleRotate(cameraSubtleRotateDirection);
				
				Run();
				
				// Flips the per-player diagonal flag on every Run step taken here; RunClimb and
				// RunDrop flip it too when they finish.
				GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] = !GameplayState.Instance.isCurrentUpperDiagonal[playerIndex];
				GameplayState.Instance.currentClimbDropDurationDelay[playerIndex] = 0f;
			} else if(GameplayState.Instance.stage.IsValidClimb(heroTransform.position, newDirection)) {
				
				GameplayState.Instance.cameraGameplayFollow[playerIndex].SubtleRotate(cameraSubtleRotateDirection);
				
				// A climb or drop starts only after 0.18 s of held input in the same direction has
				// added up. Until then the hero idles, and HandleIdle also aligns a hero that is
				// off center.
				if(GameplayState.Instance.currentClimbDropDurationDelay[playerIndex] >= RUN_CLIMB_DROP_DELAY_DURATION) {
					StartCoroutine(RunClimb());
				} else {
					GameplayState.Instance.currentClimbDropDurationDelay[playerIndex] += Time.deltaTime;
					HandleIdle();
				}
			} else if(GameplayState.Instance.stage.IsValidDrop(heroTransform.position, newDirection)) {
				
				GameplayState.Instance.cameraGameplayFollow[playerIndex].SubtleRotate(cameraSubtleRotateDirection);
				
				if(GameplayState.Instance.currentClimbDropDurationDelay[playerIndex] >= RUN_CLIMB_DROP_DELAY_DURATION) {
					StartCoroutine(RunDrop());
				} else {
					GameplayState.Instance.currentClimbDropDurationDelay[playerIndex] += Time.deltaTime;
					HandleIdle();
				}
			} else {
				HandleIdle();
			}
		} else {
			// A turn resets the climb/drop delay. The run delay is kept during diagonal input so
			// the run can go on straight after the turn.
			StartCoroutine(RunOrient(newDirection));
			GameplayState.Instance.currentClimbDropDurationDelay[playerIndex] = 0f;
			if(!GameplayState.Instance.isRunDiagonal[playerIndex]) {
				GameplayState.Instance.currentRunDurationDelay[playerIndex] = 0f;
			}
		}
	}
	
	/// <summary>
	/// Moves the hero one step along currentDirection and picks the matching sound, face and
	/// animation. It marks the hero as no longer aligned, because it moves the hero off the cell
	/// center.
	/// </summary>
	public void Run() {
		isHeroAligned = false;
		// On a bow position the speed is halved and clamped to [0.02, 0.08]. At 60 fps that gives
		// 1.9 × 0.0167 ≈ 0.032, which stays inside the range.
		if(GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection)) {
			moveSpeed = RUN_BOW_SPEED * Time.deltaTime;
			// The clamp limits the step at extreme frame rates. At 10 fps a normal run would give
			// 0.38, which is clamped to 0.16.
			moveSpeed = Mathf.Clamp(moveSpeed, 0.02f, 0.08f);
			
			// A footstep starts only if none is playing and no turn, climb or drop has locked
			// footsteps.
			if(!SoundManager.Instance.IsFootstepPlaying() && !SoundManager.Instance.IsLockFootstepPlaying()) {
				StartCoroutine(SoundManager.Instance.PlayFootstep(heroSoundTransform.position, 0.32f));
			}
			
			if(currentCell.IsShake()) {
				heroExpression.ChangeExpression(HeroFace.PITIFUL);
				heroAnimation.CrossFade("RunShakeBow", Constant.CROSS_FADE_TIME);
			} else {
				heroExpression.ChangeExpression(HeroFace.RUN);
				heroAnimation.CrossFade("RunBow", Constant.CROSS_FADE_TIME);
			}
		} else {
			moveSpeed = RUN_NORMAL_SPEED * Time.deltaTime;
			moveSpeed = Mathf.Clamp(moveSpeed, 0.04f, 0.16f);
			
			if(!SoundManager.Instance.IsFootstepPlaying() && !SoundManager.Instance.IsLockFootstepPlaying()) {
				StartCoroutine(SoundManager.Instance.PlayFootstep(heroSoundTransform.position));
			}
			
			// During the automatic start the shaking animation is always used, even on steady
			// cells.
			if(currentCell.IsShake() || GameplayState.Instance.isAutoStartAction) {
				heroExpression.ChangeExpression(HeroFace.PITIFUL);
				heroAnimation.CrossFade("RunShakeNormal", Constant.CROSS_FADE_TIME);
			} else {
				heroExpression.ChangeExpression(HeroFace.RUN);
				heroAnimation.CrossFade(isRunNormal2 ? "RunNormal2" : "RunNormal1", Constant.CROSS_FADE_TIME);
			}
		}
		
		// Only the x or z coordinate changes; height changes only through RunClimb and RunDrop.
		if(currentDirection == Direction.NORTH) {
			heroTransform.position += new Vector3(0f, 0f, moveSpeed);
		} else if(currentDirection == Direction.EAST) {
			heroTransform.position += new Vector3(moveSpeed, 0f, 0f);
		} else if(currentDirection == Direction.SOUTH) {
			heroTransform.position += new Vector3(0f, 0f, -moveSpeed);
		} else if(currentDirection == Direction.WEST) {
			heroTransform.position += new Vector3(-moveSpeed, 0f, 0f);
		}
		
		// Passes the new position on to GameplayState.Instance.targetPositionForAlphaAction.
		GameplayState.Instance.targetPositionForAlphaAction = heroTransform.position;
	}
	
	/// <summary>
	/// Runs the hero forward to the next whole coordinate along its facing, so a hero between cells
	/// ends on a cell center. The flag says whether the caller controls the bottom-side input; when
	/// false, this coroutine turns the input off at the start and back on at the end.
	/// </summary>
	private IEnumerator RunAlign(bool isSkipEnableInputSideBottomInterface) {
		if(!isSkipEnableInputSideBottomInterface)
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		
		// Rounds up when moving toward positive axes and down toward negative ones. Facing NORTH
		// at z 3.4 gives 4, facing SOUTH gives 3. An exact whole z is already its own target, so
		// no step is taken.
		if(currentDirection == Direction.NORTH) {
			targetPosition = new Vector3(heroTransform.position.x, heroTransform.position.y, Mathf.Ceil(heroTransform.position.z));
		} else if(currentDirection == Direction.EAST) {
			targetPosition = new Vector3(Mathf.Ceil(heroTransform.position.x), heroTransform.position.y, heroTransform.position.z);
		} else if(currentDirection == Direction.SOUTH) {
			targetPosition = new Vector3(heroTransform.position.x, heroTransform.position.y, Mathf.Floor(heroTransform.position.z));
		} else if(currentDirection == Direction.WEST) {
			targetPosition = new Vector3(Mathf.Floor(heroTransform.position.x), heroTransform.position.y, heroTransform.position.z);
		}
		
		while(!IsAlignCenter()) {
			// While paused, the hero holds still and the pause is recorded. An undo ends the
			// alignment without snapping, because HandleUndo sets the position itself.
			while(GameplayState.Instance.isGamePause) {
				if(GameplayState.Instance.isGameUndo)
					yield break;
				isPauseWhileInMoveCellAnimation = true;
				yield return new WaitForSeconds(0.01f);
			}
			// Death, shock or dizziness stop the alignment where it is, and isHeroAligned stays
			// false.
			if(isHeroDeath || isHeroShock || isHeroDizzy)
				yield break;
			
			Run();
			yield return new WaitForSeconds(0.01f);
		}
		// Snaps the last overshoot away, since Run can step up to 0.16 past the target.
		heroTransform.position = targetPosition;
		// Random.Range(0, 100) gives 0 to 99, so 36 of the 100 values (0–35) pick RunNormal2.
		isRunNormal2 = Random.Range(0, 100) > 35 ? false : true;
		
		isHeroAligned = true;
		// Input is never turned back on after victory. Otherwise it is turned on if this coroutine
		// owns the input or no pause happened during the alignment.
		if(!isHeroVictory)
		if(!isSkipEnableInputSideBottomInterface || !isPauseWhileInMoveCellAnimation)
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
		isPauseWhileInMoveCellAnimation = false;
	}

	/// <summary>
	/// Uses ≥ or ≤ along the facing axis, so overshooting the target still counts as centered.
	/// </summary>
	private bool IsAlignCenter() {
		if(currentDirection == Direction.NORTH) {
			if(heroTransform.position.z >= targetPosition.z) {
				return true;
			}
		} else if(currentDirection == Direction.EAST) {
			if(heroTransform.position.x >= targetPosition.x) {
				return true;
			}
		} else if(currentDirection == Direction.SOUTH) {
			if(heroTransform.position.z <= targetPosition.z) {
				return true;
			}
		} else if(currentDirection == Direction.WEST) {
			if(heroTransform.position.x <= targetPosition.x) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Turns the hero to newDirection with an eased yaw. If the hero is off center, it only aligns,
	/// and the caller has to ask again. currentDirection changes only after the full turn, so Run
	/// and the validity checks keep using the old facing during the turn.
	/// </summary>
	private IEnumerator RunOrient(Direction newDirection) {
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		
		if(!isHeroAligned) {
			yield return StartCoroutine(RunAlign(true));
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
			yield break;
		}
		
		// Locks footsteps so Run calls during the turn start no footstep sounds.
		SoundManager.Instance.SetLockFootstepPlaying(true);
		
		currentOrientAngle = heroTransform.rotation.eulerAngles.y;
		if(newDirection == Direction.NORTH) {
			targetOrientAngle = 0f;
		} else if(newDirection == Direction.EAST) {
			targetOrientAngle = 90f;
		} else if(newDirection == Direction.SOUTH) {
			targetOrientAngle = 180f;
		} else if(newDirection == Direction.WEST) {
			targetOrientAngle = 270f;
		}
		
		// Chooses the short way round. From 270 to 0 the difference is −270, so the start becomes
		// −90 and the hero turns 90°, not 270°.
		if(targetOrientAngle - currentOrientAngle > 180f) {
			currentOrientAngle += 360f;
		} else if(targetOrientAngle - currentOrientAngle < -180f) {
			currentOrientAngle -= 360f;
		}
		
		// Passes newDirection on to GameplayState.Instance.targetDirectionForAlphaAction before
		// the turn starts.
		GameplayState.Instance.targetDirectionForAlphaAction = newDirection;
		
		if(GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection)) {
			heroAnimation.CrossFade("RunOrientBow", Constant.CROSS_FADE_TIME);
		} else {
			heroAnimation.CrossFade("RunOrientNormal", Constant.CROSS_FADE_TIME);
		}
		
		// Alpha-Omega Easing
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / (GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection) ? RUN_ORIENT_BOW_DURATION : RUN_ORIENT_NORMAL_DURATION))) {
			// The pause check has no flag for the pause, and an undo or death ends the turn early,
			// leaving the yaw partway and footsteps locked.
			while(GameplayState.Instance.isGamePause) {
				if(GameplayState.Instance.isGameUndo)
					yield break;
				yield return new WaitForSeconds(0.01f);
			}
			if(isHeroDeath)
				yield break;
			
			heroTransform.rotation = Quaternion.Euler(0f, Mathfx.EaseInOutQuad(currentOrientAngle, targetOrientAngle, i), 0f);
			yield return new WaitForSeconds(0.01f);
		}
		// Snaps to the exact angle, since the easing stops once i reaches 1 and may not land on
		// the target angle.
		heroTransform.rotation = Quaternion.Euler(0f, targetOrientAngle, 0f);
		
		currentDirection = newDirection;
		
		SoundManager.Instance.SetLockFootstepPlaying(false);
		
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
	}
	
	/// <summary>
	/// Moves the hero one cell forward and one up. Alignment is required first; if the hero is off
	/// center it only aligns and returns.
	/// </summary>
	private IEnumerator RunClimb() {
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		
		if(!isHeroAligned) {
			yield return StartCoroutine(RunAlign(true));
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
			yield break;
		}
		
		SoundManager.Instance.SetLockFootstepPlaying(true);
		
		heroExpression.ChangeExpression(HeroFace.SERIOUS);
		
		// Cleared for the whole climb so that a turn, climb or drop asked for during it only
		// aligns.
		isHeroAligned = false;
		
		currentPosition = heroTransform.position;
		
		// The target is one unit up and one unit forward from the current, already aligned,
		// position.
		if(currentDirection == Direction.NORTH) {
			targetPosition = new Vector3(heroTransform.position.x, heroTransform.position.y + 1f, heroTransform.position.z + 1);
		} else if(currentDirection == Direction.EAST) {
			targetPosition = new Vector3(heroTransform.position.x + 1, heroTransform.position.y + 1f, heroTransform.position.z);
		} else if(currentDirection == Direction.SOUTH) {
			targetPosition = new Vector3(heroTransform.position.x, heroTransform.position.y + 1f, heroTransform.position.z - 1f);
		} else if(currentDirection == Direction.WEST) {
			targetPosition = new Vector3(heroTransform.position.x - 1f, heroTransform.position.y + 1f, heroTransform.position.z);
		}
		
		// Passes the landing point of the climb on to
		// GameplayState.Instance.targetPositionForAlphaAction.
		GameplayState.Instance.targetPositionForAlphaAction = targetPosition;
		
		SoundManager.Instance.PlayNormal(SoundEffect.HERO_CLIMB, heroSoundTransform.localPosition);
		heroAnimation.CrossFade(isRunClimb2 ? "RunClimb2" : "RunClimb1", Constant.CROSS_FADE_TIME);
		
		// Alpha-Omega Easing
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / RUN_CLIMB_DURATION)) {
			while(GameplayState.Instance.isGamePause) {
				if(GameplayState.Instance.isGameUndo)
					yield break;
				isPauseWhileInMoveCellAnimation = true;
				yield return new WaitForSeconds(0.01f);
			}
			if(isHeroVictory || isHeroDeath)
				yield break;
			
			// x and z ease in and out, while y uses a cubic ease-out, so the hero rises quickly
			// and then levels off.
			heroTransform.position = new Vector3(Mathfx.EaseInOutQuad(currentPosition.x, targetPosition.x, i), Mathfx.EaseOutCubic(currentPosition.y, targetPosition.y, i), Mathfx.EaseInOutQuad(currentPosition.z, targetPosition.z, i));
			yield return new WaitForSeconds(0.01f);
		}
		heroTransform.position = targetPosition;
		// Alternates between the two climb animations on each climb that completes.
		isRunClimb2 = !isRunClimb2;
		
		isHeroAligned = true;
		
		SoundManager.Instance.SetLockFootstepPlaying(false);
		
		// If a pause happened during the climb, the input is not turned back on here, and the flag
		// is cleared for the next move.
		if(!isPauseWhileInMoveCellAnimation)
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
		isPauseWhileInMoveCellAnimation = false;
		
		// Flips the per-player diagonal flag, the same flag each Run step in HandleRun flips.
		GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] = !GameplayState.Instance.isCurrentUpperDiagonal[playerIndex];
	}
	
	/// <summary>
	/// Works like RunClimb but ends one unit lower, with the drop sound and drop animations.
	/// </summary>
	private IEnumerator RunDrop() {
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		
		if(!isHeroAligned) {
			yield return StartCoroutine(RunAlign(true));
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
			yield break;
		}
		
		SoundManager.Instance.SetLockFootstepPlaying(true);
		
		heroExpression.ChangeExpression(HeroFace.SERIOUS);
		
		isHeroAligned = false;
		
		currentPosition = heroTransform.position;
		
		if(currentDirection == Direction.NORTH) {
			targetPosition = new Vector3(heroTransform.position.x, heroTransform.position.y - 1f, heroTransform.position.z + 1f);
		} else if(currentDirection == Direction.EAST) {
			targetPosition = new Vector3(heroTransform.position.x + 1f, heroTransform.position.y - 1f, heroTransform.position.z);
		} else if(currentDirection == Direction.SOUTH) {
			targetPosition = new Vector3(heroTransform.position.x, heroTransform.position.y - 1f, heroTransform.position.z - 1f);
		} else if(currentDirection == Direction.WEST) {
			targetPosition = new Vector3(heroTransform.position.x - 1f, heroTransform.position.y - 1f, heroTransform.position.z);
		}
		
		GameplayState.Instance.targetPositionForAlphaAction = targetPosition;
		
		SoundManager.Instance.PlayNormal(SoundEffect.HERO_DROP, heroSoundTransform.localPosition, 0.32f);
		heroAnimation.CrossFade(isRunDrop2 ? "RunDrop2" : "RunDrop1", Constant.CROSS_FADE_TIME);
		
		// Alpha-Omega Easing
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / RUN_DROP_DURATION)) {
			while(GameplayState.Instance.isGamePause) {
				if(GameplayState.Instance.isGameUndo)
					yield break;
				isPauseWhileInMoveCellAnimation = true;
				yield return new WaitForSeconds(0.01f);
			}
			if(isHeroVictory || isHeroDeath)
				yield break;
			
			// y uses a cubic ease-in, so the fall starts slowly and speeds up, while x and z ease
			// as in RunClimb.
			heroTransform.position = new Vector3(Mathfx.EaseInOutQuad(currentPosition.x, targetPosition.x, i),Mathfx.EaseInCubic(currentPosition.y, targetPosition.y, i) , Mathfx.EaseInOutQuad(currentPosition.z, targetPosition.z, i));
			yield return new WaitForSeconds(0.01f);
		}
		heroTransform.position = targetPosition;
		isRunDrop2 = !isRunDrop2;
		
		isHeroAligned = true;
		
		SoundManager.Instance.SetLockFootstepPlaying(false);
		
		if(!isPauseWhileInMoveCellAnimation)
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
		isPauseWhileInMoveCellAnimation = false;
		
		GameplayState.Instance.isCurrentUpperDiagonal[playerIndex] = !GameplayState.Instance.isCurrentUpperDiagonal[playerIndex];
	}
	
	/// <summary>
	/// An aligned hero plays an idle pose chosen by bow and shaking cell; currentCell may be null
	/// here, so it is checked. A hero that is off center starts an alignment instead of idling.
	/// </summary>
	public void HandleIdle() {
		if(isHeroAligned) {
			if(GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection)) {
				if(currentCell != null && currentCell.IsShake()) {
					heroExpression.ChangeExpression(HeroFace.PITIFUL);
					heroAnimation.CrossFade("RunIdleShakeBow", Constant.CROSS_FADE_TIME);
				} else {
					heroExpression.ChangeExpression(HeroFace.NORMAL);
					heroAnimation.CrossFade("RunIdleBow", Constant.CROSS_FADE_TIME);
				}
			} else {
				if(currentCell != null && currentCell.IsShake()) {
					heroExpression.ChangeExpression(HeroFace.PITIFUL);
					heroAnimation.CrossFade("RunIdleShakeNormal", Constant.CROSS_FADE_TIME);
				} else {
					heroExpression.ChangeExpression(HeroFace.NORMAL);
					heroAnimation.CrossFade("RunIdleNormal", Constant.CROSS_FADE_TIME);
				}
			}
		} else {
			// Starts a new RunAlign on every call while the hero is off center.
			StartCoroutine(RunAlign(false));
		}
	}
	
	/// <summary>
	/// Starts the next half of a two-step plant. When it is not the source turn, a valid target in
	/// front is planted; alignment is not required, because the coroutine aligns first. On the
	/// source turn the hero must already be aligned. Returns true when a coroutine was started.
	/// </summary>
	public bool HandleRunAction() {
		if(!GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] && GameplayState.Instance.stage.IsValidPlantsportationTarget(heroTransform.position, currentDirection)) {
			StartCoroutine(RunActionPlantsportationTarget());
			return true;
		} else if(isHeroAligned && GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] && GameplayState.Instance.stage.IsValidPlantsportationSource(heroTransform.position, currentDirection)) {
			StartCoroutine(RunActionPlantsportationSource());
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Plays the failed-plant reaction when it is the source turn, the hero is aligned, and the
	/// stage reports an invalid source in front. Returns whether it did.
	/// </summary>
	public bool HandleRunActionUnable() {
		if(isHeroAligned && GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] && GameplayState.Instance.stage.IsInvalidPlantsportationSource(heroTransform.position, currentDirection)) {
			StartCoroutine(RunActionUnablePlantsportationSource());
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Plants the target. After an alignment the target is checked again, because the cell in front
	/// can change while the hero moves to center.
	/// </summary>
	private IEnumerator RunActionPlantsportationTarget() {
		if(!isHeroAligned) {
			yield return StartCoroutine(RunAlign(false));
			if(!GameplayState.Instance.stage.IsValidPlantsportationTarget(heroTransform.position, currentDirection)) {
				yield break;
			}
		}
		// Shock or dizziness cancel the plant before any state changes.
		if(isHeroShock || isHeroDizzy)
			yield break;
		
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		
		heroExpression.ChangeExpression(HeroFace.ACTION);
		
		StartCoroutine(heroEffectGameplay.InvokePlantsportationTarget(heroTransform.position, currentDirection));
		heroEffectGameplay.ShowArmPlant();
		// With the helper on, reaching the helper's target spot shows the source helper next.
		if(isEnablePlantsportationHelper && GameplayState.Instance.plantsportationHelper.IsPlantsportationTargetInPlace(heroEffectGameplay.GetPlantsportationTargetPosition())) {
			StartCoroutine(GameplayState.Instance.plantsportationHelper.ShowPlantsportationSourceHelper());
		}
		
		// Switches this player to the source turn. The next HandleRunAction then looks for a
		// source, and cancel, gatenia and fall know a target is pending.
		GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] = !GameplayState.Instance.isPlantsportationSourceTurn[playerIndex];
		
		// Puts a new target cell into the stage at the planted position and marks it.
		// HandleRunCancelAction, TriggerGatenia and HandleUndo later clear that slot.
		GameplayState.Instance.stage.SetCellNewPlantsportationTarget(heroEffectGameplay.GetPlantsportationTargetPosition());
		GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationTargetPosition()).SetPlantsportationTargetHere(true);
		
		SoundManager.Instance.PlayNormal(SoundEffect.PLANTSPORTATION_TARGET, heroSoundTransform.localPosition);
		
		if(GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection)) {
			heroAnimation.CrossFade("RunActionBow1", Constant.CROSS_FADE_TIME);
		} else {
			heroAnimation.CrossFade("RunActionNormal1", Constant.CROSS_FADE_TIME);
		}
		
		// Alpha-Omega Easing
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / RUN_ACTION_DURATION)) {
			// Unlike the other actions, this pause wait does not stop for an undo. Victory or
			// death end the action without turning input back on.
			while(GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			if(isHeroVictory || isHeroDeath)
				yield break;
			
			yield return new WaitForSeconds(0.01f);
		}
		
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
	}
	
	/// <summary>
	/// Plants the source and then moves the source cell into the pending target slot. It records
	/// undo data first, then leaves the source slot empty. Shaking of the moved cell follows the
	/// shatter area.
	/// </summary>
	private IEnumerator RunActionPlantsportationSource() {
		if(!isHeroAligned) {
			yield return StartCoroutine(RunAlign(false));
			if(!GameplayState.Instance.stage.IsValidPlantsportationSource(heroTransform.position, currentDirection)) {
				yield break;
			}
		}
		
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		
		heroExpression.ChangeExpression(HeroFace.ACTION);
		
		StartCoroutine(heroEffectGameplay.InvokePlantsportationSource(heroTransform.position, currentDirection));
		
		// Marks the source cell during the animation and clears the mark after it.
		GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationSourcePosition()).SetPlantsportationSourceHere(true);
		
		// Placing the source on the helper's spot ends the helper for this hero for good. In
		// single player it also runs the achievement check.
		if(isEnablePlantsportationHelper && GameplayState.Instance.plantsportationHelper.IsPlantsportationSourceInPlace(heroEffectGameplay.GetPlantsportationSourcePosition())) {
			isEnablePlantsportationHelper = false;
			GameplayState.Instance.plantsportationHelper.HidePlantsportationHelper();
			if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER) {
				AchievementReportManager.Instance.CheckPlantsportationForDummies();
			}
		}
		
		SoundManager.Instance.PlayNormal(SoundEffect.PLANTSPORTATION_SOURCE, heroSoundTransform.localPosition);
		
		if(GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection)) {
			heroAnimation.CrossFade("RunActionBow2", Constant.CROSS_FADE_TIME);
		} else {
			heroAnimation.CrossFade("RunActionNormal2", Constant.CROSS_FADE_TIME);
		}
		
		// Alpha-Omega Easing
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / RUN_ACTION_DURATION)) {
			while(GameplayState.Instance.isGamePause) {
				if(GameplayState.Instance.isGameUndo)
					yield break;
				
				yield return new WaitForSeconds(0.01f);
			}
			if(isHeroDeath)
				yield break;
			
			yield return new WaitForSeconds(0.01f);
		}
		// From here on, the move is carried out only if the animation ran to the end. An early
		// undo or death leaves the board unchanged.
		GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationSourcePosition()).SetPlantsportationSourceHere(false);
		GameplayState.Instance.heroStatus[playerIndex].AddPlantsportationDone();
		
		// Switches back to the target turn for the next plant.
		GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] = !GameplayState.Instance.isPlantsportationSourceTurn[playerIndex];
		
		heroEffectGameplay.HideArmPlant();
		heroEffectGameplay.BreakPlantsportationTarget();
		heroEffectGameplay.BreakPlantsportationSource();
		
		// Undo data holds the hero pose and both positions from before the cell move. HandleUndo
		// reverses the move in the opposite order.
		if(GameplayState.Instance.undoManager[playerIndex] != null) {
			GameplayState.Instance.undoManager[playerIndex].AddUndoData(heroTransform.position, currentDirection, heroEffectGameplay.GetPlantsportationTargetPosition(), heroEffectGameplay.GetPlantsportationSourcePosition());
		}
		
		// Moves the source cell's object to the target position. MoveCell then updates the stage
		// grid with both positions, and the source slot is emptied.
		GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationSourcePosition()).GetTransform().position = heroEffectGameplay.GetPlantsportationTargetPosition();
		GameplayState.Instance.stage.MoveCell(heroEffectGameplay.GetPlantsportationTargetPosition(), heroEffectGameplay.GetPlantsportationSourcePosition());
		GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationTargetPosition()).SetPlantsportationTargetHere(false);
		GameplayState.Instance.stage.SetCellNull(heroEffectGameplay.GetPlantsportationSourcePosition());
		
		// A cell moved into the shatter area while the shatter timer, rounded to whole units, is
		// above zero starts shaking and is shattered. Otherwise its shake flag is cleared.
		if(GameplayState.Instance.worldShatterController.IsInShatterArea(heroEffectGameplay.GetPlantsportationTargetPosition()) && Mathf.RoundToInt(GameplayState.Instance.worldShatterController.GetShatterCurrentTime()) > 0) {
			GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationTargetPosition()).SetShake(true);
			StartCoroutine(GameplayState.Instance.worldShatterController.Shatter(GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationTargetPosition()).GetTransform()));
		} else {
			GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationTargetPosition()).SetShake(false);
		}
		
		// This coroutine never sets the pause flag itself. It reads the value left by an
		// alignment, climb or drop coroutine.
		if(!isPauseWhileInMoveCellAnimation)
			GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
	}
	
	/// <summary>
	/// Plays the failed-plant reaction for RUN_ACTION_UNABLE_DURATION. It changes no board state
	/// and turns input back on at the end unless undo, victory or death cut it short.
	/// </summary>
	private IEnumerator RunActionUnablePlantsportationSource() {
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		
		heroExpression.ChangeExpression((Random.Range(0, 2) == 0) ? HeroFace.SERIOUS : HeroFace.NORMAL);
		
		SoundManager.Instance.PlayNormal(SoundEffect.PLANTSPORTATION_UNABLE, heroSoundTransform.localPosition);
		
		if(GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection)) {
			heroAnimation.CrossFade("RunActionUnableBow", Constant.CROSS_FADE_TIME);
		} else {
			heroAnimation.CrossFade("RunActionUnableNormal", Constant.CROSS_FADE_TIME);
		}
		
		// Alpha-Omega Easing
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / RUN_ACTION_UNABLE_DURATION)) {
			while(GameplayState.Instance.isGamePause) {
				if(GameplayState.Instance.isGameUndo)
					yield break;
				
				yield return new WaitForSeconds(0.01f);
			}
			if(isHeroVictory || isHeroDeath)
				yield break;
			
			yield return new WaitForSeconds(0.01f);
		}
		
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
	}
	
	/// <summary>
	/// Withdraws a pending target: clears the source turn, removes the arm plant and target effect,
	/// and empties the target slot that RunActionPlantsportationTarget filled. It does nothing if
	/// no target is pending.
	/// </summary>
	public void HandleRunCancelAction() {
		if(GameplayState.Instance.isPlantsportationSourceTurn[playerIndex]) {
			GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] = !GameplayState.Instance.isPlantsportationSourceTurn[playerIndex];
			
			heroEffectGameplay.HideArmPlant();
			heroEffectGameplay.BreakPlantsportationTarget();
			
			SoundManager.Instance.PlayNormal(SoundEffect.PLANTSPORTATION_CANCEL, heroSoundTransform.localPosition);
			
			// With the helper still on, shows the target helper again unless it is already active.
			if(isEnablePlantsportationHelper && !GameplayState.Instance.plantsportationHelper.IsPlantsportationTargetHelperActive()) {
				StartCoroutine(GameplayState.Instance.plantsportationHelper.ShowPlantsportationTargetHelper());
			}
			
			GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationTargetPosition()).SetPlantsportationTargetHere(false);
			GameplayState.Instance.stage.SetCellNull(heroEffectGameplay.GetPlantsportationTargetPosition());
		}
	}
	
	/// <summary>
	/// Restores the hero pose from the last undo entry and reverses that entry's cell move, then
	/// pops the entry. It does not check that undoManager[playerIndex] exists or holds data, so
	/// callers must check first.
	/// </summary>
	public void HandleUndo() {
		heroTransform.position = GameplayState.Instance.undoManager[playerIndex].GetLastUndoData().GetHeroPosition();
		currentDirection = GameplayState.Instance.undoManager[playerIndex].GetLastUndoData().GetHeroDirection();
		if(currentDirection == Direction.NORTH) {
			heroTransform.rotation = Quaternion.Euler(0f, 0f, 0f);
		} else if(currentDirection == Direction.EAST) {
			heroTransform.rotation = Quaternion.Euler(0f, 90f, 0f);
		} else if(currentDirection == Direction.SOUTH) {
			heroTransform.rotation = Quaternion.Euler(0f, 180f, 0f);
		} else if(currentDirection == Direction.WEST) {
			heroTransform.rotation = Quaternion.Euler(0f, 270f, 0f);
		}
		
		// Removes any plant effects before the board is restored.
		heroEffectGameplay.RemovePlantsportation();
		
		// A target planted after the recorded move is withdrawn too, the same way as in
		// HandleRunCancelAction.
		if(GameplayState.Instance.isPlantsportationSourceTurn[playerIndex]) {
			GameplayState.Instance.isPlantsportationSourceTurn[playerIndex] = !GameplayState.Instance.isPlantsportationSourceTurn[playerIndex];
			
			heroEffectGameplay.HideArmPlant();
			
			GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationTargetPosition()).SetPlantsportationTargetHere(false);
			GameplayState.Instance.stage.SetCellNull(heroEffectGameplay.GetPlantsportationTargetPosition());
		}
		
		// Reverses RunActionPlantsportationSource: the cell at the recorded target goes back to
		// the source position, the grid is updated, and the target slot is emptied.
		GameplayState.Instance.stage.GetCell(GameplayState.Instance.undoManager[playerIndex].GetLastUndoData().GetPlantsportationTargetPosition()).GetTransform().position = GameplayState.Instance.undoManager[playerIndex].GetLastUndoData().GetPlantsportationSourcePosition();
		GameplayState.Instance.stage.MoveCell(GameplayState.Instance.undoManager[playerIndex].GetLastUndoData().GetPlantsportationSourcePosition(), GameplayState.Instance.undoManager[playerIndex].GetLastUndoData().GetPlantsportationTargetPosition());
		GameplayState.Instance.stage.SetCellNull(GameplayState.Instance.undoManager[playerIndex].GetLastUndoData().GetPlantsportationTargetPosition());
		GameplayState.Instance.undoManager[playerIndex].RemoveLastUndoData();
	}
    
	/// <summary>
	/// Per-call reaction to the hero's surroundings, checked in a fixed order. It returns true when
	/// a pause starts, the hero is off the grid, falling, just won, shocked or dizzy. It returns
	/// false once the normal checks have run and the hero-above marks are updated.
	/// </summary>
	public bool HandleTrigger() {
		if(TriggerPause()) return true;
		
		TriggerMiniHero();
		if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
			TriggerHeroGhost();
		
		TriggerUndoButton();
		
		// currentCell is refreshed here and read by the trigger checks below and by Run,
		// HandleIdle and ShockAction.
		currentCell = GameplayState.Instance.stage.GetCellBelow(heroTransform.position);
		if(currentCell == null) return true;
		
		if(TriggerFall()) return true;
		
		if(TriggerAlmightreeSeedling()) return true;
		
		TriggerTime();
		// Help is checked on the tutorial stage, or on later stages once the side top input for
		// player 0 is on, and never with an online opponent.
		if((PlayerState.Instance.indexStage > 0 && GameplayState.Instance.isEnableInputSideTopInterface[0])
			|| PlayerState.Instance.indexStage == 0) // Tutorial
			if(!MultiplayerManager.Instance.HasOpponentData())
				TriggerHelp();
		TriggerSunsphere();
		TriggerGatenia();
		
		if(TriggerDandelishock()) return true;
		
		if(TriggerCoconabullet()) return true;
		
		// Moves the hero-above mark only when the hero reaches a different cell.
		if(!currentCell.IsSameCell(previousCell)) {
			currentCell.SetHeroAbove(true);
			previousCell.SetHeroAbove(false);
			previousCell = currentCell;
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns true only on the call where a game pause starts. The resume call and later calls
	/// during the same pause return false.
	/// </summary>
	private bool TriggerPause() {
		if(GameplayState.Instance.isGamePause && !isHeroPause) {
			PauseAnimation();
			return true;
		} else if(!GameplayState.Instance.isGamePause && isHeroPause) {
			ResumeAnimation();
			return false;
		}
		return false;
	}
	
	/// <summary>
	/// Sends the hero's local coordinate along the stage's shattering axis to the mini-hero
	/// display; any axis other than X or Y uses z.
	/// </summary>
	private void TriggerMiniHero() {
		GameplayState.Instance.gameplayInterface.MoveMiniHero(StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.X_AXIS?
																heroTransform.localPosition.x:
																StageSetting.Instance.shatteringAxis[PlayerState.Instance.indexStage] == ShatteringAxis.Y_AXIS?
																heroTransform.localPosition.y:
																heroTransform.localPosition.z, playerIndex);
	}
	
	/// <summary>
	/// Player 0's ghost sits at its position plus the offset, player 1's at its position minus it.
	/// On an X-axis stage player 0 at (2, 0, 3) puts its ghost at (2, 0, 203).
	/// </summary>
	public void TriggerHeroGhost() {
		if(playerIndex == 0) {
			heroGhostTransform.localPosition = heroTransform.position + heroGhostOffsetPosition;
		} else {
			heroGhostTransform.localPosition = heroTransform.position - heroGhostOffsetPosition;
		}
	}
	
	/// <summary>
	/// Drops the newest undo entry if the hero position or either plant position in it lies in the
	/// fall area. At most one entry is dropped per call.
	/// </summary>
	private void TriggerUndoButton() {
		if(GameplayState.Instance.undoManager == null || isHeroShock || isHeroDizzy)
			return;
		
		if(GameplayState.Instance.undoManager[playerIndex] != null && !GameplayState.Instance.undoManager[playerIndex].IsUndoDataEmpty())
		if(GameplayState.Instance.worldShatterController.IsInFallArea(GameplayState.Instance.undoManager[playerIndex].GetLastUndoData().GetHeroPosition())
			|| GameplayState.Instance.worldShatterController.IsInFallArea(GameplayState.Instance.undoManager[playerIndex].GetLastUndoData().GetPlantsportationTargetPosition())
			|| GameplayState.Instance.worldShatterController.IsInFallArea(GameplayState.Instance.undoManager[playerIndex].GetLastUndoData().GetPlantsportationSourcePosition())) {
			GameplayState.Instance.undoManager[playerIndex].RemoveLastUndoData();
		}
	}
	
	/// <summary>
	/// A fall is set once and is never cleared here. Every later call returns true.
	/// </summary>
	private bool TriggerFall() {
		if(!isHeroDeath && currentCell.IsFall()) {
			isHeroDeath = true;
			heroExpression.ChangeExpression(HeroFace.BAD_DREAM);
			heroAnimation.CrossFade("RunFall", Constant.CROSS_FADE_TIME);
			// A pending target is dropped along with the arm plant. The stage's target slot is not
			// emptied here.
			if(GameplayState.Instance.isPlantsportationSourceTurn[playerIndex]) {
				heroEffectGameplay.HideArmPlant();
				heroEffectGameplay.BreakPlantsportationTarget();
			}
			return true;
		} else if(isHeroDeath) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Returns true only on the call where victory begins. After that, isHeroVictory stops time
	/// counting and, in the coroutines that check it, blocks further actions.
	/// </summary>
	private bool TriggerAlmightreeSeedling() {
		if(!isHeroVictory && currentCell.IsAlmightreeSeedlingNext()) {
			isHeroVictory = true;
			// Stops every coroutine on this component, including movement, plant effects and
			// footstep sounds started through it, so none can act after the win.
			StopAllCoroutines();
			StartCoroutine(VictoryAction());
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Aligns if needed, then plays tired, resurrect and arm-plant phases. After alignment the
	/// sequence lasts 1.7 + 1.2 + 10.8 = 13.7 s and ends in the tired idle pose.
	/// </summary>
	private IEnumerator VictoryAction() {
		if(!isHeroAligned) {
			yield return StartCoroutine(RunAlign(true));
		}
		
		heroExpression.ChangeExpression((Random.Range(0, 2) == 0) ? HeroFace.SERIOUS : HeroFace.NORMAL);
		heroAnimation.CrossFade("RunTired", Constant.CROSS_FADE_TIME);
		yield return new WaitForSeconds(RUN_TIRED_DURATION);
		
		heroExpression.ChangeExpression(HeroFace.SLEEP);
		heroAnimation.CrossFade("RunResurrect", Constant.CROSS_FADE_TIME);
		yield return new WaitForSeconds(HOLD_ARM_PLANT_VICTORY_DURATION);
		
		SoundManager.Instance.PlayPriority(SoundEffect.ALMIGHTREE_SEEDLING_RESURRECT, heroSoundTransform.localPosition);
		heroExpression.ChangeExpression(HeroFace.MEDIUM_PAIN);
		heroEffectGameplay.ShowArmPlant();
		yield return new WaitForSeconds(RESURRECT_DURATION);
		
		heroExpression.ChangeExpression((Random.Range(0, 2) == 0) ? HeroFace.SERIOUS : HeroFace.NORMAL);
		heroEffectGameplay.HideArmPlant();
		heroAnimation.CrossFade("RunIdleTired", Constant.CROSS_FADE_TIME);
	}
	
	/// <summary>
	/// Adds elapsed time to this player's status on every call until victory.
	/// </summary>
	private void TriggerTime() {
		if(!isHeroVictory) GameplayState.Instance.heroStatus[playerIndex].AddTimeElapsed();
	}
	
	/// <summary>
	/// Sets the flag that outside code reads through IsShowHelp and clears with SetShowHelpFalse.
	/// It is set only while the help has not been marked done.
	/// </summary>
	private void TriggerHelp() {
		if(currentCell.IsHelpHere() && !GameplayState.Instance.isHelpDone) {
			isShowHelp = true;
		}
	}
	
	/// <summary>
	/// Standing under a sunsphere resets the dock-in timer. While the dock is shown, the timer is
	/// updated, and once it drops below zero the dock is hidden and the timer reset.
	/// </summary>
	private void TriggerSunsphere() {
		if(currentCell.IsSunsphereAbove()) {
			GameplayState.Instance.heroStatus[playerIndex].ResetSunsphereDockInTime();
		}
		if(GameplayState.Instance.gameplayInterface.IsSunsphereDockIn()) {
			GameplayState.Instance.heroStatus[playerIndex].UpdateSunsphereDockInTime();
			if(GameplayState.Instance.heroStatus[playerIndex].GetSunsphereDockInTime() < 0f) {
				StartCoroutine(GameplayState.Instance.gameplayInterface.HideSunsphereDock());
				GameplayState.Instance.heroStatus[playerIndex].ResetSunsphereDockInTime();
			}
		}
	}
	
	/// <summary>
	/// Stepping onto a gatenia cell while a target is pending removes the arm plant and the target
	/// effect and empties the target slot. Unlike HandleRunCancelAction, it keeps the source turn
	/// flag set.
	/// </summary>
	private void TriggerGatenia() {
		if(currentCell.IsGateniaHere() && GameplayState.Instance.isPlantsportationSourceTurn[playerIndex]) {
			heroEffectGameplay.HideArmPlant();
			heroEffectGameplay.BreakPlantsportationTarget();
			
			GameplayState.Instance.stage.GetCell(heroEffectGameplay.GetPlantsportationTargetPosition()).SetPlantsportationTargetHere(false);
			GameplayState.Instance.stage.SetCellNull(heroEffectGameplay.GetPlantsportationTargetPosition());
		}
	}
	
	/// <summary>
	/// Starts a shock only once per shock; it returns true for as long as ShockAction keeps
	/// isHeroShock set.
	/// </summary>
	private bool TriggerDandelishock() {
		if(!isHeroShock && currentCell.IsDandelishockActive()) {
			isHeroShock = true;
			StartCoroutine(ShockAction());
			return true;
		}
		return isHeroShock;
	}
	
	/// <summary>
	/// Counts an injury and keeps the shock animation going while the cell under the hero stays
	/// active. It then plays a one-second recovery and turns input back on. Death ends it with
	/// isHeroShock still set.
	/// </summary>
	private IEnumerator ShockAction() {
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		
		GameplayState.Instance.heroStatus[playerIndex].AddInjuryTime();
		
		heroExpression.ChangeExpression(HeroFace.HIGH_PAIN);
		SoundManager.Instance.PlayPriority(SoundEffect.DANDELISHOCK_HIT, heroSoundTransform.position, 0f, true);
		// currentCell is refreshed by HandleTrigger, so this loop ends when the hero's cell stops
		// being active.
		while(currentCell != null && currentCell.IsDandelishockActive()) {
			if(isHeroDeath) {
				yield break;
			}
			if(GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection)) {
				heroAnimation.CrossFade("RunShockBow", Constant.CROSS_FADE_TIME);
			} else {
				heroAnimation.CrossFade("RunShockNormal", Constant.CROSS_FADE_TIME);
			}
			yield return new WaitForSeconds(0.01f);
		}
		
		heroExpression.ChangeExpression(HeroFace.LOOK_BEHIND);
		SoundManager.Instance.StopPriority(SoundEffect.DANDELISHOCK_HIT);
		if(GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection)) {
			heroAnimation.CrossFade("RunRecoverBow", Constant.CROSS_FADE_TIME);
		} else {
			heroAnimation.CrossFade("RunRecoverNormal", Constant.CROSS_FADE_TIME);
		}
		
		// Alpha-Omega Easing
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / RUN_RECOVER_DURATION)) {
			while(GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			if(isHeroDeath)
				yield break;
			
			yield return new WaitForSeconds(0.01f);
		}
		
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
		
		// Cleared last, so TriggerDandelishock keeps reporting true until the recovery has
		// finished.
		isHeroShock = false;
	}
	
	/// <summary>
	/// Unlike TriggerDandelishock, this starts a new DizzyAction on every call while the cell
	/// reports a coconabullet above, even if the hero is already dizzy.
	/// </summary>
	private bool TriggerCoconabullet() {
		if(currentCell.IsCoconabulletAbove()) {
			isHeroDizzy = true;
			StartCoroutine(DizzyAction());
			return true;
		}
		return isHeroDizzy;
	}
	
	/// <summary>
	/// Counts an injury, plays dizzy then recovery, turns input back on and clears isHeroDizzy. A
	/// newer call takes over from a running one: it sets isDizzyActionCalledAgain and waits, and
	/// the older one sees the flag, clears it and exits without turning input on. The newer one
	/// then starts the full 1.5 s plus 1 s sequence again.
	/// </summary>
	private IEnumerator DizzyAction() {
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = false;
		
		// isDizzyActionProcessing stays true from the first start until a sequence finishes
		// uninterrupted, so any call made before then asks the running one to stop.
		if(isDizzyActionProcessing) {
			isDizzyActionCalledAgain = true;
		}
		// Waits until the older DizzyAction has cleared the flag while leaving.
		while(isDizzyActionCalledAgain) {
			yield return new WaitForSeconds(0.01f);
		}
		
		isDizzyActionProcessing = true;
		
		GameplayState.Instance.heroStatus[playerIndex].AddInjuryTime();
		
		heroExpression.ChangeExpression(HeroFace.HIGH_PAIN);
		SoundManager.Instance.PlayPriority(SoundEffect.COCONACANNON_HIT, heroSoundTransform.localPosition);
		if(GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection)) {
			heroAnimation.CrossFade("RunDizzyBow", Constant.CROSS_FADE_TIME);
		} else {
			heroAnimation.CrossFade("RunDizzyNormal", Constant.CROSS_FADE_TIME);
		}
		
		// Alpha-Omega Easing
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / RUN_DIZZY_DURATION)) {
			while(GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			if(isHeroDeath)
				yield break;
			
			// Checked on every step so an older sequence gives way within about one step of being
			// replaced.
			if(isDizzyActionCalledAgain) {
				isDizzyActionCalledAgain = false;
				yield break;
			}
			yield return new WaitForSeconds(0.01f);
		}
		
		heroExpression.ChangeExpression((Random.Range(0, 2) == 0) ? HeroFace.CONFUSED : HeroFace.MEDIUM_PAIN);
		if(GameplayState.Instance.stage.IsValidBow(heroTransform.position, currentDirection)) {
			heroAnimation.CrossFade("RunRecoverBow", Constant.CROSS_FADE_TIME);
		} else {
			heroAnimation.CrossFade("RunRecoverNormal", Constant.CROSS_FADE_TIME);
		}
		
		// Alpha-Omega Easing
		for(float i = 0f; i < 1f; i += Time.deltaTime * (1f / RUN_RECOVER_DURATION)) {
			while(GameplayState.Instance.isGamePause) {
				yield return new WaitForSeconds(0.01f);
			}
			if(isHeroDeath)
				yield break;
			
			if(isDizzyActionCalledAgain) {
				isDizzyActionCalledAgain = false;
				yield break;
			}
			yield return new WaitForSeconds(0.01f);
		}
		
		// A last check covers a replacement that arrived after the final easing step.
		if(isDizzyActionCalledAgain) {
			isDizzyActionCalledAgain = false;
			yield break;
		}
		
		// Only a sequence that ran to the end clears these flags, so input stays off until the
		// newest hit has worn off.
		isDizzyActionProcessing = false;
		
		GameplayState.Instance.isEnableInputSideBottomInterface[playerIndex] = true;
		
		isHeroDizzy = false;
	}
	
	/// <summary>
	/// Lets outside code clear the flag set by TriggerHelp once the help has been handled.
	/// </summary>
	public void SetShowHelpFalse() {
		isShowHelp = false;
	}
	
	public bool IsShowHelp() {
		return isShowHelp;
	}
	
	/// <summary>
	/// Lets outside code see whether a pause happened during an alignment, climb or drop still in
	/// progress.
	/// </summary>
	public bool IsPauseWhileInMoveCellAnimation() {
		return isPauseWhileInMoveCellAnimation;
	}
	
	public bool IsHeroDeath() {
		return isHeroDeath;
	}
	
	/// <summary>
	/// Lets outside code set or clear victory. Clearing it lets TriggerAlmightreeSeedling start
	/// VictoryAction again.
	/// </summary>
	public void SetHeroVictory(bool isHeroVictory) {
		this.isHeroVictory = isHeroVictory;
	}
	
	public bool IsHeroVictory() {
		return isHeroVictory;
	}
	
	public bool IsHeroAligned() {
		return isHeroAligned;
	}
	
	public Direction GetCurrentDirection() {
		return currentDirection;
	}
	
	/// <summary>
	/// Freezes every cached hero clip and every ghost clip by setting speed to 0, and records the
	/// frozen state for TriggerPause.
	/// </summary>
	private void PauseAnimation() {
		foreach(AnimationState state in heroAnimationState) state.speed = 0f;
		foreach(AnimationState state in heroGhostAnimation) state.speed = 0f;
		isHeroPause = true;
	}
	
	/// <summary>
	/// Resets every hero and ghost clip to normal speed 1 and clears the frozen state.
	/// </summary>
	private void ResumeAnimation() {
		foreach(AnimationState state in heroAnimationState) state.speed = 1f;
		foreach(AnimationState state in heroGhostAnimation) state.speed = 1f;
		isHeroPause = false;
	}
	
}
