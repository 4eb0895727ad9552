/*
 * Enables or disables ObjectForAction after TimeToDelay seconds. Start triggers this when OnStart
 * is set, EnableDisableObjectOnCollision does so only when OnCollision is set, and EDO does so
 * unconditionally.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnableObjectClient : MonoBehaviour {
    public GameObject ObjectForAction;
    public float TimeToDelay;
    public bool EnableObject;
    public bool DisableObject;
    public bool OnStart;
    public bool OnCollision;

    // Use this for initialization
    void Start () {
        if (OnStart)
        {
            StartCoroutine(EnableDisableObject());
        }
    }

    IEnumerator EnableDisableObject()
    {
        yield return new WaitForSeconds(TimeToDelay);
        // EnableObject takes precedence when both flags are set; with neither set, the object is
        // left unchanged.
        if (EnableObject)
        {
            ObjectForAction.SetActive(true);
        }
        else if(DisableObject)
        {
            ObjectForAction.SetActive(false);
        }
        // With OnCollision set, this object destroys itself once the action has run.
        if (OnCollision)
        {
            Destroy(gameObject);
        }
    }

    public void EnableDisableObjectOnCollision()
    {
        if (OnCollision)
        {
            StartCoroutine(EnableDisableObject());
        }
    }

    public void EDO()
    {
        StartCoroutine(EnableDisableObject());
    }
}
