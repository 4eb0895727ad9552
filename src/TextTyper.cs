using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextTyper : MonoBehaviour
{

    AudioSource typeSound;
    public AudioClip typeClip;
    //Expose typing speed in inspector - can be changed
public string objective_text = string.Empty;
    public float letterPause = 0.03f;


     string message;
   public Text textComp;


    void Awake()
    {
        //We take the reference from the AudioSource attached to the GameObject.
        if (GetComponent<AudioSource>() != null)
        {
            typeSound = GetComponent<AudioSource>();
        }
        else
        {
            // Adds an AudioSource when none exists, so typeSound is set either way.
            gameObject.AddComponent<AudioSource>();
            typeSound = GetComponent<AudioSource>();
        }
    }



    //This IEnumerator has a basic text typing effect.
    IEnumerator TypeText()
    {
        textComp.text = string.Empty;
        foreach (char letter in message.ToCharArray())
        {

            // Skips a new clip while the last one is still playing, so sounds do not stack up
            // letter by letter.
            if (!typeSound.isPlaying)
            {
                typeSound.PlayOneShot(typeClip); // play audio while typing.
            }
            textComp.text += letter;
            // With letterPause 0.03, a 100-character message takes about 3 seconds to type.
            yield return new WaitForSeconds(letterPause);
        }
      
    }

    //Call this method from anywhere to start typing the text you set.
    public void SetTypeWriterText(string txt)
    {
        // Stops any typing in progress so that two coroutines never append to the same text.
        StopAllCoroutines();
        textComp.text = string.Empty;
        message = txt;
        StartCoroutine(TypeText());
    }

}
