/*
 * Singleton that survives scene loads and plays looping tracks from Resources/Sounds. It
 * cross-fades from the current source to a new one with two coroutines and follows the saved music
 * setting.
 */
using UnityEngine;
using System.Collections;

public class Jukebox : MonoBehaviour {
    /// <summary>
    /// Volume change per fixed update step, so a fade from 1 down to 0 takes about 100 steps.
    /// </summary>
    public const float FADE_DELTA = 0.01f;
    public AudioSource currentlyPlaying;
    public AudioSource fadingIn;
    public float targetVolume;
    
    public static Jukebox REF;
	
	public string lastTrackPlayed;
	public float lastTargetVolume;
 
    public void Awake() { 
    	REF = this;
        DontDestroyOnLoad(this); 
    }
 
    public float volume
    {
        set { if (currentlyPlaying != null) currentlyPlaying.volume = value; }
    }
	
	/// <summary>
	/// When music is on and nothing is playing, starts the remembered track again. When music is
	/// off, stops and removes the current source and any source fading in.
	/// </summary>
	public void checkShouldPlay(){
		if(utils.SaveGameUtils.REF.musicOn){
			if(!isPlaying){
				playTrack(lastTrackPlayed, lastTargetVolume);
			}
		}else{
			if(isPlaying){
				StopAllCoroutines();
				currentlyPlaying.Stop();
				Destroy(currentlyPlaying);
				if(fadingIn != null){ fadingIn.Stop(); Destroy(fadingIn); }
			}
		}
	}
 
    public bool isPlaying
    {
        get { if (currentlyPlaying != null && currentlyPlaying.isPlaying) return true; return false; }
    }

    public void playTrack(string aTrackName, float aTargetVolume)
    {
		// A repeat request for the track already held is ignored. The name and volume are stored
		// even while music is off, so checkShouldPlay can resume them later.
		if(this.lastTrackPlayed == aTrackName && currentlyPlaying != null){
			return;
		}
		
		this.lastTrackPlayed = aTrackName;
		this.lastTargetVolume = aTargetVolume;
		if(!utils.SaveGameUtils.REF.musicOn){
			return;
		}
		StopAllCoroutines();
        
        AudioSource tSource = gameObject.AddComponent("AudioSource") as AudioSource;
        tSource.clip = Resources.Load("Sounds/" + aTrackName) as AudioClip;
        tSource.Play(); 
        tSource.loop = true;
        targetVolume = aTargetVolume;
        DontDestroyOnLoad(tSource);
        // If a track is still playing, the new source starts almost silent and the two coroutines
        // swap it in. Otherwise it becomes current at once at the target volume.
        if (isPlaying)
        {
            StopAllCoroutines();
            tSource.volume = FADE_DELTA;
            if (fadingIn != null) Destroy(fadingIn);
            fadingIn = tSource;
            StartCoroutine(fadeOutPlaying());
            StartCoroutine(fadeInNewTrack());
        }
        else
        {
            currentlyPlaying = tSource;
            currentlyPlaying.volume = targetVolume;
        }
    }
 
    IEnumerator fadeOutPlaying()
    {
        while (isPlaying && currentlyPlaying.volume > 0)
        {
            currentlyPlaying.volume = currentlyPlaying.volume - FADE_DELTA;
            yield return new WaitForFixedUpdate();
        }
 
        Destroy(currentlyPlaying);
        currentlyPlaying = fadingIn;
        fadingIn = null;
    }
 
    IEnumerator fadeInNewTrack()
    {
        while (fadingIn != null && fadingIn.volume < targetVolume)
        {
            fadingIn.volume = fadingIn.volume + FADE_DELTA;
            yield return new WaitForFixedUpdate();
        }
    }
}
