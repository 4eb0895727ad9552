/*
 * Counts objects tagged "Goli" that enter this trigger and plays each one's animation. Each
 * entering object loses its box collider so it cannot count twice. On the fifth count it schedules
 * the door unlock and the hiding of the lock canvas panel, once.
 */
using UnityEngine;

public class GoliTrigger : MonoBehaviour
{
    int noOfAttempts;
    bool unlocked;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Goli")
        {
            // Turning off the entering object's collider keeps the same object from counting
            // again.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            other.GetComponent<Animation>().Play();
            CheckCount();
        }
    }

    void CheckCount()
    {

        if(!unlocked)
        {
            noOfAttempts++;
            Debug.Log(noOfAttempts);
            // An exact match is enough, since unlocked stops all counting after the fifth.
            if (noOfAttempts == 5)
            {
                Debug.Log("unlocked");
                // The door unlocks after 1 second and the panel hides after 1.5 seconds.
                Invoke("PlayerUIOn", 1.5f);
                Invoke("DoorUnlocking", 1f);
                unlocked = true;
            }          
        }            
    }

    void PlayerUIOn()
    {
        GameObject.Find("LockCanvas").gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }

    void DoorUnlocking()
    {
        if(GetComponent<EnableObjectClient>() != null)
        {
            GetComponent<EnableObjectClient>().EDO();
        }
      
        Debug.Log("Your Door is Unlocked");
    }

    void Win()
    {
        Debug.Log("You Win");
    }
}
