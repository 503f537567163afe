/*
 * Sends volume, music pause and pause-state changes to a shared AudioMixer. Volumes go to the
 * exposed MusicVol and SfxVol parameters. Pause switches between two snapshots with no blend. The
 * O key toggles a local flag on its own.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class AudioManager : GenericSingleton<AudioManager>
{
	public AudioMixer AM_Main;
	public AudioMixerSnapshot AMS_Paused;
	public AudioMixerSnapshot AMS_Unpaused;
	[Header("AudioSource")]
	public AudioSource AS_Music;
	public AudioSource AS_Random;
	private bool isGamePaused;

	public void FncChangeMusicVolume(float val)
	{
		AM_Main.SetFloat ("MusicVol", val);
	}

	public void FncPauseMusic(bool isOn)
	{
		
		if(isOn)
		{
			AS_Music.Pause();
		}
		else
		{
			AS_Music.UnPause();
		}
	}


	public void FncChangeSfxVolume(float val)
	{
		AM_Main.SetFloat ("SfxVol", val);
	}

	public void FncGamePaused(bool isPaused)
	{
		// A timeScale of 0 keeps the paused snapshot even when isPaused is false.
		if(isPaused || Time.timeScale == 0)
		{
			AMS_Paused.TransitionTo(0);
		}
		else
		{
			AMS_Unpaused.TransitionTo(0);
		}
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.O))
		{
			isGamePaused = !isGamePaused;
			FncGamePaused (isGamePaused);
		}
	}

}
