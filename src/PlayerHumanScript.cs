/*
 * Reacts to trigger entry by tag: a "Peds" object reports through EnemyPositionMSend before being
 * deactivated, and an "MCars" object calls MovingCarMesSend.
 */
using UnityEngine;

public class PlayerHumanScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider C)
    {
        if(C.gameObject.tag == "Peds")
        {
            print("da");
            C.gameObject.GetComponent<EnemyPositionMSend>().sendMessageToSetEnemyPosition();

            C.gameObject.SetActive(false);
        }
        if(C.gameObject.tag == "MCars")
        {
            C.gameObject.GetComponent<MovingCarMesSend>().sendMessageToParentToEnableCars();
        }
    }
}
