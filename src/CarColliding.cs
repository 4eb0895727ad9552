/*
 * Stops a vehicle moving along a spline while a Player, Enemy or Vehicle tagged collider is inside
 * its trigger, and freezes its tyre rotation scripts. It restarts both when that collider leaves.
 */
using Invector.vCharacterController.AI;
using Invector.vCharacterController.AI.FSMBehaviour;
using SWS;
using UnityEngine;
using UnityEngine.AI;

public class CarColliding : MonoBehaviour
{
    #region Variables
    public GameObject[] tyres;
    #endregion
    #region Methods
    void Start()
    {
    }

    void Update()
    {
        
    }
    /// <summary>
    /// Applies the state to every tyre. Each tyre must carry a rotatingScript. An enum value other
    /// than tyresOn or tyresOff changes nothing.
    /// </summary>
    void tyresOnOffFunc(TyresOn TY)
    {
        foreach (GameObject GO in tyres)
        {
            if (TY == TyresOn.tyresOn)
            {
                GO.GetComponent<rotatingScript>().enabled = true;
            }
            else if (TY == TyresOn.tyresOff)
            {
                GO.GetComponent<rotatingScript>().enabled = false;
            }
        }
    }
    private void OnTriggerEnter(Collider C)
    {
        if (C.gameObject.tag == "Player" || C.gameObject.tag == "Enemy" || C.gameObject.tag == "Vehicle")
        {
            // The splineMove component is optional, so the pause is skipped when the object has
            // none.
            if(GetComponent<splineMove>())
            {
                GetComponent<splineMove>().Pause(0);
            }
            
            tyresOnOffFunc(TyresOn.tyresOff);
        }
    }
    /// <summary>
    /// Repeats the pause on every physics step of overlap. If one of two overlapping colliders
    /// exits, the next step pauses the spline again.
    /// </summary>
    private void OnTriggerStay(Collider C)
    {
        if (C.gameObject.tag == "Player" || C.gameObject.tag == "Enemy" || C.gameObject.tag == "Vehicle")
        {
            if(GetComponent<splineMove>())
            {
                GetComponent<splineMove>().Pause(0);
            }
            tyresOnOffFunc(TyresOn.tyresOff);
        }
    }
    private void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "Player" || C.gameObject.tag == "Enemy" || C.gameObject.tag == "Vehicle")
        {
            if(GetComponent<splineMove>())
            {
                GetComponent<splineMove>().Resume();
            }
            tyresOnOffFunc(TyresOn.tyresOn);
        }
    }
    #endregion
}
