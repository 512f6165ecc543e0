/*
 * Mutes or unmutes its own AudioSource from a stored sound preference, both at start and on
 * SetSoundState messages, and fades that source on rain messages. Its static helpers spawn
 * one-shot sound prefabs that destroy themselves, or play a given source. The helpers depend on
 * Start having set the shared instance.
 */
using System.Collections;
using UnityEngine;

public class SoundManager : MonoBehaviour {
	/// <summary>
	/// One time AudioListener for the scene
	/// </summary>
	public AudioListener	theSceneAudioListener;
	
	AudioSource 			m_audioSource;
	/// <summary>
	/// Set in Start whether or not an AudioSource exists. Create reads it, so Create must run after
	/// some SoundManager has started.
	/// </summary>
	static private SoundManager sharedInstance;

	void Start () {
		bool enabled = false;
		m_audioSource = this.gameObject.GetComponent<AudioSource>();
		if (m_audioSource) {
	        BRIRIBEXLocalMessenger.RegisterFor(this.gameObject, Literals.SetSoundState);
	        BRIRIBEXLocalMessenger.RegisterFor(this.gameObject, "StartRain");
	        BRIRIBEXLocalMessenger.RegisterFor(this.gameObject, "StopRain");
			// With no stored preference, sound counts as enabled, as in Play.
        	enabled = !BRIRIBEXPreferences.HasKey(Literals.SetSoundState + Literals.ToggleState) || BRIRIBEXPreferences.GetBoolForKey(Literals.SetSoundState + Literals.ToggleState);
			m_audioSource.mute = !enabled;
		}
		sharedInstance = this;
	}

	void SetSoundState(Hashtable a_params) {
		if (m_audioSource) {
			// The message must carry a bool under ToggleState.
			bool enabled = (bool)a_params[Literals.ToggleState];
			m_audioSource.mute = !enabled;
		}
	}	
		
	void StartRain(Hashtable a_args) {
		// Stop cancels any running tween so that rain fades do not overlap. AudioTo then fades to
		// volume 0.25 at pitch 1 over one second.
		iTween.Stop(m_audioSource.gameObject);
		iTween.AudioTo(m_audioSource.gameObject, 0.25F, 1.0F, 1.0F);
	}
		
	void StopRain(Hashtable a_args) {
		iTween.Stop(m_audioSource.gameObject);
		iTween.AudioTo(m_audioSource.gameObject, 0.0F, 1.0F, 1.0F);
	}

	// create a one-shot
	static public void Create(Transform a_prefab, GameObject a_gameObject) {
		// When a scene listener is set, the passed object is ignored, and the sound spawns at the
		// listener and takes the listener's parent.
		if (sharedInstance.theSceneAudioListener) a_gameObject = sharedInstance.theSceneAudioListener.gameObject;
		Transform newObject = Instantiate(a_prefab, a_gameObject.transform.position, a_gameObject.transform.rotation) as Transform;
		if (a_gameObject.transform.parent) {
			newObject.parent = a_gameObject.transform.parent;
		}
		// The instance lives for its clip length plus 0.1 s, so a 2.5 s clip is destroyed after
		// 2.6 s. With no source or clip it lives 0.1 s.
		float delay = 0.1F;
		AudioSource audioSource = newObject.GetComponent<AudioSource>();
		if (audioSource) {
			AudioClip audioClip = audioSource.clip;
			if (audioClip) {
				delay += audioClip.length;
			}
		}
		Destroy(newObject.gameObject, delay);
	}

	// create a one-shot
	static public void Create(Transform a_prefab, Vector3 a_position, Transform a_parent) {
		if (sharedInstance.theSceneAudioListener) {
			// With a scene listener, the sound is parented to the listener itself and placed at
			// its position.
			a_parent = sharedInstance.theSceneAudioListener.gameObject.transform;
			a_position = a_parent.position;
		}
		Transform newObject = Instantiate(a_prefab, a_position, Quaternion.identity) as Transform;
		if (a_parent) {
			newObject.parent = a_parent;
		}
		float delay = 0.1F;
		AudioSource audioSource = newObject.GetComponent<AudioSource>();
		if (audioSource) {
			AudioClip audioClip = audioSource.clip;
			if (audioClip) {
				delay += audioClip.length;
			}
		}
		Destroy(newObject.gameObject, delay);
	}

	// play the sound via supplied AudioSource
	static public void Play(AudioSource a_audioSource) {
		// A missing preference counts as enabled. Only the stored preference is checked.
		bool enabled = true;
		if (BRIRIBEXPreferences.HasKey(Literals.SetSoundState + Literals.ToggleState)) {
			enabled = BRIRIBEXPreferences.GetBoolForKey(Literals.SetSoundState + Literals.ToggleState);
		}
		if (enabled) {
			a_audioSource.Play();
		}
	}
}
