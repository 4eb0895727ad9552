/*
 * Shows one saved outfit item per clothing slot. For each array it hides every object, then
 * activates the one whose index is stored in PlayerPrefs under PP.DressCodePrefs plus a slot
 * letter. Start registers the static instance and applies the outfit at once, then again half a
 * second later; other code can reapply it through dressingplayer.
 */
using UnityEngine;

public class DressUpPlayer : MonoBehaviour
{
    public static DressUpPlayer instance;
    public GameObject[] hats;
    public GameObject[] tops;
    public GameObject[] bottom;
    public GameObject[] shoes;
    public GameObject[] moustach;
    public GameObject[] beard;
    public GameObject[] glasses;
    private void Start()
    {
        instance = this;
        dressingplayer();
        Invoke("SetDressPlayer", 0.5f);
    }
    public void dressingplayer()
    {
        SetDressPlayer();
    }
    void SetDressPlayer()
    {
        for (int i = 0; i < hats.Length; i++)
        {
            hats[i].SetActive(false);
        }
        // A stored value of 100 leaves every hat hidden. The same check applies to moustache,
        // beard and glasses, while tops, bottoms and shoes always activate their stored index.
        if (PlayerPrefs.GetInt(PP.DressCodePrefs + "h") != 100)
        {
            hats[PlayerPrefs.GetInt(PP.DressCodePrefs + "h")].SetActive(true);
            print(PlayerPrefs.GetInt(PP.DressCodePrefs + "h"));
        }

        for (int i = 0; i < tops.Length; i++)
        {
            tops[i].SetActive(false);
        }
        // GetInt returns 0 for a missing key, so with nothing saved the first top is shown; any
        // stored index must be below the array length.
        tops[PlayerPrefs.GetInt(PP.DressCodePrefs + "t")].SetActive(true);

        for (int i = 0; i < bottom.Length; i++)
        {
            bottom[i].SetActive(false);
        }
        bottom[PlayerPrefs.GetInt(PP.DressCodePrefs + "b")].SetActive(true);

        for (int i = 0; i < shoes.Length; i++)
        {
            shoes[i].SetActive(false);
        }
        shoes[PlayerPrefs.GetInt(PP.DressCodePrefs + "s")].SetActive(true);

        for (int i = 0; i < moustach.Length; i++)
        {
            moustach[i].SetActive(false);
        }
        if (PlayerPrefs.GetInt(PP.DressCodePrefs + "m") != 100)
        {
            moustach[PlayerPrefs.GetInt(PP.DressCodePrefs + "m")].SetActive(true);
        }

        for (int i = 0; i < beard.Length; i++)
        {
            beard[i].SetActive(false);
        }
        if (PlayerPrefs.GetInt(PP.DressCodePrefs + "d") != 100)
        {
            beard[PlayerPrefs.GetInt(PP.DressCodePrefs + "d")].SetActive(true);
        }

        for (int i = 0; i < glasses.Length; i++)
        {
            glasses[i].SetActive(false);
        }
        if (PlayerPrefs.GetInt(PP.DressCodePrefs + "g") != 100)
        {
            glasses[PlayerPrefs.GetInt(PP.DressCodePrefs + "g")].SetActive(true);
        }
    }
    void Update()
    {

    }
}
