/*
 * Marks a destination point and, when the player reaches it, acts according to its
 * DestinationType. Depending on the type, it advances LevelHandler to the next destination, turns
 * on listed objects, or hides itself and its minimap icon and optionally removes the guide line.
 * Other types show the win panel or a message. The Action type also switches its objects on at
 * start.
 */
using UnityEngine;

public class UpdateDestination : MonoBehaviour
{
    public DestinationType destination_Type;
    [Tooltip("Incase of selecting destination type Action must give gameobjects of enable them.")]
    public GameObject[] TurnOn_Objects;
    public string showMessage;
    public bool destroyLR;
    public GameObject currentDestination;

    void Start()
    {
        if (destination_Type == DestinationType.Action)
        {
            // Every entry must be assigned; an empty slot throws and stops the loop.
            foreach (GameObject x in TurnOn_Objects)
            {
                x.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateDestinationFunc()
    {
        // Only one branch runs, since the type is a single value; the separate ifs below are
        // further cases.
        if (destination_Type == DestinationType.Normal || destination_Type == DestinationType.Action)
        {
            // Advancing before destroyCLR matters here. The line still exists at this point, so
            // the advance does not spawn a new one, and destroyCLR then removes it until a later
            // advance recreates it.
            LevelHandler.instance.Level_Destination_Update_Func();
            gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            gameObject.SetActive(false);
            if (destroyLR) { LevelHandler.instance.destroyCLR(); }
            if (gameObject.GetComponent<PlayVoiceOver>())
            {
                gameObject.GetComponent<PlayVoiceOver>().playVoiceOverClip();
            }
        }
        else if (destination_Type == DestinationType.OnlyAction)
        {
            foreach (GameObject x in TurnOn_Objects)
            {
                x.SetActive(true);
            }

            // Errors from a missing minimap item are swallowed here, unlike in the other branches.
            try
            {
                gameObject.GetComponent<bl_MiniMapItem>().HideItem();


            }
            catch { }
            gameObject.SetActive(false);

            if (destroyLR) { LevelHandler.instance.destroyCLR(); }

        }
        else if (destination_Type == DestinationType.OnlyActionTrigger)
        {
            // Unlike OnlyAction, this type also advances LevelHandler to the next destination.
            foreach (GameObject x in TurnOn_Objects)
            {
                x.SetActive(true);

            }

            LevelHandler.instance.Level_Destination_Update_Func();
            gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            gameObject.SetActive(false);

            if (destroyLR) { LevelHandler.instance.destroyCLR(); }




        }



        if (destination_Type == DestinationType.Final)
        {
            GameController.instance.showWinPanelBefore();

        }

        // Hides itself without advancing LevelHandler.
        if (destination_Type == DestinationType.Hide)
        {
            gameObject.GetComponent<bl_MiniMapItem>().HideItem();

            gameObject.SetActive(false);

            if (destroyLR) { LevelHandler.instance.destroyCLR(); }
        }

        // Nothing happens for this type.
        if (destination_Type == DestinationType.WaitForOk)
        {

        }

        if (destination_Type == DestinationType.DoNothing)
        {
            GameController.instance.showMessage("Park the Vehicle Here");
        }
    }
}
