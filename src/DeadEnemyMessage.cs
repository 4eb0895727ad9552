/*
 * Reports an enemy death to the level handler, which Start finds by the tag "LH". When a tutorial
 * level is active, it first advances the tutorial destination.
 */
using UnityEngine;

public class DeadEnemyMessage : MonoBehaviour
{
    public GameObject level_Handler;
    // Use this for initialization
    void Start()
    {
        level_Handler = GameObject.FindGameObjectWithTag("LH");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SendDeathMessageToController()
    {
        // Any exception is caught and ignored, such as the one raised when no object tagged "LH"
        // was found.
        try
        {
            if (GameController.isTutorialLevelActive && GetComponent<UpdateDestination>())
            {
                GetComponent<UpdateDestination>().UpdateDestinationFunc();
            }
            level_Handler.GetComponent<LevelHandler>().UpdatingRemainingEnemies();
        }
        catch
        {

        }
    }

}
