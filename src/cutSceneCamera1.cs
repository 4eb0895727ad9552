/*
 * Handles cutscene triggers by tag. LS loads the main menu and US asks CutSceneHandler to update
 * the scene. A message trigger types its MessageBox text and plays its sound. CDes fades out, then
 * destroys this object's parent after one second.
 */
using Invector.vCharacterController.AI;
using Invector.vCharacterController.AI.FSMBehaviour;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class cutSceneCamera1 : MonoBehaviour
{
    #region Variable
    public GameObject p;
    #endregion
    #region Methods
    void Start()
    {
    }

    void Update()
    {
    }
    private void OnTriggerEnter(Collider C)
    {
        if(C.gameObject.tag == "LS")
        {
            SceneManager.LoadScene("mainmenu");
        }
        if(C.gameObject.tag == "US")
        {
            CutSceneHandler.instance.InitializingUpdatingScene();
        }
        // A message-tagged object must carry a MessageBox, or reading its text throws.
        if(C.gameObject.tag == "message")
        {
            CutSceneHandler.instance.InitializingTextTyping(C.gameObject.GetComponent<MessageBox>().messageToTrigger);
            // The empty catch ignores the exception thrown when the trigger object has no
            // AudioSource, so the text still types without sound.
            try
            {
                C.GetComponent<AudioSource>().Play();
            }
            catch
            {

            }
        }
        if(C.gameObject.tag == "CDes")
        {
            
            StartCoroutine(destroyObject(transform.parent.gameObject));
            // Activates p right away, while the parent is destroyed only after the fade delay.
            p.SetActive(true);
        }
      
    }
    IEnumerator destroyObject(GameObject G)
    {
        GameController.instance.ShowFadeInOutPanel();
        yield return new WaitForSeconds(1);
        Destroy(G);
    }
    #endregion
}
