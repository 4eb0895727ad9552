/*
 * Hands voice-over clips to GameController.instance.playVoiceOver: one fixed clip, an indexed
 * array entry, or null.
 */
using UnityEngine;

public class PlayVoiceOver : MonoBehaviour {


    public AudioClip AC;
    public AudioClip[] ListOfAudioClips;
	// Use this for initialization
	void Start () {
	}

    public void playVoiceOverClip()
    {
        Debug.Log("clip played");
        GameController.instance.playVoiceOver(AC);
    }
    public void playListedAudioClip(int N)
    {
        // N must lie within ListOfAudioClips, or the array access throws.
        GameController.instance.playVoiceOver(ListOfAudioClips[N]);
    }
    public void voiceoverclipNull()
    {

        GameController.instance.playVoiceOver(null);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
