/*
 * Plays the touch and pull sounds for a vegetable instance, and applies the stored mute setting on
 * Awake.
 */
using UnityEngine;
using System;

[Serializable]
public class VegetableVoice : MonoBehaviour
{
    public AudioSource touched;
    public AudioSource pulled;
    
    void Awake() {
		if (MuteDataService.IsMute ()) {
            OnAudioMuted ();
		} else {
            OnAudioUnMuted ();
        }
    }
    
    /// <summary>
    /// A playing clip is stopped first so that each touch restarts the sound from the beginning.
    /// </summary>
    public void OnTouched() {
        if(touched != null) {
            if(touched.isPlaying)
                touched.Stop ();
            touched.Play();
        }
    }
    
    public void OnPulled() {
		if (pulled != null) {
            if(pulled.isPlaying)
                pulled.Stop ();
			pulled.Play();
		}
	}

    /// <summary>
    /// Only mutes the sources, so calls to Play still run silently.
    /// </summary>
    public void OnAudioMuted() { 
        if (touched != null) 
            touched.mute = true;
        if (pulled != null) 
            pulled.mute = true;
    }

    public void OnAudioUnMuted() {
        if (touched != null)
            touched.mute = false;
        if (pulled != null)
            pulled.mute = false;
    }
}
