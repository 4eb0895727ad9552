/*
 * Enables Animator A after TimeToDelay seconds. Runs from Start when OnStart is set, or from
 * EnableDisableObjectOnCollision when OnCollision is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;




public class ComponentEnablerClient : MonoBehaviour
{
    #region Variable
    public Animator A;
    public float TimeToDelay;
    public bool OnStart;
    public bool OnCollision;
    #endregion
    #region Methods
    void Start()
    {
        if(OnStart)
        {
            StartCoroutine(EnableDisableObject());
        }
    }

    void Update()
    {
        
    }
    IEnumerator EnableDisableObject()
    {
        yield return new WaitForSeconds(TimeToDelay);

        A.enabled = true;

        // With OnCollision set, this object is destroyed right after the animator is enabled.
        if (OnCollision)
        {
            Destroy(this.gameObject);
        }
    }
    public void EnableDisableObjectOnCollision()
    {
        if(OnCollision)
        {
            StartCoroutine(EnableDisableObject());
        }
    }
    #endregion
}
