/*
 * Shows a configured message through GameController after a delay, triggered either on start or by
 * a collision call. Collision senders destroy their own object after sending, so they fire only
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MessageSenderClient : MonoBehaviour
{

    public string MessageToSend;
    public float TimeToDelay;
    public bool SendOnStart;
    public bool SendOnCollision;



    // Start is called before the first frame update
    void Start()
    {
        if (SendOnStart)
        {
            StartCoroutine(SendMessageToDisplay());
        }
    }

    // Update is called once per frame
    void Update()
    {

    }



    IEnumerator SendMessageToDisplay()
    {
        yield return new WaitForSeconds(TimeToDelay);
        GameController.instance.showMessage(MessageToSend);

        // The destroy happens after the wait, so the object stays in the scene for TimeToDelay
        // seconds before it is removed.
        if (SendOnCollision)
        {
            Destroy(gameObject);
        }
    }



    public void SendMessageOnCollision()
    {
        if (SendOnCollision)
        {
            StartCoroutine(SendMessageToDisplay());
        }
    }
}
