/*
 * Starts a gameplay timer through GameController, passing timeToStart either automatically in
 * Start when isAutoStart is set, or whenever another component calls startTimer.
 */
using Invector.vCharacterController.AI;
using Invector.vCharacterController.AI.FSMBehaviour;
using SWS;
using UnityEngine;
using UnityEngine.AI;

public class ActivateTimer : MonoBehaviour
{
    #region Variable
    public int timeToStart;
    public bool isAutoStart;
    #endregion

    #region Variable Declaration
    void Start()
    {
        if (isAutoStart)
            startTimer();
    }

    public void startTimer()
    {
        GameController.instance.ActivateTimerWCFunc(timeToStart);

    }
    void Update()
    {

    }
    #endregion
}
