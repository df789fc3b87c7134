/*
 * Drives one projectile fired by a cannon plant. Start hides the bullet, detaches it from its
 * parent and records a launch point 0.55 above the parent. The cannon passes speed, range and
 * direction through SetCoconabulletProperty, then runs Shoot for each shot. Shoot moves the bullet
 * along one axis until IsBreakCondition reports range, stage edge, a non-plant block or the hero.
 * It then clears the cell marks, plays the break animation, shrinks the bullet and hides it again.
 * Pause handling mirrors the plant controllers, with isAlreadyPause making each helper run once
 * per pause.
 */
using UnityEngine;
using System.Collections;

public class CoconabulletController : MonoBehaviour
{
	private const float BREAK_DURATION = 0.5f;

	private Transform				bulletTransform;
	private Animation				bulletAnimation;
	private AnimationState[]		bulletAnimationState;

	private ParticleSystem			flameParticle;

	private float					bulletSpeed;
	private float					bulletDistance;
	private Direction				bulletDirection;

	private Vector3					startPosition;

	private float					moveSpeed;
	private float					currentDistance;

	private Cell					cell;

	private int						playerIndex;

	private bool					isAlreadyPause;

	public CoconabulletController()
	{
	}

	public void Awake()
	{
		bulletTransform				= transform;
		bulletAnimation				= GetComponent<Animation>();

		int index					= 0;
		bulletAnimationState		= new AnimationState[bulletAnimation.GetClipCount()];
		foreach(AnimationState state in bulletAnimation)
		{
			bulletAnimationState[index++] = state;
		}

		flameParticle				= GetComponentInChildren<ParticleSystem>();

		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			playerIndex				= 0;
		}
		else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			// In local two-player races the player index is parsed from the great-grandparent's
			// name, taking the characters from the seventh one on, minus one. In any other mode it
			// stays 0.
			playerIndex				= int.Parse(bulletTransform.parent.parent.parent.name.Substring(6)) - 1;
		}
	}

	public void Start()
	{
		// Detaching from the parent makes later movement happen in world space, independent of the
		// parent's transform. The bullet stays hidden until Shoot activates it.
		gameObject.SetActive(false);

		Vector3 temp				= bulletTransform.parent.position;
		bulletTransform.parent 		= null;
		bulletTransform.position 	= temp + new Vector3(0.0f, 0.55f, 0.0f);

		startPosition				= bulletTransform.position;
	}

	/// <summary>
	/// Must be called before Shoot; the cannon does this in its Start. Until then speed and
	/// distance are 0, which would end a shot on the first distance check.
	/// </summary>
	public void SetCoconabulletProperty(float bulletSpeed, float bulletDistance, Direction bulletDirection)
	{
		this.bulletSpeed			= bulletSpeed;
		this.bulletDistance			= bulletDistance;
		this.bulletDirection		= bulletDirection;
	}

	public IEnumerator Shoot()
	{
		// Each shot starts from the recorded launch point at full scale, so a bullet can be fired
		// again after a previous shot shrank it to zero.
		bulletTransform.position	= startPosition;
		bulletTransform.localScale	= Vector3.one;
		bulletAnimation.Play("Spin");

		currentDistance				= 0.0f;

		gameObject.SetActive(true);
		flameParticle.Play();

		while(true)
		{
			while(GameplayState.Instance.isGamePause)
			{
				if(!isAlreadyPause)
				{
					PauseAnimation();
				}
				yield return new WaitForSeconds(0.01f);
			}

			if(isAlreadyPause)
			{
				ResumeAnimation();
			}

			if(IsBreakCondition())
			{
				break;
			}

			// The step is per loop pass, scaled by the frame time. For example, with bulletSpeed 4
			// and a 0.02 s frame, the bullet moves 0.08 units along its axis.
			moveSpeed				= bulletSpeed * Time.deltaTime;

			if(bulletDirection == Direction.NORTH)
			{
				bulletTransform.position 	+= new Vector3(0.0f, 0.0f, moveSpeed);
			}
			else if(bulletDirection == Direction.EAST)
			{
				bulletTransform.position 	+= new Vector3(moveSpeed, 0.0f, 0.0f);
			}
			else if(bulletDirection == Direction.SOUTH)
			{
				bulletTransform.position 	+= new Vector3(0.0f, 0.0f, -moveSpeed);
			}
			else if(bulletDirection == Direction.WEST)
			{
				bulletTransform.position 	+= new Vector3(-moveSpeed, 0.0f, 0.0f);
			}

			// currentDistance adds up the step lengths. With bulletDistance 3 the flight stops
			// once about 3 units have been covered.
			currentDistance			+= moveSpeed;

			yield return new WaitForSeconds(0.01f);
		}

		yield return new WaitForSeconds(0.01f);

		// Clears the coconabullet-above flag on the cell below the bullet and on its four
		// orthogonal neighbours, one unit lower. This undoes the marks IsBreakCondition sets on a
		// hero hit and runs after every flight, hit or not.
		cell 						= GameplayState.Instance.stage.GetCellBelow(bulletTransform.position + new Vector3(0.0f, -1.0f, 0.0f));
		if(cell != null)
		{
			cell.SetCoconabulletAbove(false);
		}

		cell 						= GameplayState.Instance.stage.GetCellBelow(bulletTransform.position + new Vector3(1.0f, -1.0f, 0.0f));
		if(cell != null)
		{
			cell.SetCoconabulletAbove(false);
		}

		cell 						= GameplayState.Instance.stage.GetCellBelow(bulletTransform.position + new Vector3(-1.0f, -1.0f, 0.0f));
		if(cell != null)
		{
			cell.SetCoconabulletAbove(false);
		}

		cell 						= GameplayState.Instance.stage.GetCellBelow(bulletTransform.position + new Vector3(0.0f, -1.0f, 1.0f));
		if(cell != null)
		{
			cell.SetCoconabulletAbove(false);
		}

		cell 						= GameplayState.Instance.stage.GetCellBelow(bulletTransform.position + new Vector3(0.0f, -1.0f, -1.0f));
		if(cell != null)
		{
			cell.SetCoconabulletAbove(false);
		}

		bulletTransform.Translate(0.1f * -Vector3.left);
		bulletAnimation.CrossFade("Break", Constant.CROSS_FADE_TIME);

		// The break lasts BREAK_DURATION (0.5 s). Each pass adds deltaTime / 0.5 to t and shrinks
		// the scale via Mathfx.Linear from 1 toward 0.
		for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / BREAK_DURATION))
		{
			while(GameplayState.Instance.isGamePause)
			{
				if(!isAlreadyPause)
				{
					PauseAnimation();
				}
				yield return new WaitForSeconds(0.01f);
			}

			if(isAlreadyPause)
			{
				ResumeAnimation();
			}

			bulletTransform.localScale = Mathfx.Linear(1.0f, 0.0f, t) * Vector3.one;

			yield return new WaitForSeconds(0.01f);
		}

		// The loop exits before applying t = 1, so the scale is set to exactly zero here before
		// the flame stops and the object is hidden.
		bulletTransform.localScale 	= Vector3.zero;
		flameParticle.Stop();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The checks run in order: range reached, outside the stage on x or z, a non-plant block
	/// below, then contact with this player's hero. The first match ends the flight.
	/// </summary>
	private bool IsBreakCondition()
	{
		if(currentDistance >= bulletDistance)
		{
			return true;
		}

		// The stage bound is rounded to an integer and reduced by one. For example, a bound x of
		// 10 ends the flight once x reaches 9, or once x goes below 0.
		if(bulletTransform.position.x < 0 || bulletTransform.position.x >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].x) - 1)
		{
			return true;
		}

		if(bulletTransform.position.z < 0 || bulletTransform.position.z >= Mathf.RoundToInt(StageSetting.Instance.stageBound[PlayerState.Instance.indexStage].z) - 1)
		{
			return true;
		}

		// Only PLANT cells let the shot pass; any other block type under it ends the flight.
		if(GameplayState.Instance.stage.GetCellBelow(bulletTransform.position) != null && GameplayState.Instance.stage.GetCellBelow(bulletTransform.position).GetBlockType() != BlockType.PLANT)
		{
			return true;
		}

		// A squared distance below 0.5 means the bullet is within about 0.71 units of the hero.
		if((bulletTransform.position - GameplayState.Instance.heroTransform[playerIndex].position).sqrMagnitude < 0.5f)
		{
			// On a hit, the cell below and its four orthogonal neighbours are marked as having the
			// bullet above. Shoot clears these marks after the loop ends.
			cell 						= GameplayState.Instance.stage.GetCellBelow(bulletTransform.position + new Vector3(0.0f, -1.0f, 0.0f));
			if(cell != null)
			{
				cell.SetCoconabulletAbove(true);
			}

			cell 						= GameplayState.Instance.stage.GetCellBelow(bulletTransform.position + new Vector3(1.0f, -1.0f, 0.0f));
			if(cell != null)
			{
				cell.SetCoconabulletAbove(true);
			}

			cell 						= GameplayState.Instance.stage.GetCellBelow(bulletTransform.position + new Vector3(-1.0f, -1.0f, 0.0f));
			if(cell != null)
			{
				cell.SetCoconabulletAbove(true);
			}

			cell 						= GameplayState.Instance.stage.GetCellBelow(bulletTransform.position + new Vector3(0.0f, -1.0f, 1.0f));
			if(cell != null)
			{
				cell.SetCoconabulletAbove(true);
			}

			cell 						= GameplayState.Instance.stage.GetCellBelow(bulletTransform.position + new Vector3(0.0f, -1.0f, -1.0f));
			if(cell != null)
			{
				cell.SetCoconabulletAbove(true);
			}

			return true;
		}

		return false;
	}

	private void PauseAnimation()
	{
		foreach(AnimationState state in bulletAnimationState)
		{
			state.speed					= 0.0f;
		}

		if(flameParticle.IsAlive())
		{
			flameParticle.Pause();
		}

		isAlreadyPause					= true;
	}

	private void ResumeAnimation()
	{
		foreach(AnimationState state in bulletAnimationState)
		{
			state.speed					= 1.0f;
		}

		if(flameParticle.IsAlive())
		{
			flameParticle.Play();
		}

		isAlreadyPause					= false;
	}
}
