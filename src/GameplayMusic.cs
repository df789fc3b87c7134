/*
 * Plays each stage's music as an intro clip followed by a gaplessly scheduled loop, and switches
 * to victory or fall music by cross-fading. CreateMusic must run first: it loads the clips, builds
 * four AudioSources and picks the stage's intro length. TriggerLoop is then polled until
 * IsHandleLoopDone turns true. CrossFadeToVictory resets the intro and loop indices and timing, so
 * the same polling then starts the victory intro and loop.
 */
using UnityEngine;
using System.Collections;

public class GameplayMusic
{
	/// <summary>
	/// Victory intro length in seconds, used in place of the stage intro length once
	/// CrossFadeToVictory runs.
	/// </summary>
	private const float WIN_INTRO_DELAY = 22.56f;
	private const float CROSS_FADE_TIME = 1.5f;
	private const float FADE_OUT_TIME = 0.75f;
	private const float MUSIC_VOLUME = 0.8f;

	private AudioSource[] musicSource;
	private AudioClip[] musicClip;
	private bool isIntroPart;
	private bool isHandleLoopDone;
	private int introIndex;
	private int loopIndex;
	
	private float introDelay;
	private double currentAudioTime;
	private double nextAudioTime;
	
	//sesuaikan dengan AssetLibrary.GAMEPLAY_INTRO_MUSIC
	private readonly float[] GAMEPLAY_INTRO_DELAY = {
		39.816f,
		45.288f,
		2.064f,
		9.288f
	};
	
	public void CreateMusic()
	{
		// Clip slots: 0 stage intro, 1 stage loop, 2 victory intro, 3 victory loop, 4 fall; the
		// stage slots are chosen through the stage's music index.
		musicClip = new AudioClip[5];
		musicClip[0] = (AudioClip)Resources.Load(AssetLibrary.GAMEPLAY_INTRO_MUSIC[StageSetting.Instance.stageMusicIndex[PlayerState.Instance.indexStage]]);
		musicClip[1] = (AudioClip)Resources.Load(AssetLibrary.GAMEPLAY_LOOP_MUSIC[StageSetting.Instance.stageMusicIndex[PlayerState.Instance.indexStage]]);
		musicClip[2] = (AudioClip)Resources.Load("Music/VictoryIntro");
		musicClip[3] = (AudioClip)Resources.Load("Music/VictoryLoop");
		musicClip[4] = (AudioClip)Resources.Load("Music/Fall");
		
		// Source 0 plays the intro and 1 the loop. Source 2 starts with the fall clip at zero
		// volume and is faded in for either ending. Source 3 loops the victory music.
		musicSource = new AudioSource[4];
		for(int i = 0; i < musicSource.Length; i++)
		{
			musicSource[i] = new GameObject("MusicSource" + (i + 1)).AddComponent<AudioSource>();
		}
		
		musicSource[0].clip = musicClip[0];
		musicSource[0].volume = MUSIC_VOLUME;
		musicSource[0].loop = false;
		musicSource[0].playOnAwake = false;
		
		musicSource[1].clip = musicClip[1];
		musicSource[1].volume = MUSIC_VOLUME;
		musicSource[1].loop = true;
		musicSource[1].playOnAwake = false;
		
		musicSource[2].clip = musicClip[4];
		musicSource[2].volume = 0.0f;
		musicSource[2].loop = false;
		musicSource[2].playOnAwake = false;
		
		musicSource[3].clip = musicClip[3];
		musicSource[3].volume = MUSIC_VOLUME;
		musicSource[3].loop = true;
		musicSource[3].playOnAwake = false;
		
		this.isIntroPart = true;
		this.isHandleLoopDone = false;
		
		introDelay = GAMEPLAY_INTRO_DELAY[StageSetting.Instance.stageMusicIndex[PlayerState.Instance.indexStage]];
		introIndex = 0;
		loopIndex = 1;

		TriggerMute();
	}
	
