/*
 * Fires a bullet on a fixed cycle from a plant. Awake picks the firing direction from the plant's
 * yaw and finds the child bullet controller, and Start hands it speed, range and direction. After
 * waiting startDelay, Control loops: it counts time and, each time waitDuration is exceeded, plays
 * the shoot sound and animation, starts the bullet's Shoot coroutine and waits SHOOT_DURATION
 * before returning to idle. The cycle stops for good once the cell under the plant falls, and the
 * game pause freezes every phase.
 */
using UnityEngine;
using System.Collections;

public class CoconacannonController : MonoBehaviour
{
	private const float SHOOT_DURATION = 0.6f;

	public float					bulletSpeed;
	public float					bulletDistance;
	public float					startDelay;
	public float					waitDuration;

	private Transform				plantTransform;
	private Animation				plantAnimation;
	private AnimationState[]		plantAnimationState;

	private CoconabulletController	coconabulletController;

	private Direction				bulletDirection;

	private Cell					cell;

	private float					currentTime;

	private int						playerIndex;

	private bool					isAlreadyPause;

	public CoconacannonController()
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

		// The local yaw must lie within 5 degrees of 0, 90, 180 or 270 to give north, east, south
		// or west. Any other angle leaves bulletDirection at its default value.
		if(Mathf.Abs(plantTransform.localRotation.eulerAngles.y) < 5.0f)
		{
			bulletDirection			= Direction.NORTH;
		}
		else if(Mathf.Abs(plantTransform.localRotation.eulerAngles.y - 90.0f) < 5.0f)
		{
			bulletDirection			= Direction.EAST;
		}
		else if(Mathf.Abs(plantTransform.localRotation.eulerAngles.y - 180.0f) < 5.0f)
		{
			bulletDirection			= Direction.SOUTH;
		}
		else if(Mathf.Abs(plantTransform.localRotation.eulerAngles.y - 270.0f) < 5.0f)
		{
			bulletDirection			= Direction.WEST;
		}

		coconabulletController		= GetComponentInChildren<CoconabulletController>();

		if(PlayerState.Instance.gameMode == GameMode.SINGLE_PLAYER || PlayerState.Instance.gameMode == GameMode.ONLINE_SPEEDRACE)
		{
			playerIndex				= 0;
		}
		else if(PlayerState.Instance.gameMode == GameMode.LOCAL_SPEEDRACE)
		{
			// Here the index is parsed from the grandparent's name, one level higher than in the
			// other plant controllers, with the characters from the seventh one on minus one.
			playerIndex				= int.Parse(plantTransform.parent.parent.name.Substring(6)) - 1;
		}
	}

	public void Start()
	{
		// The cell one unit below the plant is the one whose fall ends the firing cycle.
		cell						= GameplayState.Instance.stage.GetCell(new Vector3(plantTransform.position.x, plantTransform.position.y - 1.0f, plantTransform.position.z));

		coconabulletController.SetCoconabulletProperty(bulletSpeed, bulletDistance, bulletDirection);

		StartCoroutine(Control());
	}

	private IEnumerator Control()
	{
		// Each pass adds deltaTime / startDelay, so the delay is measured in frame time and paused
		// passes add only one frame's step. A startDelay of 0 makes the step infinite, so the loop
		// runs once.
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

			// Once the cell under the plant has fallen, the coroutine ends and the cannon never
			// fires again.
			if(cell.IsFall())
			{
				yield break;
			}
			
			// currentTime does not advance during the 0.6 s shoot phase. For example, a
			// waitDuration of 2 puts shots roughly 2.6 s apart.
			currentTime				+= Time.deltaTime;

			if(currentTime > waitDuration)
			{
				currentTime			= 0.0f;
				SoundManager.Instance.PlayNormal(SoundEffect.COCONACANNON_SHOOT, plantTransform.position, 0.0f, playerIndex);

				plantAnimation.CrossFade("Shoot", Constant.CROSS_FADE_TIME);
				// The coroutine runs on this cannon rather than on the bullet, so it keeps running
				// while the bullet's own object is inactive, including when Shoot hides it at the
				// end.
				StartCoroutine(coconabulletController.Shoot());

				for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / SHOOT_DURATION))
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
