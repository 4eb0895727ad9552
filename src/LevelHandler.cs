/*
 * Guides the player through an ordered list of destination objects. Each advance hides the
 * previous destination, shows the next one and points a spawned line from the player to it, and
 * the line is redrawn every frame while it exists. It also counts down enemies and triggers the
 * win panel through GameController when none remain. Other scripts reach it through the static
 * instance, with UpdateDestination driving the advances.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour
{
    public static LevelHandler instance;

    GameObject player;
    /// <summary>
    /// Index of the next destination to show, so the current one sits at Destination_Index - 1.
    /// </summary>
    int Destination_Index;
    public GameObject[] Destinations_GOs;
    public int remainingEnemies;
    int remainingEnemiesCounter;
    Transform currentDestination;
    bool isInsLR;
    public GameObject lineRendererObject;
    GameObject currentLR;
    int betTotalScore, yourScore;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        player = GameObject.FindGameObjectWithTag("Player");
        Level_Destination_Update_Func();
        // Must come after the destination update, which spawns currentLR and sets the
        // currentDestination that this reads.
        settingLineRendererObject();
    }

    void settingLineRendererObject()
    {
        currentLR.GetComponent<LineRenderer>().SetPosition(0, player.transform.position);
        currentLR.GetComponent<LineRenderer>().SetPosition(1, currentDestination.transform.position);
    }

    public void enableCLR()
    {
        currentLR = Instantiate(lineRendererObject);
        isInsLR = true;
    }

    public void destroyCLR()
    {
        Destroy(currentLR);
        isInsLR = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (isInsLR)
        {
            settingLineRendererObject();
        }
    }

    /// <summary>
    /// Example: the first call shows element 0 and sets the index to 1; the second hides 0, shows 1
    /// and sets it to 2. Once the index reaches the array length, only a log is written and the
    /// last destination stays active.
    /// </summary>
    public void Level_Destination_Update_Func()
    {

        if (Destination_Index < Destinations_GOs.Length)
        {
            // A line is spawned only when none exists, so advancing never stacks line instances.
            if (isInsLR == false)
            {
                enableCLR();
            }

            if (Destination_Index > 0)
            {
                Destinations_GOs[Destination_Index - 1].SetActive(false);
            }

            Destinations_GOs[Destination_Index].SetActive(true);
            currentDestination = Destinations_GOs[Destination_Index].transform;
           
            Destination_Index++;
        }
        else
        {
            Debug.Log("Destination end");
        }
    }


    public void UpdatingRemainingEnemies()
    {
        remainingEnemies--;
        remainingEnemiesCounter++;

        // Fires on every call once the count is at or below zero, not only when it first reaches
        // zero.
        if (remainingEnemies <=0)
        {
            GameController.instance.showWinPanelBefore();
        }
    }


    public void drawingLineRenderer(Vector3 DesPosition)
    {

        lineRendererObject.GetComponent<LineRenderer>().SetPosition(0, player.transform.position);

        lineRendererObject.GetComponent<LineRenderer>().SetPosition(1, DesPosition);

    }

    public void hidingDestinationIcons()
    {
        foreach (GameObject x in Destinations_GOs)
        {
            // Exceptions are swallowed so that one entry without a bl_MiniMapItem does not stop
            // the remaining icons from being hidden.
            try
            {
                x.GetComponent<bl_MiniMapItem>().HideItem();
            }
            catch { }
        }
    }
}