	public IEnumerator CrossFadeToVictory()
	{
		this.isIntroPart = true;
		this.isHandleLoopDone = false;
		
		introDelay = WIN_INTRO_DELAY;
		introIndex = 2;
		loopIndex = 3;
		// Zero makes the next TriggerLoop call start the victory intro at once, since any DSP time
		// plus one is at least zero.
		nextAudioTime = 0;
		
		// Source 2 now holds the victory intro; it plays once TriggerLoop reaches it as introIndex
		// 2, while this coroutine raises its volume.
		musicSource[2].clip = musicClip[2];
		
		float t = 0.0f;
		
		// t grows by frame time over CROSS_FADE_TIME, so the fade lasts about 1.5 seconds of game
		// time whatever the 0.01 second waits.
		while(t < 1.0f)
		{
			musicSource[0].volume = Mathfx.Linear(MUSIC_VOLUME, 0.0f, t);
			musicSource[1].volume = Mathfx.Linear(MUSIC_VOLUME, 0.0f, t);
			musicSource[2].volume = Mathfx.Linear(0.0f, MUSIC_VOLUME, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1.0f / CROSS_FADE_TIME);
		}
		
		// Exact end volumes are set because t can stop short of 1 on the last step.
		musicSource[0].volume = 0.0f;
		musicSource[1].volume = 0.0f;
		musicSource[2].volume = MUSIC_VOLUME;
		musicSource[0].Stop();
		musicSource[1].Stop();
	}
	
	public IEnumerator CrossFadeToFall()
	{
		this.isIntroPart = false;
		// Marking the loop as handled tells the caller to stop polling TriggerLoop, so no loop is
		// scheduled over the fall clip.
		this.isHandleLoopDone = true;
		
		musicSource[2].Play();
		
		float t = 0.0f;
		
		while(t < 1.0f)
		{
			musicSource[0].volume = Mathfx.Linear(MUSIC_VOLUME, 0.0f, t);
			musicSource[1].volume = Mathfx.Linear(MUSIC_VOLUME, 0.0f, t);
			musicSource[2].volume = Mathfx.Linear(0.0f, MUSIC_VOLUME, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1.0f / CROSS_FADE_TIME);
		}
		
		musicSource[0].volume = 0.0f;
		musicSource[1].volume = 0.0f;
		musicSource[2].volume = MUSIC_VOLUME;
		musicSource[0].Stop();
		musicSource[1].Stop();
	}
	
	public IEnumerator FadeOutAll()
	{
		//Fade out
		float t = 0.0f;
			
		while (t < 1.0f)
		{
			for(int i = 0; i < musicSource.Length; i++)
				musicSource[i].volume = Mathfx.Linear(MUSIC_VOLUME, 0.0f, t);
			yield return new WaitForSeconds(0.01f);
			t += Time.deltaTime * (1.0f / FADE_OUT_TIME);
		}
			
		for(int i = 0; i < musicSource.Length; i++)
		{
			musicSource[i].volume = 0.0f;
			musicSource[i].Stop ();
		}
	}
	
	public bool IsHandleLoopDone()
	{
		return isHandleLoopDone;
	}
	
	/// <summary>
	/// First call plays the intro now and sets nextAudioTime to now plus introDelay. Later calls
	/// within one second of that time schedule the loop with PlayScheduled for a gap-free join.
	/// Example: DSP time 100 and delay 39.816 give 139.816, so a call at 138.816 or later schedules
	/// the loop.
	/// </summary>
	public void TriggerLoop()
	{
		currentAudioTime = AudioSettings.dspTime;
		
		if(isIntroPart)
		{
			if(currentAudioTime + 1.0 >= nextAudioTime)
			{
				nextAudioTime = currentAudioTime + introDelay;
				musicSource[introIndex].Play();
				isIntroPart = false;
			}
		}
		else
		{
			if(currentAudioTime + 1.0 >= nextAudioTime)
			{
				musicSource[loopIndex].PlayScheduled(nextAudioTime);
				isHandleLoopDone = true;
			}
		}
	}

	private void TriggerMute()
	{
		for(int i = 0; i < musicSource.Length; i++)
		{
			// Muting keeps the sources playing and scheduled, only silent.
			musicSource[i].mute = !PlayerState.Instance.isMusicOn;
		}
	}
}
