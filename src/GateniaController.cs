/*
 * Turns a plant into a gate that reacts when the hero stands on it. Start marks the cell at the
 * parent's position as holding this plant and begins Control. Control polls every 0.01 s until the
 * cell falls. When the hero is above and the shared source-turn flag for this player is set, it
 * clears that flag and plays the active animation for one second before idling. The pause check
 * freezes animations and keeps isAlreadyPause in step.
 */
using UnityEngine;
using System.Collections;

public class GateniaController : MonoBehaviour
{
	private const float ACTIVE_DURATION = 1.0f;

	private Transform				plantTransform;
	private Animation				plantAnimation;
	private AnimationState[]		plantAnimationState;

	private Cell					cell;

	private int						playerIndex;

	private bool					isAlreadyPause;

	public GateniaController()
	{
	}

	public void Awake()
	{
		plantTransform				= transform;
		plantAnimation				= GetComponent<Animation>();

		int index					= 0;
		plantAnimationState			= new AnimationState[plantAnimation.GetClipCount()];
		foreach(AnimationState state in plantAnimation)
		{
			plantAnimationState[index++] = state;
		}
		
		plantAnimation.CrossFade("Idle", Constant.CROSS_FADE_TIME);

		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			playerIndex				= 0;
		}
		else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			// In local two-player races the player index is parsed from the great-grandparent's
			// name, taking the characters from the seventh one on, minus one. Otherwise it stays
			// 0.
			playerIndex				= int.Parse(plantTransform.parent.parent.parent.name.Substring(6)) - 1;
		}
	}

	public void Start()
	{
		cell						= GameplayState.Instance.stage.GetCell(plantTransform.parent.position);
		// The cell is marked at start and this class never unmarks it, even after the cell falls.
		cell.SetGateniaHere(true);

		StartCoroutine(Control());
	}

	private IEnumerator Control()
	{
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

			if(cell.IsFall())
			{
				yield break;
			}
			
			// Both conditions must hold. While the flag is already false, a hero standing here
			// does not trigger the gate again.
			if(cell.IsHeroAbove() && GameplayState.Instance.isPlantsportationSourceTurn[playerIndex])
			{
				// This branch runs only when the flag is true, so the negation always sets it to
				// false. This class only clears it.
				GameplayState.Instance.isPlantsportationSourceTurn[playerIndex]	= !GameplayState.Instance.isPlantsportationSourceTurn[playerIndex];

				plantAnimation.CrossFade("Active", Constant.CROSS_FADE_TIME);

				for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / ACTIVE_DURATION))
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

					yield return new WaitForSeconds(0.01f);
				}

				plantAnimation.CrossFade("Idle", Constant.CROSS_FADE_TIME);
			}

			yield return new WaitForSeconds(0.01f);
		}
	}

	private void PauseAnimation()
	{
		foreach(AnimationState state in plantAnimationState)
		{
			state.speed					= 0.0f;
		}

		isAlreadyPause					= true;
	}

	private void ResumeAnimation()
	{
		foreach(AnimationState state in plantAnimationState)
		{
			state.speed					= 1.0f;
		}

		isAlreadyPause					= false;
	}
}
