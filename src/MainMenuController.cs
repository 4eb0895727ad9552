/*
 * Drives the main menu. On start it schedules the banner ad, resets the time scale and restores
 * the sound toggle from PlayerPrefs. Every menu button then routes through one handler keyed on
 * the button's GameObject name, which opens panels, loads scenes, stores the sound choice and sets
 * quality levels. The static playcs flag picks whether the "playS" path loads the cutscene scene
 * or the gameplay scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;




public class MainMenuController : MonoBehaviour {


    public GameObject mainMenupanel, QualityImage, storePanel, loadingPanel, SettingPanel, buttonSoundGO;
    public GameObject[]  soundOn;
    public GameObject levelsButtonGo;
    public Button[] buttonsList;
    /// <summary>
    /// Set false on start and true when the store opens; it is not read in this class.
    /// </summary>
    public static bool Banner_Check;
    public static bool playcs=false;
    public GameObject C1, C2, A1, A2;
    private static Dictionary<string, int> ask;
    /// <summary>
    /// Helper used for the rate and more-games links.
    /// </summary>
    EssentialLinks EL = new EssentialLinks();

    public static MainMenuController instance = null;
    void Awake()
    {

    }

    public void bannerrr()
    {
        AdsManager.instance.ShowBanner();
    }



    // Use this for initialization
    void Start()
    {

        // The banner is shown one second after start rather than immediately.
        Invoke("bannerrr", 1);
        Banner_Check = false;
        instance = this;
        // Writes 1 only when the key is missing or zero, so the value is set once and then left
        // alone.
        if (PlayerPrefs.GetInt("ddd") == 0)
        {
            PlayerPrefs.SetInt("ddd", 1);
        }

        // Time.timeScale is global and persists across scene loads, so this restores normal speed
        // for the menu.
        Time.timeScale = 1;



        customStart();
    }

    




    public void playButtonClickSound()
    {
        buttonSoundGO.GetComponent<AudioSource>().Play();
    }
    public void rewardCash()
    {
        
    }
   

   

    void customStart()
    {



        // A stored sound value of 0 means sound on, which shows soundOn[0] at full volume; any
        // other value mutes. The two entries are the two states of one toggle, and exactly one of
        // them is shown.
        if (PlayerPrefs.GetInt(PP.SoundPrefs) == 0)
        {
            soundOn[0].SetActive(true);
            soundOn[1].SetActive(false);
            AudioListener.volume = 1;
        }
        else
        {
            soundOn[0].SetActive(false);
            soundOn[1].SetActive(true);
            AudioListener.volume = 0;
        }


    }
   

    // Update is called once per frame
    void Update()
    {


    }

    public void mainMenubuttonClick(Button B)
    {
        playButtonClickSound();

        // Cases match the clicked button's GameObject name exactly, so a renamed button falls
        // through to the empty default.
        switch (B.name)
        {

            case "exit":
                Application.Quit();
                break;

            case "rateus":
                EL.Rate_Us(AccountType.Android);
                break;

            case "moregames":
                EL.More_Games(AccountNames.GallaRix, AccountType.Android);
                break;

            case "Settings":
                SettingPanel.SetActive(true);
                break;

            case "SettingsCross":
                SettingPanel.SetActive(false);
                break;

            case "playS":
                
                loadingPanel.SetActive(true);
                StoreManager.instance.hide3DOBjects();
                // When playcs is false the cutscene scene loads; when it is true the game goes
                // straight to gameplay.
                if (playcs == false)
                {
                    SceneManager.LoadScene("cutscene");
                }
                else
                {
                    SceneManager.LoadScene("gameplay");
                }
                break;

            case "play":
                hideBannerAndOtherAdd();
                loadingPanel.SetActive(true);
                SceneManager.LoadScene("LevelsSelection");
      
                break;

            case "store":

                
                storePanel.SetActive(true);
                Banner_Check = true;
                break;

            // The "soundon" button mutes: it stores 1 and sets the volume to 0, which is the same
            // state customStart restores from that value.
            case "soundon":
                soundOn[0].SetActive(false);
                soundOn[1].SetActive(true);
                PlayerPrefs.SetInt(PP.SoundPrefs, 1);
                AudioListener.volume = 0;
                break;

            case "soundoff":

                soundOn[0].SetActive(true);
                soundOn[1].SetActive(false);
                PlayerPrefs.SetInt(PP.SoundPrefs, 0);
                AudioListener.volume = 1;
                break;

            // Quality indices 0, 3 and 6 select entries in the project's quality list, and the
            // QualityImage fill of 0.1, 0.5 or 1 acts as a level meter.
            case "Low":
                QualitySettings.SetQualityLevel(0, true);
                QualityImage.GetComponent<Image>().fillAmount = 0.1f;
                break;

            case "High":
                QualitySettings.SetQualityLevel(6, true);
                QualityImage.GetComponent<Image>().fillAmount = 1f;
                break;

            case "Mid":
                QualitySettings.SetQualityLevel(3, true);
                QualityImage.GetComponent<Image>().fillAmount = 0.5f;
                break;

            default:

                break;
        }



    }
   
    IEnumerator playGame()
    {
        
        yield return new WaitForSeconds(1f);
        
    }
    IEnumerator HideNotEnoughCash()
    {
        
        yield return new WaitForSeconds(2f);
        
    }

    /// <summary>
    /// C1 and C2 are deactivated before the level selection scene loads.
    /// </summary>
    public void hideBannerAndOtherAdd()
    {
        C1.SetActive(false);
        C2.SetActive(false);
    }



}
