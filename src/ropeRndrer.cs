/*
 * Draws a rope line from the RopeDes-tagged object to currentDestination. enableCLR spawns a fresh
 * line and resets the counter. Update then follows both ends for 30 frames and stops, leaving the
 * line in its last position. A Player entering the trigger destroys the line.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ropeRndrer : MonoBehaviour
{
    #region Variable Declaration
    public GameObject currentLR;
    public GameObject Player;
    public GameObject lineRendererObject;
    public static ropeRndrer instance;
    /// <summary>
    /// Counts frames since enableCLR; tracking stops when it reaches 30.
    /// </summary>
    public int ab;
    public Transform currentDestination;
    bool isInsLR;
    public bool isOneClicked;
    void Start()
    {
        instance = this;
        ab = 0;
        // Looked up once in Start, so a RopeDes object created later is not picked up.
        Player = GameObject.FindGameObjectWithTag("RopeDes");
        isOneClicked = false;

    }

    void Update()
    {
        if (isInsLR)
        {
            ab += 1;
            settingLineRendererObject();
            if (ab == 30)
            {
                destroyCLRonce();
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == ("Player"))
        {
            print("rope");
            destroyCLR();
            // Clears the click flag together with the rope, so it is reset whenever the player
            // reaches this trigger.
            isOneClicked = false;
          
        }

    }
    public void destroyCLR()
    {
        Destroy(currentLR);
        isInsLR = false;
    }
    public void destroyCLRonce()
    {
        // Only stops the per-frame updates and keeps the line on screen, unlike destroyCLR.
        isInsLR = false;
    }
    /// <summary>
    /// currentDestination must already be set, because the next Update reads it.
    /// </summary>
    public void enableCLR()
    {
        ab = 0;
        currentLR = Instantiate(lineRendererObject);
        isInsLR = true;
    }
    void settingLineRendererObject()
    {
        currentLR.GetComponent<LineRenderer>().SetPosition(0, Player.transform.position);

        currentLR.GetComponent<LineRenderer>().SetPosition(1, currentDestination.transform.position);
    }
    #endregion

}
