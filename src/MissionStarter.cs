/*
 * Sets up the current mission from the saved level index. It activates that level's start point,
 * fills the objective panel with the matching text and icon, and hides the store icon on the first
 * level. startMission then loads a level prefab from Resources by number and hands the instance to
 * GameController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissionStarter : MonoBehaviour
{
    public static MissionStarter instance;
    public GameObject[] MissionPrefabs;
    public GameObject[] MissionStartPoints;
    public static int currentLevelToLoad;
    public Text T;
    public GameObject objectivepanel;
    public string[] ObjectiveTexts;
    public Image IconI;
    public Sprite[] iconImages;
    public GameObject CLL;
    public GameObject storeIcon;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // The saved index is used directly into MissionStartPoints, ObjectiveTexts and iconImages,
        // so each array needs an entry for every level index.
        currentLevelToLoad = PlayerPrefs.GetInt(PP.levelLockPrefs);
        MissionStartPoints[currentLevelToLoad].SetActive(true);
        showObjective();
        hideShowStoreIcon();
    }

    public void startMission(int N)
    {
        Debug.Log("Level" + (N + 1));
        // Prefabs are numbered from 1: N = 0 loads "Level1", and N = 4 loads "Level5".
        CLL = Resources.Load("Level" + (N + 1)) as GameObject;
        GameController.instance.currentLoadedLevel = Instantiate(CLL);
        GameController.isLevelLoaded = true;
    }
    IEnumerator spawnCarsAndHumans()
    {
        
        // Cars appear after 3 s, and persons after 9 s in total.
        yield return new WaitForSeconds(3);
        Instantiate(Resources.Load("Cars") as GameObject);
        yield return new WaitForSeconds(6);
        Instantiate(Resources.Load("Persons") as GameObject);
    }
    void showObjective()
    {
        T.text = ObjectiveTexts[currentLevelToLoad];
        IconI.sprite = iconImages[currentLevelToLoad];
        objectivepanel.SetActive(true);
    }
    void hideShowStoreIcon()
    {
        if(currentLevelToLoad==0)
        {
            storeIcon.SetActive(false);
            storeIcon.GetComponent<bl_MiniMapItem>().HideItem();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
