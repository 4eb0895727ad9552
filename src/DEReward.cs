/*
 * Pays a 50-cash reward with a popup and disables this object's NavMeshAgent.
 */
using Invector.vCharacterController.AI;
using Invector.vCharacterController.AI.FSMBehaviour;
using UnityEngine;
using UnityEngine.AI;

public class DEReward : MonoBehaviour
{
    #region Methods
    void Start()
    {
    }

    public void givemereward()
    {
        GameController.instance.showGamePlayCashFunc(Cash.Add, 50);
        GameController.instance.PopUpTextDisplay("50+");

        gameObject.GetComponent<NavMeshAgent>().enabled = false ;
    }
    void Update()
    {
        
    }
    #endregion
}
