using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnableTraffic : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(startTraffic());
    }

    /// <summary>
    /// Waits four seconds, then enables the CreateAI component on this object.
    /// </summary>
    IEnumerator startTraffic()
    {
        yield return new WaitForSeconds(4f);
        gameObject.GetComponent<CreateAI>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
