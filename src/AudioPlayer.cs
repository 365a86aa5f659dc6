/*
 * Provides one persistent audio object with a single looping background source. Each effect or
 * voice call adds its own AudioSource, which a coroutine run through CoroutineManager destroys
 * after the clip's length. Awake restores the effect, music and voice volumes from PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioPlayer:MonoBehaviour {
	GameObject audioObj;

	private AudioSource Sound;

	public float audioVolume = 1.0f;
	public float soundVolume = 1.0f;
	public float voiceVolume = 1.0f;
	private static AudioPlayer m_auduiPlayer = null;
	/// <summary>
	/// The first call creates the object and keeps it across scene loads; later calls return that
	/// same instance.
	/// </summary>
	public static AudioPlayer Builder() {
		if (m_auduiPlayer == null) {
			m_auduiPlayer = new GameObject("AudioPlayer").AddComponent<AudioPlayer>();
			DontDestroyOnLoad(m_auduiPlayer.gameObject);
		}
		return m_auduiPlayer;
	}
	void Awake() {
		var listener = FindObjectOfType<AudioListener>();
		if (listener==null) {
			gameObject.AddComponent<AudioListener>();
		}
		audioObj = gameObject;
		Sound = audioObj.AddComponent<AudioSource>();
		// A read result of -1 means the key is missing, so on the first run the field's default of
		// 1.0 is stored. A stored value of -1 is treated the same way.
		if (PlayerPrefs.GetFloat("EffectValue",-1)==-1) {
			PlayerPrefs.SetFloat("EffectValue", audioVolume);
		}
		audioVolume = PlayerPrefs.GetFloat("EffectValue");
		if (PlayerPrefs.GetFloat("MusicValue",-1) == -1)
        {
			PlayerPrefs.SetFloat("MusicValue", soundVolume);
		}
        soundVolume = PlayerPrefs.GetFloat("MusicValue");
        if (PlayerPrefs.GetFloat("SpeakValue",-1) == -1)
        {
            PlayerPrefs.SetFloat("SpeakValue", voiceVolume);
        }
        voiceVolume = PlayerPrefs.GetFloat("SpeakValue");
	}

	public void PlayAudio(string audioName,float volume = 1) {
		PlayAudio(ResourcesManager.Load<AudioClip>(audioName),volume);
	}

	public void PlayAudio(AudioClip audioClip,float volume = 1) {
		AudioSource audiosource = audioObj.AddComponent<AudioSource>();
		audiosource.clip = audioClip;
		// The effect volume is scaled by the per-call factor: audioVolume 0.5 with volume 0.8
		// gives 0.4.
		audiosource.volume = audioVolume * volume;
		audiosource.Play();
		// Each call gets its own source so that overlapping effects do not cut each other off.
		CoroutineManager.CreateCoroutine(CoroutineManagerType.AUDIO,WaitDestroyAudio(audiosource.clip.length,audiosource));
	}

	public void PlaySound(string audioName) {
		Sound.clip = ResourcesManager.Load<AudioClip>(audioName);
		Sound.loop = true;
		Sound.volume = soundVolume;	
		Sound.Play();
	}

	public void StopSound() {
		Sound.Stop();
	}

	public void UpdataSoundVolume() {
		if (Sound!=null)
		{
			Sound.volume = soundVolume;
		}
	}

	public void PlayVoiceAudio(string audioName) {
		AudioSource audiosource = audioObj.AddComponent<AudioSource>();
		// Loads through Resources.Load directly rather than through ResourcesManager.
		audiosource.clip = Resources.Load(audioName, typeof(AudioClip)) as AudioClip;
		audiosource.volume = voiceVolume;
		audiosource.Play();
		CoroutineManager.CreateCoroutine(CoroutineManagerType.AUDIO,WaitDestroyAudio(audiosource.clip.length,audiosource));
	}

	public IEnumerator WaitDestroyAudio(float time,AudioSource audioSource) {
		yield return new WaitForSeconds(time);
		Destroy(audioSource);
	}
}
