/*
 * Manages menu music on three looping or one-shot sources: the menu theme, a wake intro and a wake
 * loop. It is a plain class, so its coroutines must be started by a MonoBehaviour. CreateMusic
 * builds the sources, applies the mute setting and plays the menu theme. CrossFadeToSelection
 * fades the theme out and arms the intro. The caller then calls TriggerLoop repeatedly until
 * IsHandleLoopDone is true: the first call plays the intro, and a later call schedules the loop to
 * begin when the intro ends. CrossFadeToTitle reverses this, and FadeOutAll silences everything.
 */
using UnityEngine;
using System.Collections;

public class MenuMusic
{
	private const float WAKE_INTRO_DELAY = 6.912f;
	private const float CROSS_FADE_TIME = 1.5f;
	private const float FADE_OUT_TIME = 0.75f;

	private AudioSource[]							musicSource;
	private AudioClip[]								musicClip;

	private bool									isIntroPart;
	private bool									isHandleLoopDone;

	private double									currentAudioTime;
	private double									nextAudioTime;

	public MenuMusic()
	{
	}

	public void CreateMusic()
	{
		musicClip			= new AudioClip[3];
		musicClip[0]		= Resources.Load("Music/Menu") as AudioClip;
		musicClip[1]		= Resources.Load("Music/WakeIntro") as AudioClip;
		musicClip[2]		= Resources.Load("Music/WakeLoop") as AudioClip;

		musicSource			= new AudioSource[3];
		for(int i = 0; i < musicSource.Length; i++)
		{
			// Each source gets its own new GameObject, so calling CreateMusic again creates three
			// more sources.
			musicSource[i] = new GameObject("MusicSource" + (i + 1)).AddComponent<AudioSource>();
		}

		// 0 Default 1 CrossFade
		musicSource[0].clip 			= musicClip[0];
		musicSource[0].volume 			= 0.8f;
		musicSource[0].loop 			= true;
		musicSource[0].playOnAwake 		= false;

		// 1 WakeIntro
		musicSource[1].clip 			= musicClip[1];
		musicSource[1].volume 			= 0.0f;
		musicSource[1].loop 			= false;
		musicSource[1].playOnAwake 		= false;

		// 2 WakeLoop
		musicSource[2].clip 			= musicClip[2];
		musicSource[2].volume 			= 0.8f;
		musicSource[2].loop 			= true;
		musicSource[2].playOnAwake 		= false;

		isIntroPart						= false;
		isHandleLoopDone				= true;

		TriggerMute();

		musicSource[0].Play();
	}

	public IEnumerator CrossFadeToSelection()
	{
		// Setting nextAudioTime to 0 makes the first TriggerLoop call start the intro at once,
		// since dspTime + 1 is at least 0.
		isIntroPart						= true;
		isHandleLoopDone				= false;

		nextAudioTime					= 0.0f;

		for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / CROSS_FADE_TIME))
		{
			musicSource[0].volume		= Mathfx.Linear(0.8f, 0.0f, t);
			musicSource[1].volume		= Mathfx.Linear(0.0f, 0.8f, t);

			yield return new WaitForSeconds(0.01f);
		}

		musicSource[0].volume			= 0.0f;
		musicSource[1].volume			= 0.8f;
		musicSource[2].volume			= 0.8f;

		musicSource[0].Stop();
	}

	public IEnumerator CrossFadeToTitle()
	{
		isIntroPart						= false;
		isHandleLoopDone				= true;

		// Play restarts the menu theme from its beginning, because CrossFadeToSelection stopped
		// it.
		musicSource[0].Play();

		for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / CROSS_FADE_TIME))
		{
			musicSource[0].volume		= Mathfx.Linear(0.0f, 0.8f, t);
			musicSource[1].volume		= Mathfx.Linear(0.8f, 0.0f, t);
			musicSource[2].volume		= Mathfx.Linear(0.8f, 0.0f, t);

			yield return new WaitForSeconds(0.01f);
		}

		musicSource[0].volume			= 0.8f;
		musicSource[1].volume			= 0.0f;
		musicSource[2].volume			= 0.0f;

		musicSource[1].Stop();
		musicSource[2].Stop();
	}

	public IEnumerator FadeOutAll()
	{
		// Fade now
		for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / FADE_OUT_TIME))
		{
			for(int i = 0; i < musicSource.Length; i++)
			{
				// Every source is ramped from 0.8 down to 0 together, whatever volume it had
				// before the fade began.
				musicSource[i].volume	= Mathfx.Linear(0.8f, 0.0f, t);
			}

			yield return new WaitForSeconds(0.01f);
		}

		// Stop all music
		for(int i = 0; i < musicSource.Length; i++)
		{
			musicSource[i].volume		= 0.0f;
			musicSource[i].Stop();
		}
	}

	public bool IsHandleLoopDone()
	{
		return isHandleLoopDone;
	}

	public void TriggerLoop()
	{
		// dspTime is the audio system's clock, used so the loop can be scheduled on an exact
		// sample time.
		currentAudioTime				= AudioSettings.dspTime;

		if(isIntroPart)
		{
			// First call after CrossFadeToSelection: the intro plays now and the loop time is set
			// WAKE_INTRO_DELAY later. For example, a dspTime of 100.0 gives a nextAudioTime of
			// 106.912.
			if(currentAudioTime + 1.0 >= nextAudioTime)
			{
				nextAudioTime			= currentAudioTime + WAKE_INTRO_DELAY;
				musicSource[1].Play();
				isIntroPart				= false;
			}
		}
		else
		{
			if(currentAudioTime + 1.0 >= nextAudioTime)
			{
				// Within one second of the intro's end, for example once dspTime reaches 105.912,
				// the loop is scheduled to start exactly at nextAudioTime. The done flag then
				// tells the caller to stop calling TriggerLoop.
				musicSource[2].PlayScheduled(nextAudioTime);
				isHandleLoopDone		= true;
			}
		}
	}

	public void TriggerMute()
	{
		for(int i = 0; i < musicSource.Length; i++)
		{
			// Muting leaves volumes and playback untouched, so fades keep running and unmuting
			// resumes at the current level. CreateMusic must have run first.
			musicSource[i].mute			= !PlayerState.Instance.isMusicOn;
		}
	}
}
