/*
 * Plays a cutscene as a child of this object while hiding DObject and its minimap icon. Two timers
 * then add 10 health after 2 s and bring DObject and its icon back after 15 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectEnablerDisabler : MonoBehaviour
{
    public GameObject CutScene;
    public GameObject DObject;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void EnableCutScene()
    {
        GameObject C;

        C = Instantiate(CutScene);
        // Parenting keeps the cutscene instance under this object's transform.
        C.transform.parent = transform;
        DObject.SetActive(false);
        DObject.GetComponent<bl_MiniMapItem>().HideItem();
        StartCoroutine(enableDObjectAgain());
        StartCoroutine(increaseHealth());
    }

    IEnumerator increaseHealth()
    {
        yield return new WaitForSeconds(2);
        GameController.instance.IncreaseHealth(10);
    }

    IEnumerator enableDObjectAgain()
    {
        yield return new WaitForSeconds(15);
        DObject.SetActive(true);
        DObject.GetComponent<bl_MiniMapItem>().ShowItem();
    }
}
