/*
 * Runs a timed story cutscene. Awake builds the helper objects, reads event timestamps from a
 * config text asset, and sorts tagged blocks and decorations into seven shatter groups by
 * position. Each Update compares the time since the first frame against the next subtitle time and
 * the next event time, and advances each by at most one step per frame. TriggerEvent maps an event
 * index to animations, expressions, camera toggles or Shatter coroutines. Input opens only after
 * the skip button has appeared, and skipping or the last event hands off to NextScene. CheckFPS
 * samples the frame rate once and may lower the quality level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class Story1ActionTrigger : MonoBehaviour
{
	/// <summary>
	/// Half-width, in local units, of the random jitter box applied to each position axis while a
	/// wood block shakes. Decorations use the larger value below.
	/// </summary>
	private const float BLOCK_SHAKE_DELTA_POSITION = 0.03f;
	private const float DECORATION_SHAKE_DELTA_POSITION = 0.04f;
	/// <summary>
	/// Half-width, in degrees, of the random Euler jitter added to each axis of the starting
	/// rotation during both the shake and the fall.
	/// </summary>
	private const float BLOCK_SHAKE_DELTA_ROTATION = 2.5f;
	private const float DECORATION_SHAKE_DELTA_ROTATION = 1.5f;
	/// <summary>
	/// Range in seconds from which each object's fall time is drawn.
	/// </summary>
	private const float MIN_FALL_DURATION = 0.4f;
	private const float MAX_FALL_DURATION = 0.6f;
	
	private const float AURA_SCALE_SHOW_DURATION = 0.3f;
	private const float AURA_SCALE_HIDE_DURATION = 0.1f;
	private const float AURA_SPIN_SPEED = 50.0f;
	
	private const float CAMERA_MAX_FIELD_OF_VIEW = 36.0f;
	/// <summary>
	/// Length in seconds of the frame-rate sampling window in CheckFPS.
	/// </summary>
	private const float CHECK_FPS_DURATION = 5.0f;
	
	/// <summary>
	/// Shake time ranges in seconds, indexed by Shatter's index argument: 0 for group 1, 1 for
	/// groups 2 and 3, 2 for groups 4 to 7. Index 2, for example, draws a time between 2.5 and 4.0
	/// seconds.
	/// </summary>
	private static readonly float[] MIN_SHAKE_DURATION = {1.3f, 2.9f, 2.5f};
	private static readonly float[] MAX_SHAKE_DURATION = {1.8f, 3.4f, 4.0f};
	/// <summary>
	/// Seven shatter groups, filled once in Awake. Each group is shattered as a whole by one
	/// timeline event.
	/// </summary>
	private List<Transform> shatteringObjectTransform1;
	private List<Transform> shatteringObjectTransform2;
	private List<Transform> shatteringObjectTransform3;
	private List<Transform> shatteringObjectTransform4;
	private List<Transform> shatteringObjectTransform5;
	private List<Transform> shatteringObjectTransform6;
	private List<Transform> shatteringObjectTransform7;
	
	private Ray touchRay;
	private RaycastHit touchHit;
	private Camera cameraInterface;
	private HeroExpression heroExpression;
	private HeroEffectStory1 heroEffectStory1;
	private Story1Interface storyInterface;
	private Story1Music storyMusic;
	
	private Camera cameraView;
	private Animation cameraAnimation;
	private Animation heroAnimation;
	
	private Animation almightreeAnimation;
	private Animation almightreeSeedlingAnimation;
	private ParticleSystem almightreeSeedlingParticle;
	
	private GameObject dreamLayer;
	private Transform plantsportedBlockTransform;
	
	/// <summary>
	/// Event timestamps in seconds, measured from beginningTime, one per event index. Events fire
	/// in array order, so an entry smaller than the one before it fires on the frame after its
	/// predecessor.
	/// </summary>
	private float[] eventTime;
	private float beginningTime;
	/// <summary>
	/// Event count read from the first config line. It is also the length of eventTime.
	/// </summary>
	private int maxEventCounter;
	private int currentEventCounter;
	
	private bool isBeginningTimeAssigned;
	/// <summary>
	/// Set by SkipAction so that CheckFPS stops sampling early.
	/// </summary>
	private bool isSkipPressed;
	/// <summary>
	/// Stays false until the skip button has finished appearing. SkipAction clears it again, so a
	/// second press cannot start another skip.
	/// </summary>
	private bool isEnableInput;
	private bool isSubtitleDone;
	private bool isEventDone;
	
	private bool isBreakPlantsportationAuraSpin;
	
	/// <summary>
	/// Steps run in this order because SceneSetup needs Camera.main to be configured, and
	/// ReadEventTime must fill eventTime before the first Update indexes it.
	/// </summary>
	public void Awake()
	{
		// -------------------- Scene Setup --------------------
		SceneSetup();
		
		// -------------------- Reading Event Time --------------------
		ReadEventTime();
		
		// -------------------- Others --------------------
		Cursor.visible = false;
		
		cameraView = Camera.main;
		cameraAnimation = cameraView.GetComponent<Animation>();
		
		cameraInterface = ((GameObject)(Instantiate(Resources.Load("Camera/CameraInterface")))).GetComponent<Camera>();
		cameraInterface.name = "CameraInterface";
		// An orthographic size is half the visible height, so half the screen height makes one
		// interface unit match one pixel.
		cameraInterface.orthographicSize = Screen.height * 0.5f;
		
		almightreeAnimation = GameObject.FindGameObjectWithTag("Almightree").GetComponent<Animation>();
		
		GameObject heroGameObject = GameObject.FindGameObjectWithTag("Hero");
		heroAnimation = heroGameObject.GetComponent<Animation>();
		
		heroExpression = new HeroExpression();
		heroExpression.CreateExpression(heroGameObject.transform);
		
		heroEffectStory1 = new HeroEffectStory1();
		heroEffectStory1.CreateEffect(heroGameObject.transform);
		
		storyInterface = new Story1Interface();
		storyInterface.CreateInterface();
		
		storyMusic = new Story1Music();
		storyMusic.CreateMusic();
		
		shatteringObjectTransform1 = new List<Transform>();
		shatteringObjectTransform2 = new List<Transform>();
		shatteringObjectTransform3 = new List<Transform>();
		shatteringObjectTransform4 = new List<Transform>();
		shatteringObjectTransform5 = new List<Transform>();
		shatteringObjectTransform6 = new List<Transform>();
		shatteringObjectTransform7 = new List<Transform>();
		
		// Each wood block joins the first box it falls in, because the tests are an else-if chain.
		// The group 6 and group 7 boxes overlap, so a block at x 70, z 220.5 goes to group 6.
		GameObject[] objectGameObject = GameObject.FindGameObjectsWithTag("WoodBlock");
		
		foreach (GameObject gameObject in objectGameObject)
		{
			if (gameObject.transform.localPosition.x > -81.0f && gameObject.transform.localPosition.x < -54.0f && gameObject.transform.localPosition.z > -12.0f && gameObject.transform.localPosition.z < 10.0f)
			{
				shatteringObjectTransform1.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > -65.0f && gameObject.transform.localPosition.x < -49.0f && gameObject.transform.localPosition.z > 38.0f && gameObject.transform.localPosition.z < 68.0f)
			{
				shatteringObjectTransform2.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > 33.0f && gameObject.transform.localPosition.x < 43.0f && gameObject.transform.localPosition.z > -10.0f && gameObject.transform.localPosition.z < 2.0f)
			{
				shatteringObjectTransform3.Add(gameObject.transform);
			}
			else if ((gameObject.transform.localPosition.x > 319.0f && gameObject.transform.localPosition.x < 328.0f && gameObject.transform.localPosition.z > 117.0f && gameObject.transform.localPosition.z < 123.0f) ||
					 (gameObject.transform.localPosition.x > 320.0f && gameObject.transform.localPosition.x < 333.0f && gameObject.transform.localPosition.z > 127.0f && gameObject.transform.localPosition.z < 132.0f))
			{
				shatteringObjectTransform4.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > 326.0f && gameObject.transform.localPosition.x < 346.0f && gameObject.transform.localPosition.z > 131.0f && gameObject.transform.localPosition.z < 149.0f)
			{
				shatteringObjectTransform5.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > 61.0f && gameObject.transform.localPosition.x < 74.0f && gameObject.transform.localPosition.z > 208.0f && gameObject.transform.localPosition.z < 221.0f)
			{
				shatteringObjectTransform6.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > 67.0f && gameObject.transform.localPosition.x < 74.0f && gameObject.transform.localPosition.z > 220.0f && gameObject.transform.localPosition.z < 228.0f)
			{
				shatteringObjectTransform7.Add(gameObject.transform);
			}
			else if (Mathf.RoundToInt(gameObject.transform.localPosition.x) == 77 &&
				     Mathf.RoundToInt(gameObject.transform.localPosition.y) == 1 &&
				     Mathf.RoundToInt(gameObject.transform.localPosition.z) == 49)
			{
				plantsportedBlockTransform = gameObject.transform;
			}
		}
		
		// Decorations are sorted with the same first-match rule. The one-unit-wide boxes each pick
		// out a single decoration.
		objectGameObject = GameObject.FindGameObjectsWithTag("StageDecoration");
		
		foreach (GameObject gameObject in objectGameObject)
		{
			if (gameObject.transform.localPosition.x > -75.0f && gameObject.transform.localPosition.x < -61.0f && gameObject.transform.localPosition.z > -21.0f && gameObject.transform.localPosition.z < 1.0f)
			{
				shatteringObjectTransform1.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > -70.0f && gameObject.transform.localPosition.x < -53.0f && gameObject.transform.localPosition.z > 44.0f && gameObject.transform.localPosition.z < 57.0f)
			{
				shatteringObjectTransform2.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > 36.0f && gameObject.transform.localPosition.x < 50.0f && gameObject.transform.localPosition.z > -15.0f && gameObject.transform.localPosition.z < 0.0f)
			{
				shatteringObjectTransform3.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > 331.0f && gameObject.transform.localPosition.x < 332.0f && gameObject.transform.localPosition.z > 124.0f && gameObject.transform.localPosition.z < 125.0f)
			{
				shatteringObjectTransform4.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > 322.0f && gameObject.transform.localPosition.x < 337.0f && gameObject.transform.localPosition.z > 137.0f && gameObject.transform.localPosition.z < 145.0f)
			{
				shatteringObjectTransform5.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > 59.0f && gameObject.transform.localPosition.x < 60.0f && gameObject.transform.localPosition.z > 216.0f && gameObject.transform.localPosition.z < 217.0f)
			{
				shatteringObjectTransform6.Add(gameObject.transform);
			}
			else if (gameObject.transform.localPosition.x > 76.0f && gameObject.transform.localPosition.x < 77.0f && gameObject.transform.localPosition.z > 217.0f && gameObject.transform.localPosition.z < 218.0f)
			{
				shatteringObjectTransform7.Add(gameObject.transform);
			}
		}
		
		objectGameObject = GameObject.FindGameObjectsWithTag("AlmightreeSeedling");
		
		foreach (GameObject gameObject in objectGameObject)
		{
			// Unlike the tests above, this one uses world position. If more than one seedling
			// matches, the last one found wins.
			if (gameObject.transform.position.x > 19.0f &&
			    gameObject.transform.position.x < 21.0f &&
			    gameObject.transform.position.z > 76.0f &&
			    gameObject.transform.position.z < 78.0f)
			{
				almightreeSeedlingAnimation = gameObject.GetComponent<Animation>();
				almightreeSeedlingParticle = gameObject.GetComponentInChildren<ParticleSystem>();
			}
		}
		
		// A full-screen plane placed 8 units in front of the interface camera and scaled slightly
		// past the screen edges. It uses Unity's built-in UI layer 5 and stays hidden until event
		// 23.
		dreamLayer = (GameObject)(Instantiate(Resources.Load("Geometry/ModifiedPlane")));
		dreamLayer.GetComponent<Renderer>().material = (Material)(Resources.Load("Effect/DreamLayer"));
		dreamLayer.name = "DreamLayer";
		
		Transform dreamLayerTransform = dreamLayer.transform;
		dreamLayerTransform.parent = cameraInterface.transform;
		dreamLayerTransform.localPosition = new Vector3(0, 0, 8);
		dreamLayerTransform.localRotation = Quaternion.Euler(180, 0, 90);
		dreamLayerTransform.localScale = MultiresolutionUtility.CalculateScaleBothScreenReference(1.01f, 1.01f);
		
		dreamLayer.layer = 5;
		dreamLayer.SetActive(false);
	}
	
	/// <summary>
	/// Called again from CheckFPS after the quality level drops, because changing the quality level
	/// resets settings such as shadowDistance.
	/// </summary>
	private void SceneSetup()
	{
		Camera.main.renderingPath = RenderingPath.DeferredShading;
		GraphicsEffectManager.Instance.SetEffect(Camera.main);
		QualitySettings.shadowDistance = Camera.main.farClipPlane;
		Camera.main.fieldOfView = MultiresolutionUtility.CalculateFieldOfView(CAMERA_MAX_FIELD_OF_VIEW, Camera.main);
	}
	
	/// <summary>
	/// Expects the count N on the first line, then N lines whose first tab-separated token is a
	/// time in seconds. Any later tokens on a line are ignored.
	/// </summary>
	private void ReadEventTime()
	{
		TextAsset eventConfig = (TextAsset)(Resources.Load("Config/Story1EventConfig"));
		StringReader stringReader = new StringReader(eventConfig.text);
		
		maxEventCounter = int.Parse(stringReader.ReadLine());
		eventTime = new float[maxEventCounter];
		
		for (int i = 0; i < maxEventCounter; i++)
		{
			// Parsing with the invariant culture keeps "1.5" valid on systems whose locale uses a
			// decimal comma.
			eventTime[i] = float.Parse(new StringTokenizer(stringReader.ReadLine(), "\t").nextToken(), System.Globalization.CultureInfo.InvariantCulture);
		}
	}
	
	public void Start()
	{
		// Input stays closed until this coroutine has finished showing the skip button.
		StartCoroutine(ShowSkip());
	}
	
	public void OnApplicationPause(bool isPause)
	{
		if (!isPause)
		{
			// Resume
		}
	}
	
	public void Update()
	{
		// The timeline keeps advancing every frame whether or not input is enabled.
		TriggerCheckTime();
		
		if (isEnableInput)
		{
			HandleInput();
			
			if (ControlsManager.Instance.GetEscapeButtonDown(0) ||
			    ControlsManager.Instance.GetCancelButtonDown(0) ||
				Input.GetKeyDown(KeyCode.Escape))
			{
				StartCoroutine(SkipAction());
			}
		}
	}

	/// <summary>
	/// Tests for a skip tap only on the press frame. It casts a ray from the interface camera up to
	/// 10 units and compares the hit collider's instance ID with the skip button's.
	/// </summary>
	private void HandleInput()
	{
		if (Input.GetMouseButton(0))
		{
			touchRay = cameraInterface.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));

			if (Input.GetMouseButtonDown(0))
			{
				if (Physics.Raycast(touchRay, out touchHit, 10.0f))
				{
					if (touchHit.collider.GetInstanceID() == storyInterface.GetSkipInstanceID())
					{
						StartCoroutine(SkipAction());
					}
				}
			}
		}
	}
	
	private void TriggerCheckTime()
	{
		// The start time is taken on the first Update rather than in Awake, so scene loading time
		// does not shift the timeline. With a start of 10.0 and an event time of 3.0, the event
		// fires on the first frame after Time.time passes 13.0.
		if (!isBeginningTimeAssigned)
		{
			isBeginningTimeAssigned = true;
			beginningTime = Time.time;
		}
		
		if (!isSubtitleDone && Time.time - beginningTime > storyInterface.GetCurrentSubtitleTime())
		{
			// When NextSubtitle returns false, the subtitles are finished and are no longer
			// checked.
			if (!storyInterface.NextSubtitle())
			{
				isSubtitleDone = true;
			}
		}
		
		if (!isEventDone && Time.time - beginningTime > eventTime[currentEventCounter])
		{
			TriggerEvent(currentEventCounter);
			
			// The counter stops at maxEventCounter - 1, which keeps eventTime indexed in range.
			// The final event sets isEventDone instead.
			if (currentEventCounter+1 < maxEventCounter)
			{
				currentEventCounter++;
			}
			else
			{
				isEventDone = true;
			}
		}
	}
	
	/// <summary>
	/// Event indices without a case do nothing. Event 39 ends the cutscene through NextScene.
	/// </summary>
	private void TriggerEvent(int eventIndex)
	{
		switch (eventIndex)
		{
		case 0:
			// Queues clips Action1 to Action36 on both the hero and the camera, so the two play
			// back to back in lockstep.
			for (int i = 1; i <= 36; i++)
			{
				heroAnimation.PlayQueued("Action" + i);
				cameraAnimation.PlayQueued("Action" + i);
			}
			break;
		case 1:
			heroExpression.ChangeExpression(HeroFace.LOOK_BEHIND);
			break;
		case 2:
			foreach (Transform objectTransform in shatteringObjectTransform1)
			{
				StartCoroutine(Shatter(0, objectTransform));
			}
			break;
		case 3:
			heroExpression.ChangeExpression(HeroFace.ACTION);
			break;
		case 4:
			heroExpression.ChangeExpression(HeroFace.LOW_PAIN_RIGHT);
			break;
		case 5:
			foreach (Transform objectTransform in shatteringObjectTransform2)
			{
				StartCoroutine(Shatter(1, objectTransform));
			}
			break;
		case 6:
			heroExpression.ChangeExpression(HeroFace.LOOK_BEHIND);
			break;
		case 7:
			heroExpression.ChangeExpression(HeroFace.RUN);
			break;
		case 8:
			foreach (Transform objectTransform in shatteringObjectTransform3)
			{
				StartCoroutine(Shatter(1, objectTransform));
			}
			break;
		case 9:
			heroExpression.ChangeExpression(HeroFace.CONFUSED);
			break;
		case 10:
			heroExpression.ChangeExpression(HeroFace.ACTION);
			heroEffectStory1.ShowArmPlant();
			StartCoroutine(heroEffectStory1.InvokePlantsportationTarget());
			break;
		case 11:
			heroExpression.ChangeExpression(HeroFace.RUN);
			break;
		case 12:
			StartCoroutine(heroEffectStory1.InvokePlantsportationSource());
			break;
		case 13:
			// Shifts the chosen block one unit in x and one in z, from (77, 1, 49) to (76, 1, 50).
			plantsportedBlockTransform.localPosition = new Vector3(76.0f, 1.0f, 50.0f);
			heroEffectStory1.BreakPlantsportationTarget();
			heroEffectStory1.BreakPlantsportationSource();
			break;
		case 14:
			heroEffectStory1.HideArmPlant();
			break;
		case 15:
			heroExpression.ChangeExpression(HeroFace.LOW_PAIN_LEFT);
			break;
		case 16:
			heroExpression.ChangeExpression(HeroFace.NORMAL);
			break;
		case 17:
			heroExpression.ChangeExpression(HeroFace.SLEEP);
			heroEffectStory1.ShowArmPlant();
			break;
		case 18:
			heroExpression.ChangeExpression(HeroFace.MEDIUM_PAIN);
			almightreeSeedlingAnimation.CrossFade("Rise", Constant.CROSS_FADE_TIME);
			almightreeSeedlingParticle.Play();
			break;
		case 19:
			heroExpression.ChangeExpression(HeroFace.LOW_PAIN_RIGHT);
			almightreeSeedlingAnimation.CrossFade("IdleAlive", Constant.CROSS_FADE_TIME);
			break;
		case 20:
			heroEffectStory1.HideArmPlant();
			break;
		case 21:
			heroExpression.ChangeExpression(HeroFace.SERIOUS);
			break;
		case 22:
			Transition.Instance.Fade(2.5f, 1.0f, false);
			break;
		case 23:
			dreamLayer.SetActive(true);
			break;
		case 24:
			foreach (Transform objectTransform in shatteringObjectTransform4)
			{
				StartCoroutine(Shatter(2, objectTransform));
			}
			break;
		case 25:
			foreach (Transform objectTransform in shatteringObjectTransform5)
			{
				StartCoroutine(Shatter(2, objectTransform));
			}
			break;
		case 26:
			almightreeAnimation.CrossFade("LeafFall", Constant.CROSS_FADE_TIME);
			break;
		case 27:
			// Events 27/28, 29/30 and 33/34 disable and then re-enable both cameras. The dream
			// layer is switched at the same moments.
			cameraView.enabled = false;
			cameraInterface.enabled = false;
			heroExpression.ChangeExpression(HeroFace.BAD_DREAM);
			dreamLayer.SetActive(false);
			break;
		case 28:
			cameraView.enabled = true;
			cameraInterface.enabled = true;
			break;
		case 29:
			cameraView.enabled = false;
			cameraInterface.enabled = false;
			dreamLayer.SetActive(true);
			break;
		case 30:
			cameraView.enabled = true;
			cameraInterface.enabled = true;
			break;
		case 31:
			foreach (Transform objectTransform in shatteringObjectTransform6)
			{
				StartCoroutine(Shatter(2, objectTransform));
			}
			break;
		case 32:
			foreach (Transform objectTransform in shatteringObjectTransform7)
			{
				StartCoroutine(Shatter(2, objectTransform));
			}
			break;
		case 33:
			cameraView.enabled = false;
			cameraInterface.enabled = false;
			dreamLayer.SetActive(false);
			break;
		case 34:
			cameraView.enabled = true;
			cameraInterface.enabled = true;
			break;
		case 35:
			heroExpression.ChangeExpression(HeroFace.ACTION);
			break;
		case 36:
			heroExpression.ChangeExpression(HeroFace.LOOK_RIGHT);
			break;
		case 37:
			heroExpression.ChangeExpression(HeroFace.LOOK_LEFT);
			break;
		case 38:
			heroExpression.ChangeExpression(HeroFace.SERIOUS);
			break;
		case 39:
			NextScene();
			break;
		}
	}
	
	/// <summary>
	/// Runs in two phases. First the object jitters around its starting pose for a random shake
	/// time, then it sinks 1.5 units while shrinking to zero, and finally it is deactivated.
	/// Progress t advances by each frame's deltaTime over the duration.
	/// </summary>
	private IEnumerator Shatter(int index, Transform objectTransform)
	{
		Vector3 objectPosition = objectTransform.localPosition;
		// Decorations shake with a larger offset but a smaller rotation than wood blocks.
		float deltaPosition = objectTransform.CompareTag("StageDecoration") ? DECORATION_SHAKE_DELTA_POSITION : BLOCK_SHAKE_DELTA_POSITION;
		Vector3 objectRotation = objectTransform.localRotation.eulerAngles;
		float deltaRotation = objectTransform.CompareTag("StageDecoration") ? DECORATION_SHAKE_DELTA_ROTATION : BLOCK_SHAKE_DELTA_ROTATION;
		
		float shakeDuration = UnityEngine.Random.Range(Story1ActionTrigger.MIN_SHAKE_DURATION[index], Story1ActionTrigger.MAX_SHAKE_DURATION[index]);
		
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / shakeDuration)
		{
			objectTransform.localPosition = new Vector3(UnityEngine.Random.Range(objectPosition.x - deltaPosition, objectPosition.x + deltaPosition),
													    UnityEngine.Random.Range(objectPosition.y - deltaPosition, objectPosition.y + deltaPosition),
													    UnityEngine.Random.Range(objectPosition.z - deltaPosition, objectPosition.z + deltaPosition));
			
			objectTransform.localRotation = Quaternion.Euler(UnityEngine.Random.Range(objectRotation.x - deltaRotation, objectRotation.x + deltaRotation),
															 UnityEngine.Random.Range(objectRotation.y - deltaRotation, objectRotation.y + deltaRotation),
															 UnityEngine.Random.Range(objectRotation.z - deltaRotation, objectRotation.z + deltaRotation));
			
			yield return new WaitForSeconds(0.01f);
		}
		
		// The fall starts from the last jittered height, not the original one.
		float sourceHeight = objectTransform.localPosition.y;
		float targetHeight = sourceHeight - 1.5f;
		
		float fallDuration = UnityEngine.Random.Range(Story1ActionTrigger.MIN_FALL_DURATION, Story1ActionTrigger.MAX_FALL_DURATION);
		
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / fallDuration)
		{
			// EaseInCubic starts slowly and speeds up. The scale shrinks linearly and uniformly,
			// so at t = 0.5 it is 0.5 on every axis, replacing any non-unit starting scale.
			objectTransform.localPosition = new Vector3(objectTransform.localPosition.x, Mathfx.EaseInCubic(sourceHeight, targetHeight, t), objectTransform.localPosition.z);
			objectTransform.localRotation = Quaternion.Euler(UnityEngine.Random.Range(objectRotation.x - deltaRotation, objectRotation.x + deltaRotation),
															 UnityEngine.Random.Range(objectRotation.y - deltaRotation, objectRotation.y + deltaRotation),
															 UnityEngine.Random.Range(objectRotation.z - deltaRotation, objectRotation.z + deltaRotation));
			objectTransform.localScale = Vector3.one * Mathfx.Linear(1, 0, t);
			
			yield return new WaitForSeconds(0.01f);
		}
		
		// The loop ends before t reaches 1, so deactivating here hides whatever is left of the
		// object.
		objectTransform.gameObject.SetActive(false);
	}
	
	private IEnumerator ShowSkip()
	{
		yield return StartCoroutine(storyInterface.ShowSkip());
		
		isEnableInput = true;
		
		// Frame-rate sampling starts only after the skip button is up.
		StartCoroutine(CheckFPS());
	}
	
	private IEnumerator SkipAction()
	{
		// Both flags are set before any yield, which blocks a repeat skip during the twitch
		// animation and stops CheckFPS.
		isSkipPressed = true;
		isEnableInput = false;
		
		SoundManager.Instance.PlayNormal(SoundEffect.INTERFACE_TAP, Camera.main.transform.localPosition);
		yield return StartCoroutine(storyInterface.TwitchSkip());
		
		// Started without waiting, so the music fades while the scene transition begins.
		StartCoroutine(storyMusic.FadeOut());
		
		NextScene();
	}
	
	/// <summary>
	/// The first time the cutscene ends, galleryCompleted goes from 0 to 1 and is saved unless
	/// debug player state is on. A player with no difficulty yet goes to DifficultySetting,
	/// everyone else to Menu.
	/// </summary>
	private void NextScene()
	{
		if (PlayerState.Instance.galleryCompleted == 0)
		{
			++PlayerState.Instance.galleryCompleted;
			
			if (!GameState.Instance.isDebugPlayerState)
			{
				PlayerState.Instance.SaveGalleryData();
			}
		}
		
		if (PlayerState.Instance.difficulty == Difficulty.NONE)
		{
			Transition.Instance.FadeLoad("DifficultySetting", 0.75f, 0.75f, 0.0f);
		}
		else
		{
			Transition.Instance.FadeLoad("Menu", 0.75f, 0.75f, 0.0f);
		}
	}
	
	private IEnumerator CheckFPS()
	{
		float currentCumulative = 0;
		int totalCounted = 0;
		float averageFPS = 0;
		
		// Averages the per-frame value 1/deltaTime over about five seconds. For example, 150
		// frames of 1/30 s each give an average of 30, which keeps the current quality.
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / Story1ActionTrigger.CHECK_FPS_DURATION)
		{
			if (isSkipPressed)
			{
				break;
			}
			
			currentCumulative += 1 / Time.deltaTime;
			totalCounted++;

			yield return null;
		}
		
		// If skip arrives before any frame is counted, this is 0/0, which gives NaN. NaN compared
		// with 30 is false, so quality is left alone.
		averageFPS = currentCumulative / totalCounted;
		
		if (averageFPS < 30f)
		{
			// Level 0 is the lowest entry in the project's quality list. SceneSetup then reapplies
			// the camera and shadow settings on top of it.
			QualitySettings.SetQualityLevel(0);
			
			// -------------------- Scene Setup --------------------
			SceneSetup();
		}
	}
}
