/*
 * Exposes static shortcuts that forward to the AudioPlayer on the same object. The link is made in
 * Start, so calls only reach a player after that Start has run. setSound also updates the
 * background source that is playing now; the other setters only affect later plays.
 */
using UnityEngine;

public class AudioUtil:MonoBehaviour {
	
	private static AudioPlayer music;
	
	void Update () {
		
	}

	void Start () {
		music = GetComponent("AudioPlayer") as AudioPlayer;
	}

    public static void PlayAudio(string audioName)
    {
        music.PlayAudio(audioName, 1);
    }

    public static void PlayAudio(AudioClip audioClip)
    {
        music.PlayAudio(audioClip, 1);
    }

    public static void PlaySound(string audioName)
    {
        music.PlaySound(audioName);
    }

    public static void PlayVoiceAudio(string audioName)
    {
        music.PlayVoiceAudio(audioName);
    }

	public static void setVoice(float voice) {
		music.voiceVolume=voice;
	}

	public static void setSound(float sound) {
		music.soundVolume=sound;
		music.UpdataSoundVolume();
	}

	public static void setAudio(float audio) {
		music.audioVolume=audio;
	}
}
