/*
 * Holds the text that cutSceneCamera1 types out when it enters this object's trigger.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour
{
    #region Variable
    public string messageToTrigger;

    #endregion
    #region Methods
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    #endregion
}
