/*
 * Makes a plant give periodic shocks on its own cell. Awake caches animation states and the shock
 * particles and starts a random idle. Start finds the cell at the parent's position. After
 * startDelay, Control counts time; each time waitDuration is exceeded it zaps for shockDuration,
 * keeping the cell flagged as active for that span, then returns to a random idle. Everything
 * freezes while the game is paused, and the loop ends once the cell falls.
 */
using UnityEngine;
using System.Collections;

public class DandelishockController : MonoBehaviour
{
	private const float ACTIVE_DURATION = 1.0f;

	public float					startDelay;
	public float					shockDuration;
	public float					waitDuration;

	private Transform				plantTransform;
	private Animation				plantAnimation;
	private AnimationState[]		plantAnimationState;

	private ParticleSystem			shockParticle;

	private Cell					cell;

	private float					currentTime;

	private int						playerIndex;

	private bool					isAlreadyPause;

	public DandelishockController()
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

		shockParticle				= GetComponentInChildren<ParticleSystem>();

		// Random.Range(0, 100) returns 0 to 99, so values 51 to 99 pick Idle1 (49 of 100) and the
		// rest pick Idle2.
		plantAnimation.CrossFade(Random.Range(0, 100) > 50 ? "Idle1" : "Idle2", Constant.CROSS_FADE_TIME);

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

		StartCoroutine(Control());
	}

	private IEnumerator Control()
	{
		for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / startDelay))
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
			
			// The timer runs only between shocks. For example, with waitDuration 3 and
			// shockDuration 1, a shock starts about every 4 s.
			currentTime				+= Time.deltaTime;

			if(currentTime > waitDuration)
			{
				currentTime			= 0.0f;
				SoundManager.Instance.PlayNormal(SoundEffect.DANDELISHOCK_ZAP, plantTransform.position, 0.0f, playerIndex);

				plantAnimation.CrossFade("Shock", Constant.CROSS_FADE_TIME);
				shockParticle.Play();

				// The cell is flagged active only between these two calls, covering exactly the
				// shock phase.
				cell.SetDandelishockActive(true);

				for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / shockDuration))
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

				plantAnimation.CrossFade(Random.Range(0, 100) > 50 ? "Idle1" : "Idle2", Constant.CROSS_FADE_TIME);
				shockParticle.Stop();
				// Clear removes particles still alive after Stop, so no sparks linger during the
				// idle phase.
				shockParticle.Clear();

				cell.SetDandelishockActive(false);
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

		if(shockParticle.IsAlive())
		{
			shockParticle.Pause();
		}

		isAlreadyPause					= true;
	}

	private void ResumeAnimation()
	{
		foreach(AnimationState state in plantAnimationState)
		{
			state.speed					= 1.0f;
		}

		if(shockParticle.IsAlive())
		{
			shockParticle.Play();
		}

		isAlreadyPause					= false;
	}
}
