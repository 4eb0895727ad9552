/*
 * Shows ObjectivePanel when dropCashh is called.
 */
using MalbersAnimations.Weapons;
using UnityEngine;


public class DeadCutScne : MonoBehaviour
{
    #region Variable
    public GameObject ObjectivePanel;
    int cashAmount;
    #endregion
    #region Methods
    void Start()
    {
    }

    void Update()
    {

    }
    public void dropCashh()
    {
        ObjectivePanel.SetActive(true);        
    }
    #endregion
}
