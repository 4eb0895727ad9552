/*
 * Marks the player as able to enter the car while inside a HandleTrigger-tagged trigger. It sets
 * CEES.InSittingPosition and shows the car door button on entry, and clears both on exit.
 */
using Invector.vCamera;
using UnityEngine;
using Invector.vCharacterController;


public class PlayerSittingSystem : MonoBehaviour
{
    #region Methods
    void Start()
    {

    }

    void Update()
    {

    }
    private void OnTriggerEnter(Collider C)
    {
        if(C.gameObject.tag == "HandleTrigger")
        {
            CEES.InSittingPosition = true;
            GameController.instance.EnableCarDoorButtonFunc(true);
        }
    }
    private void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "HandleTrigger")
        {
            CEES.InSittingPosition = false;
            GameController.instance.EnableCarDoorButtonFunc(false);
        }
    }
    #endregion
}
