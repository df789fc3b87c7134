/*
 * Plays 3D sound effects through two fixed pools of AudioSources that persist across scene loads.
 * Clips are loaded once into an array indexed by the SoundEffect value. Each play request starts a
 * delayed coroutine that moves the next pool slot, chosen round-robin, to the given position and
 * plays the clip there. Normal plays are capped per effect by a live counter and dropped when far
 * from the camera. Priority plays record their effect per slot so they can be stopped later.
 * Footsteps share the normal pool, alternate two clips and expose a busy flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour {
	// Static.
	private const int NORMAL_SOUND_COUNT = 15;
	/// <summary>
	/// Size of the priority pool; a sixth priority play reuses the first slot and cuts off whatever
	/// it was playing.
	/// </summary>
	private const int PRIORITY_SOUND_COUNT = 5;
	/// <summary>
	/// Cap on simultaneous normal plays of one effect; PlayNormal drops the request once that
	/// effect's counter reaches it.
	/// </summary>
	private const int MAX_SOUND_PLAYING = 4;
	/// <summary>
	/// Within this distance logarithmic rolloff keeps full volume.
	/// </summary>
	private const float MIN_SOUND_DISTANCE = 7F;
	/// <summary>
	/// Beyond this distance attenuation stops; PlayNormal's 289 cutoff is this value squared (17 ×
	/// 17).
	/// </summary>
	private const float MAX_SOUND_DISTANCE = 17F;
	/// <summary>
	/// Seconds taken off a footstep clip's length, so IsFootstepPlaying clears slightly before the
	/// clip ends.
	/// </summary>
	private const float FOOTSTEP_CORRECTION = 0.08F;

	// Instances.
	private static SoundManager instance;

	// References.
	private Transform cameraHeroOtherTransform;

	// Variables.
	private AudioClip[] soundClip;
	private GameObject soundRoot;
	private GameObject[] normalSoundGameObject;
	private Transform[] normalSoundTransform;
	private AudioSource[] normalSoundSource;
	private GameObject[] prioritySoundGameObject;
	private Transform[] prioritySoundTransform;
	private AudioSource[] prioritySoundSource;
	/// <summary>
	/// Per-effect count of normal plays started and not yet finished, indexed by (int)SoundEffect
	/// and sized 20 to match soundClip.
	/// </summary>
	private int[] normalSoundCounter;
	/// <summary>
	/// Next normal slot to use, wrapping modulo NORMAL_SOUND_COUNT; PlayNormalProcedure and
	/// PlayFootstep both advance it.
	/// </summary>
	private int normalSoundPointer;
	/// <summary>
	/// Effect each priority slot last played, so StopPriority can find the slots to stop.
	/// </summary>
	private SoundEffect[] prioritySoundIndex;
	private int prioritySoundPointer;
	/// <summary>
	/// Chooses Footstep2 when true and Footstep1 when false; it flips after each footstep finishes.
	/// </summary>
	private bool isPlayFootstep2;
	private bool isFootstepPlaying;
	private bool isLockFootstepPlaying;

	// Getters.
	public static SoundManager Instance {
		get {
			if (instance == null) {
				// Created on first access; AddComponent runs Awake immediately, so the pools exist
				// before Instance returns.
				instance = new GameObject ("SoundManager").AddComponent<SoundManager> ();
			}
			return instance;
		}
	}

	// Called when the script instance is being loaded.
	public void Awake () {
		// Keeps the manager across scene loads; soundRoot needs its own call because it is not
		// parented under this object.
		DontDestroyOnLoad (this);

		// References.
		soundClip = new AudioClip[20];
		// The array index is the value the play methods get from (int)soundEffect, so this order
		// must match that enum; PlayFootstep also uses indices 3 and 4 directly.
		soundClip [0] = (AudioClip)Resources.Load ("Sound/InterfaceTap");
		soundClip [1] = (AudioClip)Resources.Load ("Sound/InterfaceSlide");
		soundClip [2] = (AudioClip)Resources.Load ("Sound/SunsphereGet");
		soundClip [3] = (AudioClip)Resources.Load ("Sound/Footstep1");
		soundClip [4] = (AudioClip)Resources.Load ("Sound/Footstep2");
		soundClip [5] = (AudioClip)Resources.Load ("Sound/HeroClimb");
		soundClip [6] = (AudioClip)Resources.Load ("Sound/HeroDrop");
        soundClip [7] = (AudioClip)Resources.Load ("Sound/ShatterQuake1");
		soundClip [8] = (AudioClip)Resources.Load ("Sound/ShatterQuake2");
		soundClip [9] = (AudioClip)Resources.Load ("Sound/ShatterFall");
		soundClip [10] = (AudioClip)Resources.Load ("Sound/AlmightreeSeedlingResurrect");
		soundClip [11] = (AudioClip)Resources.Load ("Sound/PlantsportationTarget");
		soundClip [12] = (AudioClip)Resources.Load ("Sound/PlantsportationSource");
		soundClip [13] = (AudioClip)Resources.Load ("Sound/PlantsportationCancel");
		soundClip [14] = (AudioClip)Resources.Load ("Sound/PlantsportationUnable");
		soundClip [15] = (AudioClip)Resources.Load ("Sound/DandelishockZap");
        soundClip [16] = (AudioClip)Resources.Load ("Sound/DandelishockHit");
		soundClip [17] = (AudioClip)Resources.Load ("Sound/VampirethornUpDown");
		soundClip [18] = (AudioClip)Resources.Load ("Sound/CoconacannonShoot");
		soundClip [19] = (AudioClip)Resources.Load ("Sound/CoconacannonHit");
		normalSoundCounter = new int[20];

		// AudioSource.
		soundRoot = new GameObject ("SoundRoot");
		soundRoot.transform.localPosition = Vector3.zero;
		soundRoot.transform.localRotation = Quaternion.identity;
		// The pooled sources are children of soundRoot, so they survive scene loads with it.
		DontDestroyOnLoad (soundRoot);

		// Normal Sound.
		normalSoundGameObject = new GameObject[NORMAL_SOUND_COUNT];
		normalSoundTransform = new Transform[NORMAL_SOUND_COUNT];
		normalSoundSource = new AudioSource[NORMAL_SOUND_COUNT];

		// Normal Initialization.
		for (int i = 0; i < NORMAL_SOUND_COUNT; i++) {
			normalSoundGameObject [i] = new GameObject ("NormalSound" + (i + 1));
			normalSoundTransform [i] = normalSoundGameObject [i].transform;
			normalSoundTransform [i].parent = soundRoot.transform;
			normalSoundTransform [i].localPosition = Vector3.zero;
			normalSoundTransform [i].localRotation = Quaternion.identity;
			normalSoundSource [i] = normalSoundGameObject [i].AddComponent<AudioSource> ();
			normalSoundSource [i].volume = 1F;
			normalSoundSource [i].loop = false;
			normalSoundSource [i].playOnAwake = false;
			// Fully 3D, so the slot's position and the min/max distances decide loudness.
			normalSoundSource [i].spatialBlend = 1F;
			normalSoundSource [i].rolloffMode = AudioRolloffMode.Logarithmic;
			normalSoundSource [i].minDistance = MIN_SOUND_DISTANCE;
			normalSoundSource [i].maxDistance = MAX_SOUND_DISTANCE;
		}

		// Priority Sound.
		prioritySoundGameObject = new GameObject[PRIORITY_SOUND_COUNT];
		prioritySoundTransform = new Transform[PRIORITY_SOUND_COUNT];
		prioritySoundSource = new AudioSource[PRIORITY_SOUND_COUNT];
		prioritySoundIndex = new SoundEffect[PRIORITY_SOUND_COUNT];

		// Priority Initialization.
		for (int i = 0; i < PRIORITY_SOUND_COUNT; i++) {
			prioritySoundGameObject [i] = new GameObject ("PrioritySound" + (i + 1));
			prioritySoundTransform [i] = prioritySoundGameObject [i].transform;
			prioritySoundTransform [i].parent = soundRoot.transform;
			prioritySoundTransform [i].localPosition = Vector3.zero;
			prioritySoundTransform [i].localRotation = Quaternion.identity;
			prioritySoundSource [i] = prioritySoundGameObject [i].AddComponent<AudioSource> ();
			prioritySoundSource [i].volume = 1F;
			prioritySoundSource [i].loop = false;
			prioritySoundSource [i].playOnAwake = false;
			prioritySoundSource [i].spatialBlend = 1F;
			prioritySoundSource [i].rolloffMode = AudioRolloffMode.Logarithmic;
			prioritySoundSource[i].minDistance = MIN_SOUND_DISTANCE;
			prioritySoundSource[i].maxDistance = MAX_SOUND_DISTANCE;
		}

		// Initialization.
		TriggerMute ();
	}

	// Called every time speedrace scene is loaded.
	public void InitializeLocalSpeedrace () {
		// Must run before any play with playerIndex 1, which reads this transform.
		cameraHeroOtherTransform = GameObject.FindGameObjectWithTag ("CameraHeroOther").transform;
	}

	// Play "Sound" as normal sound.
	public void PlayNormal (SoundEffect soundEffect, Vector3 position, float delay = 0F, int playerIndex = 0) {
		// The counter rises only when the delayed coroutine actually starts the clip, so plays
		// still waiting out their delay are not counted.
		if (normalSoundCounter [(int)soundEffect] < MAX_SOUND_PLAYING) {
			if (playerIndex == 1) {
				// Moves a second-player sound into the main camera's frame: a sound 3 units right
				// of the other camera ends up 3 units right of the main camera.
				position -= cameraHeroOtherTransform.position;
				position = Camera.main.transform.position + position;
			}
			// Skips sounds 17 or more units away; an offset of (10, 14, 0) has a squared length of
			// 296 and is dropped.
			if ((position - Camera.main.transform.localPosition).sqrMagnitude < 289F) {
				StartCoroutine (PlayNormalProcedure (soundEffect, position, delay));
			}
		}
	}

	// Play "Sound" as priority sound.
	public void PlayPriority (SoundEffect soundEffect, Vector3 position, float delay = 0F, bool isLoop = false, int playerIndex = 0) {
		if (playerIndex == 1) {
			position -= cameraHeroOtherTransform.position;
			position = Camera.main.transform.position + position;
		}
		// Priority plays have no per-effect cap and no distance cutoff.
		StartCoroutine (PlayPriorityProcedure (soundEffect, position, delay, isLoop));
	}

	// Stop (Priority) "Sound".
	public void StopPriority (SoundEffect soundEffect) {
		for (int i = 0; i < PRIORITY_SOUND_COUNT; i++) {
			// Matches on the last recorded effect, so slots that already finished are stopped
			// again harmlessly.
			if (prioritySoundIndex [i] == soundEffect) {
				prioritySoundSource [i].Stop ();
			}
		}
	}

	// Stop play all sounds.
	public void StopAll () {
		for (int i = 0; i < NORMAL_SOUND_COUNT; i++) {
			normalSoundSource [i].Stop ();
		}

		for (int i = 0; i < PRIORITY_SOUND_COUNT; i++) {
			prioritySoundSource [i].Stop ();
		}
	}

	// Play normal sound.
	private IEnumerator PlayNormalProcedure (SoundEffect soundEffect, Vector3 position, float delay) {
		yield return new WaitForSeconds (delay);

		normalSoundCounter [(int)soundEffect]++;
		// Takes the next slot whether or not it is still playing, so the sound started 15 normal
		// plays ago can be cut off.
		normalSoundTransform [normalSoundPointer].localPosition = position;
		normalSoundSource [normalSoundPointer].clip = soundClip [(int)soundEffect];
		normalSoundSource [normalSoundPointer].Play ();
		normalSoundPointer = (normalSoundPointer + 1) % NORMAL_SOUND_COUNT;
		// Waiting the clip length before decrementing keeps the counter equal to the plays in
		// progress.
		yield return new WaitForSeconds (soundClip [(int)soundEffect].length);

		normalSoundCounter [(int)soundEffect]--;

		yield break;
	}

	// Play priority sound.
	private IEnumerator PlayPriorityProcedure (SoundEffect soundEffect, Vector3 position, float delay, bool isLoop) {
		yield return new WaitForSeconds (delay);

		prioritySoundTransform [prioritySoundPointer].localPosition = position;
		prioritySoundSource [prioritySoundPointer].clip = soundClip [(int)soundEffect];
		// Loop is set on every use, so a slot reused after a looping play stops looping unless
		// asked again.
		prioritySoundSource [prioritySoundPointer].loop = isLoop;
		prioritySoundSource [prioritySoundPointer].Play ();
		prioritySoundIndex [prioritySoundPointer] = soundEffect;
		prioritySoundPointer = (prioritySoundPointer + 1) % PRIORITY_SOUND_COUNT;

		yield return new WaitForSeconds (soundClip [(int)soundEffect].length);

		yield break;
	}

	// Setter "isLockFootstepPlaying".
	public void SetLockFootstepPlaying (bool isLockFootstepPlaying) {
		this.isLockFootstepPlaying = isLockFootstepPlaying;
	}

	// Getter "isLockFootstepPlaying".
	public bool IsLockFootstepPlaying () {
		return isLockFootstepPlaying;
	}

	// Getter "isFootstepPlaying".
	public bool IsFootstepPlaying () {
		return isFootstepPlaying;
	}

	// Play "Footstep" sound.
	public IEnumerator PlayFootstep (Vector3 position, float delay = 0F) {
		// Set before the delay, so the flag is also true while the delay runs.
		isFootstepPlaying = true;

		yield return new WaitForSeconds (delay);

		normalSoundTransform [normalSoundPointer].localPosition = position;
		normalSoundSource [normalSoundPointer].clip = soundClip [isPlayFootstep2 ? 4 : 3];
		normalSoundSource [normalSoundPointer].Play ();
		normalSoundPointer = (normalSoundPointer + 1) % NORMAL_SOUND_COUNT;

		// A 0.5 s clip clears the flag after 0.42 s.
		yield return new WaitForSeconds ((isPlayFootstep2 ? soundClip [4].length : soundClip [3].length) - FOOTSTEP_CORRECTION);

		// Flipped only after the wait, so the next footstep uses the other clip.
		isPlayFootstep2 = !isPlayFootstep2;
		isFootstepPlaying = false;

		yield break;
	}

	// Setter for "SoundVolume".
	public void SetVolumeAll (float volume) {
		for (int i = 0; i < NORMAL_SOUND_COUNT; i++) {
			normalSoundSource [i].volume = volume;
		}
		for (int i = 0; i < PRIORITY_SOUND_COUNT; i++) {
			prioritySoundSource [i].volume = volume;
		}
	}

	// Reset "SoundManager" state.
	public void ResetState () {
		isPlayFootstep2 = false;
		isFootstepPlaying = false;
		isLockFootstepPlaying = false;
	}

	// Adjust "SoundManager" mute based on "isSoundOn".
	public void TriggerMute () {
		for (int i = 0; i < NORMAL_SOUND_COUNT; i++) {
			// Reads PlayerState's setting on every call; call again after that setting changes.
			normalSoundSource [i].mute = !PlayerState.Instance.isSoundOn;
		}
		for (int i = 0; i < PRIORITY_SOUND_COUNT; i++) {
			prioritySoundSource [i].mute = !PlayerState.Instance.isSoundOn;
		}
	}
}
