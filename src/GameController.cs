/*
 * Runs the gameplay scene as a singleton: it seeds first-run gold, resets cross-scene static
 * flags, fills the objective, target and timer UI for the current level, and refreshes the
 * on-screen gold label once a second. Update counts down the level timer while it is active and
 * calls showLosePanelBefore when it reaches zero; UpdatingRemainingEnemies calls
 * showWinPanelBefore once the target count is used up. UI buttons all route through
 * gamePlayButtonClick, which picks an action by the clicked button's GameObject name. Pause and
 * store slow time to 0.001, and the actions that resume play or load a scene set it back to 1.
 * Gold, sound, quest and level progress live in PlayerPrefs, so they persist between sessions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Invector.vShooter;
using DG.Tweening;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Health-change callback. IncreaseHealth invokes PHeF directly, so a subscriber must be
    /// attached before any health pickup calls it.
    /// </summary>
    public delegate void playerHealthFunc(int N);

    public static event playerHealthFunc PHeF;
    /// <summary>
    /// Assigned in Awake, so other scripts can read it from their Start; if several controllers
    /// exist, the last one to run Awake wins.
    /// </summary>
    public static GameController instance;
    /// <summary>
    /// Set by startnewlevel from a button name. UpdatingRemainingEnemies reads
    /// LevelTargets[levelToLoad - 1], so it must be at least 1; the default 1 maps to index 0.
    /// </summary>
    public static int levelToLoad = 1;                          //Levelloading
    public static int betCounter = 50; //50
    public GameObject C1;                       //Banner Ads
    public GameObject A1;                       //Ads manager
    public GameObject PauseAim;

    /// <summary>
    /// These statics survive scene reloads, so they keep their values until code resets them;
    /// isSaloonActive is cleared in InitializingGame.
    /// </summary>
    public static bool isReturnedFromFreeMode;                  //   when player come back from open world
    public static bool isReturnedFromGamePlay;
    public static bool isSaloonActive;

    public bool isGameCompleted;

    public GameObject winPanel, losePanel, pausePanel, objectivePanel, loadingPanel, RateUsDialogue, fadeInOutPanel;  //  Panels to show when certains actions perform
    /// <summary>
    /// Guards ShowFadeInOutPanel so a new fade does not start while one is still showing.
    /// </summary>
    private bool FIOPisActive; //fade in out panel
    /// <summary>
    /// Index shared by ObjectivesText, LevelTargets, LevelTimer and PlayerPositions, so each of
    /// those arrays needs an entry at this index.
    /// </summary>
    public int currentLevelIndex;                       //// This    Belongs to the player
    public GameObject player;
    public GameObject CarPlayer;
    public float[] playerHealths;                       //                This    Belongs to the player
    public float[] LevelTimer;
    /// <summary>
    /// gameWinFunction indexes reward with MissionStarter.currentLevelToLoad, not with
    /// currentLevelIndex.
    /// </summary>
    public int[] LevelTargets, reward, rewardDiamonds, rewardSide, rewardDiamondsSide;           //reward for MAIN quests
    public GameObject[] levelsPrefabs;
    public GameObject[] PlayerPositions;
    public string[] ObjectivesText;
    /// <summary>
    /// Counts down from LevelTargets[currentLevelIndex]; reaching zero or below triggers the win
    /// flow.
    /// </summary>
    public int remainingEnemies;
    /// <summary>
    /// Set by the "Okay" button and ActivateTimerWCFunc, and cleared when the countdown expires;
    /// while set, Update ticks the timer and the completion time.
    /// </summary>
    bool isTimerActive;

    public static float playerHealthTotal, playerHealth;
    public Text timerText;
    /// <summary>
    /// Seconds left on the level clock; shown truncated to a whole number.
    /// </summary>
    float remainingTime;
    public Text objectiveText;
    // Amount of targets player has defeated
    int remainingEnemiesCounter;
    public Text remainingEnemiesText;
    //Temp
    public GameObject popupTextGo;
    //End Temp
    public float currentLevelHealth;
    public Image healthImage;
    public float levelCompletionTime;
    public Text levelCompletionTimeText;
    public GameObject carDoorButtonGO;
    /// <summary>
    /// /Horse +MiniMap handling
    /// </summary>
    /// 
    public GameObject MapMini;

    /// <summary>
    /// Static, so any script can set it; AutoFireSystem fires only while it is true.
    /// </summary>
    public static bool AimIsOnEnemy;
    public GameObject DontHitCivilliansGO;
    public GameObject StoreTL;

    [Header("Store_Button_Handler")]
    public GameObject gameplayPanel;
    public GameObject storePanel;                         //Helps in the Store
    public GameObject Objects_3D; //helps in the Store to destroy 3d objects
    [Header("Quests_Levels")]
    public GameObject QuestsPanel;                      // PopUp Quest panel
    public GameObject[] questsChildPanels;              // mquest / sQuest
    public GameObject infoDialogue, infoDialogue2;                  //Heler in Quests
    public GameObject[] Main_Quests_Buttons;            //Disabling and Eabling MainQuests functions

    [Header("Popup Text")]
    public GameObject popupText;
    public GameObject parentPanel;                      //Store
    public GameObject betDialogue, betText;             //dialogue bet amount

    [Header("Levels Handlers")]
    private bool isMainQuest;
    /// <summary>
    /// While true, the "quests" button does nothing. CustomStart and closingloadedLevel clear it.
    /// </summary>
    public static bool isLevelLoaded;
    public GameObject[] MainQuests_GOs;                 //holds All Main Quests
    public GameObject[] SideQuests_GOs;                 //holds All Side Quests
    
    public GameObject TLGo;
    public GameObject currentLoadedLevel;
    public GameObject mapMiniCanvas, mapminiGO;
    public GameObject Betscreen, timerGO;

    public static bool isTutorialLevelActive;
    public static bool isTutorialLevelCompleted;
    public static bool isT1Active;
    public GameObject gunPickSound;
    public GameObject gunCloseAudioGO;
    public GameObject gunBuySoundGO;
    public GameObject bottleCrashSoundGO;
    public GameObject whistleSoundGo;
    public GameObject GamePlaySound, StoreSound;
    [Header("some cheepian")]
    public GameObject playerGunhandObject;
    public GameObject sideQuestShow, mainQuestShow;
    public GameObject SlowDown, SpeedUp;
    public GameObject mainCamera, HorseCamera, Horse, MapE, Mapc;
    public bool mapIsActive;
    public GameObject sideQuestBarTPPointGO;
    public GameObject[] tppointstohide;
    public static int rudscounter = 0; // Ruds Counter
    public AudioClip[] bgsoundClips;
    public GameObject BGAudioSource;
    public GameObject[] TPPointsProtectorP;
    public GameObject GamePlayCashGO;
    public GameObject sideQuestTutorialLevel;
    public string STR;
    public GameObject buttonClickAudioGO;
    public GameObject Temp2ndLevelEnablePropsGO;

    [Header("Tutorial_Level_Items")]

    public GameObject StoreTLP;
    public GameObject RW1, RW2;                //Remote
    public GameObject StoreTPPointGO;



    private static Dictionary<string, int> aqr;
    public AudioClip HealthPickUpSound, Death, Laser, Vehicledamge, wind;

    /// <summary>
    /// Sets the singleton before any Start runs. The minimap follows the player only in the scene
    /// named "gameplay".
    /// </summary>
    void Awake()
    {
        instance = this;
        if (SceneManager.GetActiveScene().name == "gameplay")
        {
            
            settingMapMiniFunc();
        }
    }
	// Use this for initialization
	void Start ()
	{
		// GetInt returns 0 for a key that was never stored, so this block runs only on the first
		// launch: it stores a marker, seeds 200 gold and shows the store hint after two seconds.
		if (PlayerPrefs.GetInt ("goldgold") == 0) {
			PlayerPrefs.SetInt ("goldgold", 500);
			StartCoroutine (ShowStoreTL ());
			PlayerPrefs.SetInt (PP.GoldPrefs, 200);
		}
		CustomStart ();
	}

	/// <summary>
	/// Also called on its own to restart play. Time scale goes back to 1 because pause and store
	/// leave it at 0.001, and the static flags are cleared because statics keep their values across
	/// scene loads.
	/// </summary>
	public void CustomStart ()
	{
		MainMenuController.playcs = true;
		Time.timeScale = 1;
		InitializingGame ();

		isLevelLoaded = false;
		isTutorialLevelActive = false;
		isT1Active = false;
		TLHandler.isStorePartCompleted = false;

		// Looked up by method name string, so renaming UpdateGamePlayCashFunc stops the refresh
		// without a compile error. First call after 1 s, then every second.
		InvokeRepeating ("UpdateGamePlayCashFunc", 1.0f, 1.0f);
	}

    public void AutoFireSystem() {
        if (AimIsOnEnemy) {
            player.GetComponent<vShooterMeleeInput>().AutoFireStart(false);
        }
    }

    /// <summary>
    /// The gold label is the first child's Text and always reflects the stored GoldPrefs value.
    /// </summary>
    public void UpdateGamePlayCashFunc() {
        GamePlayCashGO.transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt(PP.GoldPrefs).ToString();
    }

    public void playButtonClickSoundFunc() {
        // Any exception, such as no AudioSource on the object, is swallowed so a button click
        // never fails on its sound.
        try {
            buttonClickAudioGO.GetComponent<AudioSource>().Play();
        }
        catch { }
    }

    public void ShowHideNVPanels() {
        RW1.SetActive(true);
        RW2.SetActive(true);
    }

    public void HideNVPanels() {
        RW1.SetActive(false);
        RW2.SetActive(false);
    }

    public void showDontHitFunc() {
        DontHitCivilliansGO.SetActive(true);
        StartCoroutine(hideSHDF());
    }
    IEnumerator hideSHDF() {
        yield return new WaitForSeconds(1.5f);
        DontHitCivilliansGO.SetActive(false);
    }

    public void EnableCarDoorButtonFunc(bool B) {
        if (B) {
            carDoorButtonGO.SetActive(true);
        }
        else {
            carDoorButtonGO.SetActive(false);
        }
    }


    /// <summary>
    /// Returns true only the first time a key is seen, then stores 1 under it; since PlayerPrefs
    /// persists, playOnce("x") stays false even in later sessions.
    /// </summary>
    public bool playOnce(string str) {
        if( PlayerPrefs.GetInt(str) == 0) {
            PlayerPrefs.SetInt(str, 1);
            return true;
        }
        return false;
    }


    /// <summary>
    /// Mounting parents the player to G, snaps the player to G's position and makes the minimap
    /// follow G. Unmounting gives the minimap back to the player and unparents it, leaving the
    /// player wherever G carried it.
    /// </summary>
    public void swapPlayerPositionOnMap(GameObject G, bool B) {
        //B:true - mount
        //B:false - unmount
        if (B) {
                MapMini.GetComponent<bl_MiniMap>().m_Target = G.transform.gameObject;
                player.transform.parent = G.transform;
                player.transform.position = G.transform.position;
            
        }
        else {
            MapMini.GetComponent<bl_MiniMap>().m_Target = player.gameObject;
            player.transform.parent = null;
        }
    }

    /// <summary>
    /// Adjusts stored gold. With 200 stored, Add 50 gives 250 and Subtract 300 gives -100, because
    /// nothing holds the value at or above zero.
    /// </summary>
    public void showGamePlayCashFunc(Cash C, int N) {
        int A = PlayerPrefs.GetInt(PP.GoldPrefs);
        switch (C) {
            case Cash.Add:
                A = A + N;
                PlayerPrefs.SetInt(PP.GoldPrefs, A);                
                break;
            case Cash.Subtract:
                A = A - N;
                PlayerPrefs.SetInt(PP.GoldPrefs, A);                
                break;
        }
        // Turning the label off and on again makes Unity rerun OnEnable on its components before
        // the text is refreshed.
        GamePlayCashGO.transform.GetChild(0).gameObject.SetActive(false);
        GamePlayCashGO.transform.GetChild(0).gameObject.SetActive(true);
        UpdateGamePlayCashFunc();
    }


    public void startTutorialLevelFunc2() {
            isTutorialLevelActive = true;
            sideQuestBarTPPointGO.SetActive(false);
    }


    public void IncreaseHealth(int N) {
        PHeF(N);
    }

    /// <summary>
    /// Order matters: sound volume first, then quest buttons, then the objective texts and timer
    /// values for currentLevelIndex.
    /// </summary>
    void InitializingGame()
    {
        isSaloonActive = false;
        gameSoundHandler();
        MainQuestLockingUnlocking();
        DisplayTextsHandler();
    }

    public void playGunPickSound() {        
        gunPickSound.GetComponent<AudioSource>().Play();
    }


    void settingMapMiniFunc() {
        MapMini.GetComponent<bl_MiniMap>().m_Target = player.gameObject;
    }

    /// <summary>
    /// Moves the player to the spawn point of currentLevelIndex, copying both position and
    /// rotation.
    /// </summary>
    void SettingPlayerPosition()
    {
        player.transform.position = PlayerPositions[currentLevelIndex].transform.position;
        player.transform.rotation = PlayerPositions[currentLevelIndex].transform.rotation;
    }

    /// <summary>
    /// The label starts as "0/N" with N from LevelTargets. remainingTime is only seeded here; the
    /// countdown waits for isTimerActive.
    /// </summary>
    void DisplayTextsHandler()
    {
        objectiveText.text = ObjectivesText[currentLevelIndex].ToString();
        remainingEnemies = LevelTargets[currentLevelIndex];
        remainingEnemiesText.text = remainingEnemiesCounter + "/" + LevelTargets[currentLevelIndex];
        remainingTime = LevelTimer[currentLevelIndex];
    }

    /// <summary>
    /// A stored 0, which is also the default for an unset key, means sound on; any other value
    /// mutes everything through the global listener.
    /// </summary>
    void gameSoundHandler()
    {
        if (PlayerPrefs.GetInt(PP.SoundPrefs) == 0)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    void InitializinglevelPrefab()
    {
        StartCoroutine(LevelCo());
    }

    IEnumerator LevelCo()
    {
        yield return new WaitForSeconds(0f);
    }

	// Update is called once per frame
	void Update ()
	{
		if (isTimerActive) {
			timer ();
			levelCompletionTime += Time.deltaTime;
		}
    }

    /// <summary>
    /// Example: 10.7 seconds left shows "10". The int cast truncates toward zero, so -0.3 shows "0"
    /// on the frame the lose flow starts.
    /// </summary>
    void timer()
    {
        remainingTime -= Time.deltaTime;
        timerText.text = ((int)remainingTime).ToString();
        if (remainingTime <= 0)
        {
            isTimerActive = false;
            showLosePanelBefore();
        }
    }

    public void enableGunAfterHorseRiding() {

        // The gun in hand is the holder's first child; with no child there is nothing to
        // re-enable.
        if (playerGunhandObject.transform.childCount > 0) {
            playerGunhandObject.transform.GetChild(0).gameObject.SetActive(true);
        }
        
    }

    public void playBottleCrashSound()
    {
        bottleCrashSoundGO.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// The voice-over player is the AudioSource on infoDialogue's third child, index 2; the
    /// "closed" button clears the same clip.
    /// </summary>
    public void playVoiceOver(AudioClip AC)
    {
        infoDialogue.transform.GetChild(2).GetComponent<AudioSource>().clip = AC;
        infoDialogue.transform.GetChild(2).GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Replaces whatever time is left with N seconds and starts ticking; levelCompletionTime is not
    /// reset here.
    /// </summary>
    public void ActivateTimerWCFunc(int N)
    {
        timerGO.SetActive(true);
        isTimerActive = true;
        remainingTime = N;
    }

    /// <summary>
    /// Example: with a target of 5, the fifth kill brings remainingEnemies to 0 and calls
    /// showWinPanelBefore, and the label reads "5/5". Every later kill calls it again. The label's
    /// total comes from levelToLoad - 1, while DisplayTextsHandler uses currentLevelIndex.
    /// </summary>
    public void UpdatingRemainingEnemies()
    {
        remainingEnemies--;
        remainingEnemiesCounter++;
        if (remainingEnemies <= 0)
        {
            showWinPanelBefore();
        }        
        remainingEnemiesText.text = remainingEnemiesCounter + "/" + LevelTargets[levelToLoad-1]; 
    }

    /// <summary>
    /// Turns always-aim off only when it is on, but hides the minimap canvas every time it runs.
    /// </summary>
    public void AimSettings () {
        if (player.gameObject.GetComponent<vShooterManager>().alwaysAiming)
        {
            player.gameObject.GetComponent<vShooterManager>().alwaysAiming = false;
            player.gameObject.GetComponent<vShooterManager>().AimCan.SetActive(false);
            player.gameObject.GetComponent<vShooterManager>().i = 0;
        }
        mapMiniCanvas.SetActive(false);
    }
    
    public void BGSoundSettings( bool B) {        
        if (B) {
            StoreSound.SetActive(true);
            GamePlaySound.SetActive(false);
        }
        else {
            StoreSound.SetActive(false);
            GamePlaySound.SetActive(true);
        }
    }

    /// <summary>
    /// Dispatch uses the clicked button's GameObject name, so scene names must match these case
    /// labels exactly, including case; an unmatched name only plays the click sound.
    /// </summary>
    public void gamePlayButtonClick( Button B)
    {
        playButtonClickSoundFunc();
        switch (B.name)
        {
            case "gameplay":
                SceneManager.LoadScene("gameplay");
                loadingPanel.SetActive(true);
                break;
            case "store":
                BGSoundSettings(true);
                // Time is slowed to near zero while the store is open; "storeoff" restores 1.
                Time.timeScale = 0.001f;                
                gameplayPanel.SetActive(false);
                storePanel.SetActive(true);
                Objects_3D.SetActive(true);
                mapMiniCanvas.SetActive(false);
                // Exceptions from StoreManager.instance, for example when no store manager is
                // present, are ignored so the store still opens.
                try {
                    StoreManager.instance.updateGoldText();
                }
                catch { }
                StoreTLP.SetActive(false);
                AimSettings();
                PauseAim.SetActive(false);
                AdsManager.instance.HideBanner();
                break;
            case "storeoff":
                Time.timeScale = 1f;     
                mapMiniCanvas.SetActive(true);
                gameplayPanel.SetActive(true);               
                storePanel.SetActive(false);    
                Objects_3D.SetActive(false);

                // Dresses both the on-foot and the car player again so items changed in the store
                // appear on them.
                player.GetComponent<DressUpPlayer>().dressingplayer();
                CarPlayer.GetComponent<DressUpPlayer>().dressingplayer();

                BGSoundSettings(false);
                AdsManager.instance.ShowBanner();
                PauseAim.SetActive(true );
                AdsManager.instance.ShowBanner();
                break;
            // Closing the objective panel is what starts the level countdown.
            case "Okay":
                objectivePanel.SetActive(false);
                Time.timeScale = 1;
                isTimerActive = true;
                break;
            case "pause":
                // Pause mutes all audio. "resume" restores volume from the sound preference, not
                // straight to 1.
                Time.timeScale = 0.001f;
                AudioListener.volume = 0;
                pausePanel.SetActive(true);
                mapMiniCanvas.SetActive(false);
               AimSettings();
                PauseAim.SetActive(false);
                
                break;
            case "resume":
                Time.timeScale = 1;
                pausePanel.SetActive(false);
                mapMiniCanvas.SetActive(true );
                gameSoundHandler();
                PauseAim.SetActive(true );
                break;
            // Items are dropped before each scene load here so the player's inventory is cleared
            // first.
            case "Next":
                AdsManager.instance.ShowAd();
                Time.timeScale = 1f;
                DropItems();
                loadingPanel.SetActive(true);
                SceneManager.LoadScene("LevelsSelection");
                break;
            case "Restart":
                AdsManager.instance.ShowAd();
                loadingPanel.SetActive(true);
                DropItems();
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                break;
            case "Home":
                AdsManager.instance.ShowAd();
                loadingPanel.SetActive(true);
                Time.timeScale = 1;
                DropItems();
                SceneManager.LoadScene("mainmenu");
                break;
            case "Levels":
                AdsManager.instance.ShowAd();
                Time.timeScale = 1;
                loadingPanel.SetActive(true);
                SceneManager.LoadScene("VehicleSelection");
                break;
            case "continue":
                Time.timeScale = 1f;
                DropItems();
                loadingPanel.SetActive(true);
                winPanel.SetActive(false);
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                break;
            case "retry":
                Time.timeScale = 1;
                loadingPanel.SetActive(true);
                DropItems();
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                AdsManager.instance.ShowAd();
                break;
            case "SQTL":             // Side Quest Tutorial Level
                startTutorialLevelFunc2();                
                QuestsPanel.SetActive(false);
                break;
            case "TL":             // Tutorial Level                
                QuestsPanel.SetActive(false);
                break;
            // LevelHandler errors are swallowed so the panel still closes and the loaded level is
            // still destroyed.
            case "CQuest":      //Close ON LEVEL Buttons
                try
                {
                    LevelHandler.instance.destroyCLR();
                    LevelHandler.instance.hidingDestinationIcons();
                }
                catch
                {

                }
                QuestsPanel.SetActive(false);
                Destroy(currentLoadedLevel);
                closingloadedLevel();
                break;
            case "mquest":
                questsChildPanels[0].SetActive(true);
                questsChildPanels[1].SetActive(false);
                break;
            case "squest":
                questsChildPanels[0].SetActive(false);
                questsChildPanels[1].SetActive(true);
                break;
            case "qback":
                QuestsPanel.SetActive(false);
                break;

            // The quests panel opens only when neither the tutorial nor a quest level is running.
            case "quests":     // On Pause Menu     (This is Quests menu handler Whether it is Main or Side Quests)
                if (!isTutorialLevelActive && !isLevelLoaded)
                {
                    QuestsPanel.SetActive(true);
                }
                break;
            case "closed":
                infoDialogue.SetActive(false);
                infoDialogue2.SetActive(false);
                infoDialogue.transform.GetChild(2).GetComponent<AudioSource>().clip = null;
                break;
            // Hides the panel holding the skip button, then loads gameplay.
            case "skip" :
                B.transform.parent.gameObject.SetActive(false);
                loadingPanel.SetActive(true);
                SceneManager.LoadScene("gameplay");
                break;
            case "rateus" :
                RateUsDialogue.SetActive(false);
                break;
            case "crus":
                RateUsDialogue.SetActive(false);
                break;
        }
    }

    public void DropItems()
    {
        player.GetComponent<Invector.vItemManager.vItemManager>().DropDropDrop();
    }

    /// <summary>
    /// Turning the object off and on again restarts its display with the new text; a coroutine
    /// hides it after 2.5 seconds.
    /// </summary>
    public void PopUpTextDisplay(string str)
    {
        popupTextGo.SetActive(false);
        popupTextGo.GetComponent<Text>().text = str;
        popupTextGo.SetActive(true);
        StartCoroutine(HidePopUpText(2.5f));
        
    }

    /// <summary>
    /// Buttons 0–8 are set interactable and labelled "Completed", and every later button is locked.
    /// The button at the QuestLockPrefs index then gets "Tracking...", e.g. a stored 3 relabels
    /// button 3, so the stored index must be inside the array.
    /// </summary>
    public void MainQuestLockingUnlocking()
    {
        int child = 0;
        foreach (var item in Main_Quests_Buttons)
        {
            if (child <= 8)
            {
                item.GetComponent<Button>().interactable = true;
                item.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "Completed";
            }
            else
            {
                item.GetComponent<Button>().interactable = false;
                item.transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "Locked";
            }
            child++;
        }

        Main_Quests_Buttons[PlayerPrefs.GetInt(PP.QuestLockPrefs)].transform.GetChild(1).transform.GetChild(0).GetComponent<Text>().text = "Tracking...";
        
    }

    /// <summary>
    /// Only 0 and 1 pick a clip; any other N replays whatever clip is already assigned.
    /// </summary>
    void playBGSound(int N) {
        if (N == 0) {
            BGAudioSource.GetComponent<AudioSource>().clip = bgsoundClips[0];
        }else if (N == 1) {
            BGAudioSource.GetComponent<AudioSource>().clip = bgsoundClips[1];
        }
        BGAudioSource.GetComponent<AudioSource>().Play();

    }

    void closingloadedLevel()
    {
        Destroy(currentLoadedLevel);
        isLevelLoaded = false;
    }


    /// <summary>
    /// Unlock progress stops at 9: a stored 8 becomes 9, and a stored 9 stays 9. The reward is
    /// added to stored gold.
    /// </summary>
    void gameWinFunction()
    {
        if ( PlayerPrefs.GetInt(PP.levelLockPrefs) < 9)
        { PlayerPrefs.SetInt(PP.levelLockPrefs, (PlayerPrefs.GetInt(PP.levelLockPrefs) + 1)); }
        PlayerPrefs.SetInt(PP.GoldPrefs, (PlayerPrefs.GetInt(PP.GoldPrefs) + reward[MissionStarter.currentLevelToLoad]));
        LevelHandler.instance.destroyCLR();
        LevelHandler.instance.hidingDestinationIcons();

    }


    /// <summary>
    /// The button's name must parse as an integer, or int.Parse throws and nothing loads; the scene
    /// then reloads with the new static levelToLoad.
    /// </summary>
    public void startnewlevel(Button B)
    {
        levelToLoad = int.Parse(B.name);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the delay stretches greatly while time is slowed to
    /// 0.001.
    /// </summary>
    IEnumerator showWinPanelAfter(float sec)
    {
        yield return new WaitForSeconds(sec);
        AudioListener.volume = 0;
        winPanel.SetActive(true);
        LevelHandler.instance.destroyCLR();
        MainQuestLockingUnlocking();

        LevelHandler.instance.hidingDestinationIcons();
    }


    IEnumerator showLosePanelAfter(float sec)
    {
        yield return new WaitForSeconds(sec);
        AudioListener.volume = 0;
        losePanel.SetActive(true);
    }

    IEnumerator HidePopUpText(float sec)
    {
        yield return new WaitForSeconds(sec);
        popupTextGo.SetActive(false);
    }

    /// <summary>
    /// Every index, 0 included, returns string.Empty.
    /// </summary>
    string PopUpTextContainer(int MessageIndex)
    {
        string str = string.Empty;
        switch (MessageIndex)
        {
            case 0:
                break;
        }
        return str;

    }

    public void EnableDisableTPP(bool B)
    {
        if (B) {
            foreach (var item in TPPointsProtectorP)
            {
                item.SetActive(true);

            }
        } else {
            foreach (var item in TPPointsProtectorP)
            {
                item.SetActive(false);

            }
        }
                
    }

    public void ShowStoreTEP(bool B) {
        if (B) {
            StoreTPPointGO.SetActive(true);
        }
        else {
            StoreTPPointGO.SetActive(false);
        }

    }

    public void showMessage(string S) {
       infoDialogue.SetActive(true);
      infoDialogue.gameObject.GetComponent<TextTyper>().SetTypeWriterText(S);
    }

    /// <summary>
    /// Calls during a running fade are ignored; the flag clears when the 1.5 second hide finishes.
    /// </summary>
    public void ShowFadeInOutPanel() {
        if (!FIOPisActive) {
            FIOPisActive = true;
            fadeInOutPanel.SetActive(false);
            fadeInOutPanel.SetActive(true);
            StartCoroutine(hideFadeInOutPanel());
        }
    }

    IEnumerator hideFadeInOutPanel() {
        yield return new WaitForSeconds(1.5f);
        FIOPisActive = false;
        fadeInOutPanel.SetActive(false);
    }


    public void playGUnCloseSound() {
        gunCloseAudioGO.GetComponent<AudioSource>().Play();
    }

    public void playGunBuySound() {
        gunBuySoundGO.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// false hides the points and true shows them, despite the method's name.
    /// </summary>
    public void hideTPPoints(bool B) {
        if (!B) {
            foreach (var item in tppointstohide)
            {
                item.SetActive(false);
            }
        }
        else {
            foreach (var item in tppointstohide)
            {
                item.SetActive(true);
            }
        }
    }



   public void playHealthPickUpSound() {
        SoundManager.instance.PlayOneShotSoundEffect(HealthPickUpSound);
    }

    public void playDeathSound() {
        SoundManager.instance.PlayOneShotSoundEffect(Death);
    }
	
    public void playlasersound() {
        SoundManager.instance.PlayOneShotSoundEffect(Laser);
    }

    public void playvehicledamagesound() {
        SoundManager.instance.PlayOneShotSoundEffect(Vehicledamge);
    }
	
    public void playerwindsound() {
        SoundManager.instance.PlayOneShotSoundEffect(wind);
    }

    public void hideBanner() {
        C1.SetActive(false);
    }

    public void showBanner() {
        C1.SetActive(true);
    }

	/// <summary>
	/// Scaled-time delay of 2 seconds before the store hint appears.
	/// </summary>
	IEnumerator ShowStoreTL(){
		yield return new WaitForSeconds (2);
		StoreTLP.SetActive (true);
	}
    
}
