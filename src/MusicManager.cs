/*
 * Plays or silences this object's music from the saved music toggle when enabled and from
 * SetMusicState messages, restoring the Inspector volume when turned on.
 */
using System.Collections;
using UnityEngine;

public class MusicManager : MonoBehaviour
{
	private float m_savedVolume;

	private AudioSource m_audioSource;
	
	void Awake()
	{
		m_audioSource = gameObject.GetComponent<AudioSource>();
		// Captured once, so turning music back on restores the original volume rather than 0.
		m_savedVolume = m_audioSource.volume;
		BRIRIBEXLocalMessenger.RegisterFor(gameObject, Literals.SetMusicState);
	}

	void OnEnable()
	{
		bool soundState = true;
		if (BRIRIBEXPreferences.HasKey(Literals.SetMusicState + Literals.ToggleState))
		{
			soundState = BRIRIBEXPreferences.GetBoolForKey(Literals.SetMusicState + Literals.ToggleState);
		}
		SetMusicStateInternal(soundState);
	}
	
	private void SetMusicState(Hashtable a_params)
	{
		// The Hashtable must hold a bool under ToggleState.
		bool soundState = (bool)a_params[Literals.ToggleState];
		SetMusicStateInternal(soundState);
	}

	private void SetMusicStateInternal(bool a_state)
	{
		if (a_state)
		{
			m_audioSource.volume = m_savedVolume;
		}
		else
		{
			m_audioSource.volume = 0;
		}
		if (m_audioSource.volume > 0)
		{
			m_audioSource.Play();
		}
		else
		{
			m_audioSource.Stop();
		}
	}
}
