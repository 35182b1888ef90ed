/*
 * Per-object sound component. Music requests go to the Jukebox, and other sounds get their own
 * AudioSource, built in Awake only when sounds are enabled.
 */
using UnityEngine;

namespace Audio{
public class TMAudio: MonoBehaviour {
	
	public bool playOnWake;
	public bool playOnClick;
	public bool loopNoise;
	public float audioVolume = 1f;
	public float defaultVolume = 1f;
	public float fadeOutAfter;
	public ESoundType soundType;
	public string audioFilename;

	AudioSource _audio;
	
	public void Play () {
		if(soundType == ESoundType.Music){
			if(Jukebox.REF != null)Jukebox.REF.playTrack(this.audioFilename, defaultVolume);
		}else{
			// Plays only if Awake created a source, so a sound that was off at startup stays
			// silent even after sounds are turned on.
			if(utils.SaveGameUtils.REF != null && utils.SaveGameUtils.REF.soundsOn && _audio != null){
				_audio.Play();
			}
		}
	}
	
	// Use this for initialization
	public void Awake () {
		if(soundType == ESoundType.Music){
			if(Jukebox.REF != null)Jukebox.REF.playTrack(this.audioFilename, defaultVolume);
		}else{
			// Without save settings, no source is created, and later Play calls do nothing.
			if(utils.SaveGameUtils.REF == null){
				return;
			}
			if(utils.SaveGameUtils.REF.soundsOn){
				_audio = gameObject.AddComponent("AudioSource") as AudioSource;
				
				_audio.clip = Resources.Load("Sounds/" + this.audioFilename) as AudioClip;
				_audio.volume = this.defaultVolume;
				_audio.playOnAwake = this.playOnWake;
				_audio.loop = this.loopNoise;
				if(playOnWake){
					_audio.Play();
				}
			}
		}
	}
}
}
