/*
 * Grows a seedling once the hero stands on a cell beside it. Start looks up the four cells
 * orthogonally next to the parent's position and flags each as next to a seedling. The Control
 * coroutine then polls them every 0.01 s. On the first flagged cell with the hero above, it waits,
 * plays the rise animation and light particles, settles into the alive idle and ends.
 * PauseAnimation and ResumeAnimation freeze and restore clips and particles while the game is
 * paused, and isAlreadyPause makes each of them run once per pause.
 */
using UnityEngine;
using System.Collections;

public class AlmightreeSeedlingController : MonoBehaviour
{
	private const float RISE_DURATION = 7.0f;
	private const float HOLD_RISE_DURATION = 5.2f;

	private Transform				plantTransform;
	private Animation				plantAnimation;
	private AnimationState[]		plantAnimationState;

	private ParticleSystem			lightParticle;

	private Cell[]					surroundingCell;

	private int						playerIndex;

	private bool					isAlreadyPause;

	public AlmightreeSeedlingController()
	{
	}

	public void Awake()
	{
		plantTransform				= transform;
		plantAnimation				= GetComponent<Animation>();

		int index					= 0;
		// The states are cached once so the pause helpers can change every clip's speed without
		// enumerating the Animation component again.
		plantAnimationState			= new AnimationState[plantAnimation.GetClipCount()];
		foreach(AnimationState state in plantAnimation)
		{
			plantAnimationState[index++] = state;
		}

		lightParticle				= GetComponentInChildren<ParticleSystem>();

		surroundingCell 			= new Cell[4];

		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			playerIndex				= 0;
		}
		else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			// In local two-player races the player index comes from the great-grandparent's name:
			// the characters from the seventh one on are parsed as a one-based number. For
			// example, a suffix of "2" gives index 1. In any other mode playerIndex keeps its
			// default of 0.
			playerIndex				= int.Parse(plantTransform.parent.parent.parent.name.Substring(6)) - 1;
		}
	}

	public void Start()
	{
		// Neighbours are stored in the order north (z+1), east (x+1), south (z-1), west (x-1) of
		// the parent. Null entries are skipped here and in Control.
		surroundingCell[0]		= GameplayState.Instance.stage.GetCell(new Vector3(plantTransform.parent.position.x, 
			plantTransform.parent.position.y, 
			plantTransform.parent.position.z + 1));
		surroundingCell[1]		= GameplayState.Instance.stage.GetCell(new Vector3(plantTransform.parent.position.x + 1, 
			plantTransform.parent.position.y, 
			plantTransform.parent.position.z));
		surroundingCell[2]		= GameplayState.Instance.stage.GetCell(new Vector3(plantTransform.parent.position.x, 
			plantTransform.parent.position.y, 
			plantTransform.parent.position.z - 1));
		surroundingCell[3]		= GameplayState.Instance.stage.GetCell(new Vector3(plantTransform.parent.position.x - 1, 
			plantTransform.parent.position.y, 
			plantTransform.parent.position.z));

		for(int i = 0; i < 4; i++)
		{
			if(surroundingCell[i] != null)
			{
				surroundingCell[i].SetAlmightreeSeedlingNext(true);
			}
		}

		StartCoroutine(Control());
	}

	private IEnumerator Control()
	{
		while(true)
		{
			// While paused, this loop polls every 0.01 s. The isAlreadyPause flag makes
			// PauseAnimation run only on the first pass, and ResumeAnimation runs once after the
			// pause ends.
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

			for(int i = 0; i < 4; i++)
			{
				// A cell qualifies only if it exists, the hero is on it and its flag is still set.
				// Only that cell's flag is cleared. The other three stay set, but the yield break
				// below ends all polling.
				if(surroundingCell[i] != null && surroundingCell[i].IsHeroAbove() && surroundingCell[i].IsAlmightreeSeedlingNext())
				{
					surroundingCell[i].SetAlmightreeSeedlingNext(false);
					// The hold and the rise are timed waits. For example, if the hero arrives at
					// 10 s, the rise starts near 15.2 s and the idle near 22.2 s.
					yield return new WaitForSeconds(HOLD_RISE_DURATION);
					plantAnimation.CrossFade("Rise", Constant.CROSS_FADE_TIME);
					lightParticle.Play();
					yield return new WaitForSeconds(RISE_DURATION);
					plantAnimation.CrossFade("IdleAlive", Constant.CROSS_FADE_TIME);

					yield break;
				}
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

		if(lightParticle.IsAlive())
		{
			lightParticle.Pause();
		}

		isAlreadyPause					= true;
	}

	private void ResumeAnimation()
	{
		foreach(AnimationState state in plantAnimationState)
		{
			// Speed is restored to 1.0 for every state, whatever it was before the pause.
			state.speed					= 1.0f;
		}

		if(lightParticle.IsAlive())
		{
			lightParticle.Play();
		}

		isAlreadyPause					= false;
	}
}
