/*
 * Spawns a rope line on enableCLR, stretches it from the RopeDes-tagged object to
 * currentDestination for 30 frames, then freezes it. A Player entering the trigger destroys it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ropeRndrer1 : MonoBehaviour
{
    #region Variable Declaration
    public GameObject currentLR;
    public GameObject Player;
    public GameObject lineRendererObject;
    public static ropeRndrer1 instance;
    /// <summary>
    /// Frame counter reset by enableCLR; updates stop when it reaches exactly 30.
    /// </summary>
    public int ab;
    public Transform currentDestination;
    bool isInsLR;

    void Start()
    {
        instance = this;
        ab = 0;
        // The RopeDes object is found once here, so it must exist when this component starts.
        Player = GameObject.FindGameObjectWithTag("RopeDes");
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
        }

    }
    public void destroyCLR()
    {
        Destroy(currentLR);
        isInsLR = false;
    }
    public void destroyCLRonce()
    {
        // Stops tracking but leaves the line in place; only destroyCLR removes it.
        isInsLR = false;
    }
    public void enableCLR()
    {
        // Resetting the counter here restarts the 30-frame tracking for the new line.
        ab = 0;
        currentLR = Instantiate(lineRendererObject);
        isInsLR = true;
    }
    void settingLineRendererObject()
    {
        // Both endpoints are rewritten every tracked frame, so the rope follows moving ends until
        // tracking stops.
        currentLR.GetComponent<LineRenderer>().SetPosition(0, Player.transform.position);

        currentLR.GetComponent<LineRenderer>().SetPosition(1, currentDestination.transform.position);
    }
    #endregion
}
