/*
 * Opens the cutscene matching GameController.levelToLoad, sets audio from the saved sound
 * preference, and leaves through skip.
 */
using Invector.vCharacterController.AI;
using Invector.vCharacterController.AI.FSMBehaviour;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class cutsceneController : MonoBehaviour
{
    #region Variable
    public GameObject[] scenes;
    #endregion
    #region Methods
    void Start()
    {
        // Resets the time scale in case the scene was loaded while the game was paused.
        Time.timeScale = 1;
        // Only levels 1, 4 and 10 have a cutscene; any other level activates none of the scenes.
        if(GameController.levelToLoad == 1)
        {
            scenes[0].SetActive(true);
        }
        else if(GameController.levelToLoad == 4)
        {
             scenes[1].SetActive(true);
        }
        else if(GameController.levelToLoad == 10)
        {
            scenes[2].SetActive(true);
        }

        // GetInt returns 0 for a missing key, so sound is on by default and any nonzero saved
        // value mutes it.
        if(PlayerPrefs.GetInt(PP.SoundPrefs)== 0)
      {
          AudioListener.volume = 1;

      }
      else
      {
          AudioListener.volume = 0;
      }
    }
    public void skip()
    {
        // Level 10 returns to the main menu, and every other level goes on to gameplay.
        if(GameController.levelToLoad == 10)
        {
            SceneManager.LoadScene("mainmenu");
        }
        else
        {
           SceneManager.LoadScene("gameplay");
        }
    }

    void Update()
    {
        
    }
    #endregion
}
