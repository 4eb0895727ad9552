using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    AudioSource AS;
    // Use this for initialization
    void Start()
    {
        // The instance is set in Start, so callers running before then find it null.
        instance = this;
        AS = GetComponent < AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// PlayOneShot lets overlapping effects play without cutting each other off.
    /// </summary>
    public void PlayOneShotSoundEffect(AudioClip AC)
    {
        AS.PlayOneShot(AC);
    }
}
