/*
 * Plays the second story track once at volume 0.8 on a newly created source. FadeOut ramps it to
 * silence over 0.75 s and stops it. TriggerMute follows the player's music setting, and
 * CreateMusic must run before the other two methods.
 */
using UnityEngine;
using System.Collections;

public class Story2Music
{
	private const float FADE_OUT_TIME = 0.75f;

	private AudioSource								musicSource;
	private AudioClip								musicClip;

	public Story2Music()
	{
	}

	public void CreateMusic()
	{
		musicClip						= Resources.Load("Music/Story2") as AudioClip;

		musicSource						= new GameObject("MusicSource").AddComponent<AudioSource>();
		musicSource.clip 				= musicClip;
		musicSource.volume 				= 0.8f;
		musicSource.loop 				= false;
		musicSource.playOnAwake 		= false;

		TriggerMute();

		musicSource.Play();
	}

	public IEnumerator FadeOut()
	{
		for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * (1.0f / FADE_OUT_TIME))
		{
			musicSource.volume			= Mathfx.Linear(0.8f, 0.0f, t);

			yield return new WaitForSeconds(0.01f);
		}

		musicSource.volume				= 0.0f;

		// The loop exits before t reaches 1, so volume is set to exactly zero before stopping.
		musicSource.Stop();
	}

	public void TriggerMute()
	{
		// Uses mute instead of volume so a running fade is not disturbed.
		musicSource.mute				= !PlayerState.Instance.isMusicOn;
	}
}
