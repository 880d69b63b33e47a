/*
 * Plays one-shot sound effects through one AudioSource, which the Source property adds to this
 * object the first time a sound plays.
 */
using UnityEngine;

public class ZAudioMgr : ZSingleton<ZAudioMgr>
{
	private AudioSource m_audioSource;

	private AudioSource Source
	{
		get
		{
			if (m_audioSource == null)
			{
				m_audioSource = gameObject.AddComponent<AudioSource>();
			}
			return m_audioSource;
		}
	}

	public void PlaySFX(AudioClip clip)
	{
		Source.PlayOneShot(clip);
	}

	public void PlaySFXVolume(AudioClip clip, float volume)
	{
		Source.PlayOneShot(clip, volume);
	}
}
