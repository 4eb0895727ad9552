/*
 * Switches the player between on-foot control and driving. Entering: while PlayerSittingSystem has
 * set InSittingPosition, pressing F hides every invectorThings object, shows every
 * driverSystemThings object and moves the first driver object to the first on-foot object.
 * Leaving: OutOFTheCar reverses this after 0.7 seconds and unlocks the camera one second later.
 * Both arrays are indexed up to [1], so each needs at least two entries.
 */
using System.Collections;
using System.Collections.Generic;
using Invector.vCamera;
using UnityEngine;
using Invector.vCharacterController;
using ControlFreak2;


public class CEES : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Assigned in Start, so the last CEES to start is the one reachable here.
    /// </summary>
    public static CEES instance;
    /// <summary>
    /// Static so that PlayerSittingSystem can set it from the door trigger without a reference to
    /// this component.
    /// </summary>
    public static bool InSittingPosition;
    public GameObject[] invectorThings;
    public GameObject[] driverSystemThings;
    public Transform PlayerTransform;
    public static bool PositionGot;
    #endregion

    #region Methods
    void Start()
    {
        instance = this;
    }

    void Update()
    {
        if(InSittingPosition && CF2Input.GetKeyDown(KeyCode.F))
        {
            foreach (GameObject GO in invectorThings)
            {
                GO.SetActive(false);
            }
            foreach (GameObject GO in driverSystemThings)
            {
                GO.SetActive(true);
            }
            // Stores the on-foot transform so OOTC can restore its rotation when the player leaves
            // the car.
            PlayerTransform = invectorThings[0].transform;
            driverSystemThings[0].transform.position = invectorThings[0].transform.position;
        }
    }
    public void OutOFTheCar()
    {
        GameController.instance.swapPlayerPositionOnMap(null, false);
        StartCoroutine(OOTC());
        GameController.instance.EnableCarDoorButtonFunc(false);
    }
    public void SetPlayerCamera()
    {
        // Acts as a one-shot flag: the first call after PositionGot is set applies the rotation
        // and clears it, and later calls do nothing.
        if(PositionGot == true)
        {
            PositionGot = false;
            var R1 = invectorThings[0].transform.rotation;
            var R2 = driverSystemThings[1].transform.rotation;
            // Builds the quaternion component by component, taking y from the driver object and x,
            // z and w from the on-foot object.
            invectorThings[0].transform.rotation = new Quaternion(R1.x, R2.y, R1.z, R1.w);
        }
    }
    IEnumerator OOTC()
    {
        PositionGot = false;
        // The 0.7-second delay runs before InSittingPosition is cleared, so the sitting state
        // stays set during the delay.
        yield return new WaitForSeconds(0.7f);
        InSittingPosition = false;
        foreach (GameObject GO in invectorThings)
        {
            GO.SetActive(true);
        }
        foreach (GameObject GO in driverSystemThings)
        {
            GO.SetActive(false);
        }
        invectorThings[0].transform.position = driverSystemThings[0].transform.position;
        invectorThings[0].transform.rotation = PlayerTransform.transform.rotation;
        // Detaches the driver object from any parent and re-enables its capsule collider, so it no
        // longer follows the car and collides on its own.
        driverSystemThings[0].transform.parent = null;
        driverSystemThings[0].GetComponent<CapsuleCollider>().enabled = true;
        StartCoroutine(UnlockCamera());
    }
    IEnumerator UnlockCamera()
    {
        // Waits one more second after the swap before unlocking the third-person camera on
        // invectorThings[1].
        yield return new WaitForSeconds(1f);
        invectorThings[1].GetComponent<vThirdPersonCamera>().lockCamera = false;
    }
    #endregion
}
