/*
 * Plays the assigned clip once as an effect when the object starts.
 */
using UnityEngine;

public class EffectAudio:MonoBehaviour {
	
	public AudioClip audioClip;

	void Start () {
		AudioUtil.PlayAudio(audioClip);
	}
}
