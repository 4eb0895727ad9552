/*
 * When PlayOnStart is set, waits DelayTimer seconds after Start, then plays SoundToPlay once
 * through SoundManager.instance.
 */
using UnityEngine;
using System.Collections;

public class SoundPlayerClient : MonoBehaviour 
{
    public AudioClip SoundToPlay;
    public float DelayTimer;
    public bool PlayOnStart;
	void Start () 
    {
        if(PlayOnStart)
            StartCoroutine(PlayAudioClip());
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    IEnumerator PlayAudioClip()
    {
		// Uses scaled time, so a zero timeScale holds playback.
		yield return new WaitForSeconds(DelayTimer);
		SoundManager.instance.PlayOneShotSoundEffect(SoundToPlay);

    }
}
