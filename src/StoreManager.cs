/*
 * Runs a character store in which outfit pieces, horse skins and guns are bought with gold, and
 * saves ownership, the worn outfit and the gold and diamond balances in PlayerPrefs. Start
 * publishes the static instance and calls customStart, which grants default items on first run,
 * labels every shop button with its price or owned state, and dresses the model from the saved
 * choices. UI buttons call the public click handlers, which read a category and index from a
 * GameObject name and then preview, buy or select that item. Purchases check the price against the
 * stored gold, deduct it through GoldManage and switch the button to its owned look. The scene
 * layout is part of the contract: the code addresses fixed child positions under each button and
 * panel, and parallel arrays share indices.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class StoreManager : MonoBehaviour
{


    /// <summary>
    /// Assigned in Start rather than Awake, so other scripts can reach this object through it only
    /// after its Start has run; a second StoreManager would overwrite it.
    /// </summary>
    public static StoreManager instance;



    /// <summary>
    /// Section tab buttons; activatingMainButton shows child 0 on idle tabs and child 1 on the
    /// active one.
    /// </summary>
    public GameObject[] mainButtons;
    /// <summary>
    /// mainChildrens_1, mainChildrens_2 and main3DObjects are indexed by the tab number that
    /// mainButtonClicks passes (0 cloths, 1 guns, 2 horses), so all three arrays must list their
    /// objects in that order.
    /// </summary>
    public GameObject[] mainChildrens_1;
    public GameObject[] main3DObjects;
    public GameObject[] mainChildrens_2;

    int purchased_Text_Font = 20;


	
    /// <summary>
    /// Label written into an owned gun panel in place of its price.
    /// </summary>
    const string Purchased_Text="Purchased";
	


    /// <summary>
    /// Model objects per category; an item's position here is the index stored as the worn code,
    /// used in its owned key, and written after the dash in its button name.
    /// </summary>
    [Header("Character_Dresses")]

    public GameObject[] hats_Go;
    public GameObject[] tops_Go;
    public GameObject[] bottom_Go;
    public GameObject[] shoes_Go;
    public GameObject[] Moustach_Go;
    public GameObject[] Beard_Go;
    public GameObject[] Glasses_Go;

    /// <summary>
    /// Gold price per item, read by index both to label the buttons and to charge on purchase, so
    /// each array needs at least as many entries as its button array.
    /// </summary>
    [Header("Price_Dress")]

    public int[] hats_Prices;
    public int[] tops_Prices;
    public int[] bottom_Prices;
    public int[] shoes_Prices;
    public int[] Moustach_Prices;
    public int[] Beard_Prices;
    public int[] Glasses_Prices;


    /// <summary>
    /// Item buttons per category, named "&lt;letter&gt;-&lt;index&gt;". Their children are
    /// addressed by position: 0 is the tick set by TickShow, 1 holds the price text, and 3 is shown
    /// once the item is owned.
    /// </summary>
    [Header("Buttons_Dress")]

    public GameObject[] Hat_Buttons;
    public GameObject[] Top_Buttons;
    public GameObject[] Bottom_Buttons;
    public GameObject[] shoes_Buttons;
    public GameObject[] Moustach_Buttons;
    public GameObject[] Beard_Buttons;
    public GameObject[] Glasses_Buttons;


    /// <summary>
    /// horsesBody is the store preview model, and playerHorseinGameplay, when set, is the horse
    /// that receives owned skins. Materials_Horses, Prices_Horses, Horse_Selection_Buttons and
    /// horses_Properties share a zero-based index, while the horse button names are one-based.
    /// </summary>
    [Header("Horses")]

    public GameObject playerHorseinGameplay;
    public GameObject horsesBody;
    public Material[] Materials_Horses;
    public int[] Prices_Horses;
    public GameObject[] Horse_Selection_Buttons;
    public GameObject[] horses_Properties;



    /// <summary>
    /// Gun panels and prices share a zero-based index; panel child 3 holds the price or the
    /// purchased label, and children 2 and 4 are hidden once the gun is owned.
    /// </summary>
    [Header("Guns")]

    public GameObject[] gunPropertiesPanels;
    public int[] gunsPrices;



    /// <summary>
    /// Balance labels and pop-ups; pickButtonGO is shown only while an owned gun's panel is open.
    /// </summary>
    [Header("Texts")]

    public GameObject GoldText;
    public GameObject diamondsText;
    public GameObject pickButtonGO;
    public GameObject notEnoughGold;
    public GameObject notEnoughDiamonds;
    public GameObject notEnoughGoldForGuns;


	
	public static int rewardValue;
	
	
    static Dictionary<string, int> atr,ats;



  
    /// <summary>
    /// Unity calls this once before the first frame; it publishes the instance and then runs the
    /// whole store setup.
    /// </summary>
    void Start()
    {
        instance = this;
        customStart();    
    }

    void customStart()
    {
        // GetInt returns 0 for a missing key, so this key marks the first run: it is set to a
        // nonzero value once, and the default items are granted only then.
        if (PlayerPrefs.GetInt("goldedress") == 0)
        {
            PlayerPrefs.SetInt("goldedress", 340);
          
            buyingDefaultDresses();
            
        }
        
        // The owned flags granted just above are already stored when the labels are drawn from
        // them.
        InitializingPricingToText();

        settingDefaultDressing();
        // Invoke finds the method by its string name, so renaming settingDefaultDressing silently
        // stops this second pass, which re-applies the saved outfit one second after start.
        Invoke("settingDefaultDressing", 1f);
        if (GoldText)
        {
            // Unity's overloaded null check skips a missing or destroyed label here.
            GoldText.GetComponent<Text>().text = PlayerPrefs.GetInt(PP.GoldPrefs).ToString();
        }

        // A missing diamond label is handled differently from the gold one: the resulting
        // exception is caught and discarded.
        try
        {
            diamondsText.GetComponent<Text>().text = PlayerPrefs.GetInt(PP.DiamondsPrefs).ToString();
        }

        catch
        {
   
        }
    }

    // Update is called once per frame
    void Update()
    {

    }



    /// <summary>
    /// Hides every section model at once; activatingMainButton shows one again.
    /// </summary>
    public void hide3DOBjects()
    {
        foreach (GameObject G in main3DObjects)
        {
            G.SetActive(false);
        }
    }

    /// <summary>
    /// Marks top 0, bottom 0 and shoes 0 as owned, and stores 100 as the worn code for hat,
    /// moustache, beard and glasses, which settingDefaultDressing reads as nothing worn. The worn
    /// codes for top, bottom and shoes are not set, so they read 0 and select item 0 of each.
    /// </summary>
    void buyingDefaultDresses()
    {
        PlayerPrefs.SetInt(PP.DressPrefs+"t0", 1);

        PlayerPrefs.SetInt(PP.DressPrefs+"b0", 1);

        PlayerPrefs.SetInt(PP.DressPrefs+"s0", 1);

        PlayerPrefs.SetInt(PP.DressCodePrefs+"h", 100);
        PlayerPrefs.SetInt(PP.DressCodePrefs+"m", 100);
        PlayerPrefs.SetInt(PP.DressCodePrefs+"d", 100);
        PlayerPrefs.SetInt(PP.DressCodePrefs+"g", 100);



    }

    /// <summary>
    /// Rebuilds the model from the saved worn codes by clearing each category and then showing the
    /// saved index. For hats, moustaches, beards and glasses, 100 means none; tops, bottoms and
    /// shoes have no such value, so their codes must be valid indices. It also runs on "storeback",
    /// which removes any unowned items that were only previewed.
    /// </summary>
    void settingDefaultDressing()
    {


        foreach (GameObject G in hats_Go)
        {
            G.SetActive(false);
        }

        // For example, worn hat code 2 shows hats_Go[2], while code 100 leaves every hat hidden.
        if (PlayerPrefs.GetInt(PP.DressCodePrefs + "h") != 100)
        {
            hats_Go[PlayerPrefs.GetInt(PP.DressCodePrefs + "h")].SetActive(true);
        }


        foreach (GameObject G in tops_Go)
        {
            G.SetActive(false);
        }
        // There is no sentinel check here, so the stored top code must index inside tops_Go or
        // this throws.
        tops_Go[PlayerPrefs.GetInt(PP.DressCodePrefs+"t")].SetActive(true);



        foreach (GameObject G in bottom_Go)
        {
            G.SetActive(false);
        }
        bottom_Go[PlayerPrefs.GetInt(PP.DressCodePrefs + "b")].SetActive(true);


        foreach (GameObject G in shoes_Go)
        {
            G.SetActive(false);
        }
        shoes_Go[PlayerPrefs.GetInt(PP.DressCodePrefs + "s")].SetActive(true);


        foreach (GameObject G in Moustach_Go)
        {
            G.SetActive(false);
        }
        if (PlayerPrefs.GetInt(PP.DressCodePrefs + "m") != 100)
        {
            Moustach_Go[PlayerPrefs.GetInt(PP.DressCodePrefs + "m")].SetActive(true);
        }


        foreach (GameObject G in Beard_Go)
        {
            G.SetActive(false);
        }
        if (PlayerPrefs.GetInt(PP.DressCodePrefs + "d") != 100)
        {
            Beard_Go[PlayerPrefs.GetInt(PP.DressCodePrefs + "d")].SetActive(true);
        }

        foreach (GameObject G in Glasses_Go)
        {
            G.SetActive(false);
        }
        if (PlayerPrefs.GetInt(PP.DressCodePrefs + "g") != 100)
        {
            Glasses_Go[PlayerPrefs.GetInt(PP.DressCodePrefs + "g")].SetActive(true);
        }

    }

    /// <summary>
    /// Writes each item's price into its button and switches the button to its owned or unowned
    /// look according to the stored flags, one category at a time; i walks the price array in step
    /// with the buttons.
    /// </summary>
    public void InitializingPricingToText()
    {
        int i;
        i = 0;
        foreach (GameObject G in Hat_Buttons)
        {
            // The price goes into child 1 even for owned items, where child 1 is then hidden.
            G.transform.GetChild(1).GetComponent<Text>().text = hats_Prices[i].ToString();

            // The owned key is DressPrefs plus the category letter plus the index; for example,
            // hat 2 reads DressPrefs + "h2". Any nonzero value counts as owned.
            if (PlayerPrefs.GetInt(PP.DressPrefs + "h"+ i.ToString()) == 0)
            {
                // For an unowned item the tick and the owned marker are hidden, and the price
                // (child 1) and child 2 keep their scene state.
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(false);
            }
            else
            {
                // For an owned item the tick, the price and child 2 are hidden and the owned
                // marker is shown. Ticks are cleared in both branches, so no item starts ticked.
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(1).gameObject.SetActive(false);
                G.transform.GetChild(2).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(true);
            }
            i++;

        }


        // The remaining dress categories repeat the hat layout with their own letters: t, b, s, m,
        // d and g.
        i = 0;
        foreach (GameObject G in Top_Buttons)
        {
            G.transform.GetChild(1).GetComponent<Text>().text = tops_Prices[i].ToString();

            if (PlayerPrefs.GetInt(PP.DressPrefs + "t" + i.ToString()) == 0)
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(false);
            }
            else
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(1).gameObject.SetActive(false);
                G.transform.GetChild(2).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(true);
            }
            i++;

        }

        i = 0;
        foreach (GameObject G in Bottom_Buttons)
        {
            G.transform.GetChild(1).GetComponent<Text>().text = bottom_Prices[i].ToString();

            if (PlayerPrefs.GetInt(PP.DressPrefs + "b" + i.ToString()) == 0)
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(false);
            }
            else
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(1).gameObject.SetActive(false);
                G.transform.GetChild(2).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(true);
            }
            i++;

        }

        i = 0;
        foreach (GameObject G in shoes_Buttons)
        {
            G.transform.GetChild(1).GetComponent<Text>().text = shoes_Prices[i].ToString();

            if (PlayerPrefs.GetInt(PP.DressPrefs + "s" + i.ToString()) == 0)
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(false);
            }
            else
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(1).gameObject.SetActive(false);
                G.transform.GetChild(2).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(true);
            }
            i++;

        }

        i = 0;
        foreach (GameObject G in Moustach_Buttons)
        {
            G.transform.GetChild(1).GetComponent<Text>().text = Moustach_Prices[i].ToString();

            if (PlayerPrefs.GetInt(PP.DressPrefs + "m" + i.ToString()) == 0)
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(false);
            }
            else
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(1).gameObject.SetActive(false);
                G.transform.GetChild(2).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(true);
            }
            i++;

        }

        i = 0;
        foreach (GameObject G in Beard_Buttons)
        {
            G.transform.GetChild(1).GetComponent<Text>().text = Beard_Prices[i].ToString();

            if (PlayerPrefs.GetInt(PP.DressPrefs + "d" + i.ToString()) == 0)
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(false);
            }
            else
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(1).gameObject.SetActive(false);
                G.transform.GetChild(2).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(true);
            }
            i++;

        }

        i = 0;
        foreach (GameObject G in Glasses_Buttons)
        {
            G.transform.GetChild(1).GetComponent<Text>().text = Glasses_Prices[i].ToString();

            if (PlayerPrefs.GetInt(PP.DressPrefs + "g" + i.ToString()) == 0)
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(false);
            }
            else
            {
                G.transform.GetChild(0).gameObject.SetActive(false);
                G.transform.GetChild(1).gameObject.SetActive(false);
                G.transform.GetChild(2).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(true);
            }
            i++;

        }

        // Horse buttons use a different layout: the price is in child 2, and the owned key is
        // HorsesPrefs plus the zero-based index with no letter.
        i = 0;
        foreach (GameObject G in Horse_Selection_Buttons)
        {
            G.transform.GetChild(2).GetComponent<Text>().text = Prices_Horses[i].ToString();

            if (PlayerPrefs.GetInt(PP.HorsesPrefs + i.ToString()) == 0)
            {
                // An unowned horse button only loses child 3; children 0 to 2 keep their scene
                // state.
                G.transform.GetChild(3).gameObject.SetActive(false);
            }
            else
            {
                // An owned horse button shows children 0 and 3 and hides children 1 and 2.
                G.transform.GetChild(0).gameObject.SetActive(true);
                G.transform.GetChild(1).gameObject.SetActive(false);
                G.transform.GetChild(2).gameObject.SetActive(false);
                G.transform.GetChild(3).gameObject.SetActive(true);
            }
            i++;

        }


        i = 0;
        // Gun panels put the price in child 3. Unowned panels show children 2 to 4; owned ones
        // replace the price with the purchased label at font size 40 and hide child 4. The same
        // label is sized 60 in showGunPropertiesDetails and 80 right after a purchase.
        foreach (GameObject G in gunPropertiesPanels)
        {
            G.transform.GetChild(3).GetComponent<Text>().text = gunsPrices[i].ToString();

            if (PlayerPrefs.GetInt(PP.gunsPrefs + i.ToString()) == 0)
            {
                G.transform.GetChild(2).gameObject.SetActive(true);
                G.transform.GetChild(3).gameObject.SetActive(true);
                G.transform.GetChild(4).gameObject.SetActive(true);
            }
            else
            {
                G.transform.GetChild(3).GetComponent<Text>().text = Purchased_Text;
                G.transform.GetChild(3).GetComponent<Text>().fontSize = 40;
                G.transform.GetChild(4).gameObject.SetActive(false);
            }
            i++;
        }
    }

    /// <summary>
    /// Adds or subtracts N diamonds in PlayerPrefs and then refreshes the label; a Cash value other
    /// than Add or Subtract only refreshes it. The stored value changes exactly as given, so
    /// callers decide whether the balance allows a subtraction.
    /// </summary>
    public void DiamondManage(Cash C, int N)
    {
        if (C == Cash.Add)
        {
            PlayerPrefs.SetInt(PP.DiamondsPrefs, PlayerPrefs.GetInt(PP.DiamondsPrefs) + N);
        }
        else if (C == Cash.Subtract)
        {
            PlayerPrefs.SetInt(PP.DiamondsPrefs, PlayerPrefs.GetInt(PP.DiamondsPrefs) - N);
        }

        if (diamondsText)
        {
            diamondsText.GetComponent<Text>().text = PlayerPrefs.GetInt(PP.DiamondsPrefs).ToString();
        }
    }


    /// <summary>
    /// Redraws both balance labels from the stored values without changing them.
    /// </summary>
    public void updateGoldText()
    {
        if (GoldText)
        {
            GoldText.GetComponent<Text>().text = PlayerPrefs.GetInt(PP.GoldPrefs).ToString();
        }
        if (diamondsText)
        {
            diamondsText.GetComponent<Text>().text = PlayerPrefs.GetInt(PP.DiamondsPrefs).ToString();
        }
    }

    /// <summary>
    /// Works like DiamondManage but on gold; for example, 340 gold with Subtract 120 stores 220 and
    /// shows "220". Purchases call it only after checking that the price fits the balance.
    /// </summary>
    public void GoldManage(Cash C, int N)
    {


        if (C == Cash.Add)
        {
            PlayerPrefs.SetInt(PP.GoldPrefs, PlayerPrefs.GetInt(PP.GoldPrefs) + N);

        }
        else if (C == Cash.Subtract)
        {
            PlayerPrefs.SetInt(PP.GoldPrefs, PlayerPrefs.GetInt(PP.GoldPrefs) - N);

        }

        if (GoldText)
        {
            GoldText.GetComponent<Text>().text = PlayerPrefs.GetInt(PP.GoldPrefs).ToString();
        }
    }

    /// <summary>
    /// Dispatches a store-level button by its GameObject name, so renaming a button in the scene
    /// changes which branch runs; an unknown name only plays the click sound.
    /// </summary>
    public void mainButtonClicks(Button B){

        switch (B.name)
        {
            case "cloths":
                // Tab indices 0, 1 and 2 select the matching entries of mainChildrens_1,
                // mainChildrens_2 and main3DObjects.
                activatingMainButton(B,0);
                break;
            case "guns":
                activatingMainButton(B,1);
                break;
            case "horses":
                activatingMainButton(B,2);
                break;
            // Dismisses every pop-up and gun panel at once, the same steps HideNECDialogue runs
            // after its delay.
            case "NCB":
                notEnoughGold.SetActive(false);
                notEnoughDiamonds.SetActive(false);
                HideGunProperties();
                notEnoughGoldForGuns.SetActive(false);
                break;
            case "storeback":

                MainMenuController.Banner_Check = false;


                // Restores the saved outfit, so any unowned item previewed through the select
                // handlers disappears when the store closes.
                settingDefaultDressing();
                // Closes the store by deactivating this object's parent rather than this object,
                // so the hierarchy must keep the manager directly under the store root.
                this.gameObject.transform.parent.gameObject.SetActive(false);
                break;
            default:
                break;
        }

        // Each sound call is wrapped on its own: if a controller's instance is null, the exception
        // is discarded and the other call still runs.
        try
        {
			MainMenuController.instance.playButtonClickSound();
        }
        catch
        {

        }

        try
        {
           GameController.instance.playButtonClickSoundFunc();
        }
        catch
        { 
    
        }

    }

	
    /// <summary>
    /// Puts every tab in its idle look, then gives the clicked button its active look, and shows
    /// only the section root, panel and 3D object at mainChildrenIndex. The clicked button is
    /// handled after the loop, so it ends active even if it is not in mainButtons.
    /// </summary>
    public void activatingMainButton(Button B,int mainChildrenIndex)
    {

        foreach (GameObject G in mainButtons)
        {
            G.transform.GetChild(0).gameObject.SetActive(true);
            G.transform.GetChild(1).gameObject.SetActive(false);
        }


        B.transform.GetChild(0).gameObject.SetActive(false);
        B.transform.GetChild(1).gameObject.SetActive(true);



        foreach (GameObject G in mainChildrens_1)
        {
            G.SetActive(false);
        }
        mainChildrens_1[mainChildrenIndex].SetActive(true);


        foreach (GameObject G in mainChildrens_2)
        {
            G.SetActive(false);
        }
        mainChildrens_2[mainChildrenIndex].SetActive(true);

        foreach (GameObject G in main3DObjects)
        {
            G.SetActive(false);
        }
        main3DObjects[mainChildrenIndex].SetActive(true);

    }

    /// <summary>
    /// Waits 1.5 seconds of scaled time, then hides the same pop-ups and gun panels as the "NCB"
    /// button.
    /// </summary>
    IEnumerator HideNECDialogue()
    {
        yield return new WaitForSeconds(1.5f);

        notEnoughGold.SetActive(false);
        notEnoughDiamonds.SetActive(false);
        HideGunProperties();
        notEnoughGoldForGuns.SetActive(false);

    }



    /// <summary>
    /// Reads the category and index from the parent's name; for example, "t-3" gives letter "t" and
    /// index 3. A name without a dash throws IndexOutOfRangeException and a non-numeric index
    /// throws FormatException, both before any purchase and before the click sound.
    /// </summary>
    public void buyButtonClick(Button B)
    {
        string n = B.transform.parent.gameObject.name;
        string[] par = n.Split('-');
        int ival = System.Convert.ToInt32(par[1]);

        // All seven letters lead to the same call; any other letter buys nothing, but the click
        // sound still plays.
        switch (par[0])
        {
            case "h":

                buyCurrentDress(ival, par[0],B);


                break;

            case "t":

                buyCurrentDress(ival, par[0], B);

                break;

            case "b":

                buyCurrentDress(ival, par[0], B);

                break;


            case "s":

                buyCurrentDress(ival, par[0], B);

                break;


            case "m":

                buyCurrentDress(ival, par[0], B);

                break;


            case "d":

                buyCurrentDress(ival, par[0], B);

                break;

            case "g":

                buyCurrentDress(ival, par[0], B);

                break;


            default:
                break;

        }

        try
        {
			MainMenuController.instance.playButtonClickSound();
        }
        catch
        {

        }

        try
        {
            GameController.instance.playButtonClickSoundFunc();
        }
        catch
        {

        }
    }

    /// <summary>
    /// Saves N as the worn code for a category letter, and settingDefaultDressing reads it back;
    /// for example, settingPlayerCloths(100, "g") means no glasses.
    /// </summary>
    public void settingPlayerCloths(int N, string DressPart)
    {
        PlayerPrefs.SetInt(PP.DressCodePrefs + DressPart, N);
    }






	/// <summary>
	/// Adds a fixed 100 gold and refreshes the gold label through GoldManage.
	/// </summary>
	public void giveFreeCash()
	{
		GoldManage(Cash.Add,100);
	}

public void GiveRewardLevel()
	{

	}





    /// <summary>
    /// Each letter block checks its own price array at index N against the stored gold, and a price
    /// equal to the balance is accepted; for example, price 50 with 50 gold leaves 0. On success
    /// the owned flag is saved, the gold is deducted and the button switches to owned, but the item
    /// is not made worn, which takes a later select click. On failure only the not-enough-gold
    /// pop-up appears, and it stays until "NCB" or HideNECDialogue hides it.
    /// </summary>
    public void buyCurrentDress(int N, string S, Button B)
    {
        if (S == "h")
        {
            if (hats_Prices[N] <= PlayerPrefs.GetInt(PP.GoldPrefs))
            {
                PlayerPrefs.SetInt(PP.DressPrefs + S + N.ToString(), 1);
                GoldManage(Cash.Subtract, hats_Prices[N]);
                buyCurrentDressHidingButtonsHelper(B);
            }
            else
            {
                notEnoughGold.SetActive(true);
            }
        }
        if (S == "t")
        {
            if (tops_Prices[N] <= PlayerPrefs.GetInt(PP.GoldPrefs))
            {
                PlayerPrefs.SetInt(PP.DressPrefs + S + N.ToString(), 1);
                GoldManage(Cash.Subtract, tops_Prices[N]);
                buyCurrentDressHidingButtonsHelper(B);
            }
            else
            {
                notEnoughGold.SetActive(true);
            }
        }
        if (S == "b")
        {
            if (bottom_Prices[N] <= PlayerPrefs.GetInt(PP.GoldPrefs))
            {
                PlayerPrefs.SetInt(PP.DressPrefs + S + N.ToString(), 1);
                GoldManage(Cash.Subtract, bottom_Prices[N]);
                buyCurrentDressHidingButtonsHelper(B);
            }
            else
            {
                notEnoughGold.SetActive(true);
            }
        }
        if (S == "s")
        {
            if (shoes_Prices[N] <= PlayerPrefs.GetInt(PP.GoldPrefs))
            {
                PlayerPrefs.SetInt(PP.DressPrefs + S + N.ToString(), 1);
                GoldManage(Cash.Subtract, shoes_Prices[N]);
                buyCurrentDressHidingButtonsHelper(B);
            }
            else
            {
                notEnoughGold.SetActive(true);
            }
        }
        if (S == "m")
        {
            if (Moustach_Prices[N] <= PlayerPrefs.GetInt(PP.GoldPrefs))
            {
                PlayerPrefs.SetInt(PP.DressPrefs + S + N.ToString(), 1);
                GoldManage(Cash.Subtract, Moustach_Prices[N]);
                buyCurrentDressHidingButtonsHelper(B);
            }
            else
            {
                notEnoughGold.SetActive(true);
            }
        }
        if (S == "d")
        {
            if (Beard_Prices[N] <= PlayerPrefs.GetInt(PP.GoldPrefs))
            {
                PlayerPrefs.SetInt(PP.DressPrefs + S + N.ToString(), 1);
                GoldManage(Cash.Subtract, Beard_Prices[N]);
                buyCurrentDressHidingButtonsHelper(B);
            }
            else
            {
                notEnoughGold.SetActive(true);
            }
        }
        if (S == "g")
        {
            if (Glasses_Prices[N] <= PlayerPrefs.GetInt(PP.GoldPrefs))
            {
                PlayerPrefs.SetInt(PP.DressPrefs + S + N.ToString(), 1);
                GoldManage(Cash.Subtract, Glasses_Prices[N]);
                buyCurrentDressHidingButtonsHelper(B);
            }
            else
            {
                notEnoughGold.SetActive(true);
            }
        }
    }

    /// <summary>
    /// B is a child of the item entry: the entry's price (child 1) and child 2 are hidden, its
    /// owned marker (child 3) is shown, and the buy button itself is hidden, matching what
    /// InitializingPricingToText shows for owned items.
    /// </summary>
    void buyCurrentDressHidingButtonsHelper(Button B)
    {
        B.gameObject.transform.parent.gameObject.transform.GetChild(1).gameObject.SetActive(false);
        B.gameObject.transform.parent.gameObject.transform.GetChild(2).gameObject.SetActive(false);
        B.gameObject.transform.parent.gameObject.transform.GetChild(3).gameObject.SetActive(true);
        B.gameObject.SetActive(false);
    }

    public void StorePopUpText(string str)
    {
	
    }

    /// <summary>
    /// Unlike buying, this parses the item button's own name in the same
    /// "&lt;letter&gt;-&lt;index&gt;" form. A "z" button also needs a numeric part after a dash,
    /// because par[1] is converted before the switch.
    /// </summary>
    public void DressSelectionButtonsClick(Button B)
    {

        string n = B.gameObject.name;
        string[] par = n.Split('-');
        int ival = System.Convert.ToInt32(par[1]);

        switch (par[0])
        {
            case "h":
                selectHat(ival, par[0]);
                // The tick moves to the clicked button whether or not the item is owned.
                TickShow(Hat_Buttons, B);
                break;

            case "t":
                selectTop(ival, par[0]);
                TickShow(Top_Buttons, B);
                break;

            case "b":
                selectBotton(ival, par[0]);
               
                TickShow(Bottom_Buttons, B);
                break;


            case "s":
                selectShoes(ival, par[0]);
                
                TickShow(shoes_Buttons, B);
                break;


            case "m":
                selectMoustach(ival, par[0]);
                
                TickShow(Moustach_Buttons, B);
                break;


            case "d":
                selectBeard(ival, par[0]);
                
                TickShow(Beard_Buttons, B);
                break;

            case "g":
                selectGlasses(ival, par[0]);
               
                TickShow(Glasses_Buttons, B);
                break;

            case "z":
                // Clears all four optional head items; tops, bottoms and shoes are left as they
                // are.
                RemoveETFromHead();
                
                break;
            default:
                break;

        }

        try
        {
			MainMenuController.instance.playButtonClickSound();
        }
        catch
        {

        }

        try
        {
            GameController.instance.playButtonClickSoundFunc();
        }
        catch
        {

        }

    }

    /// <summary>
    /// Clears child 0 on every button in G and then sets it on B; B's tick is set last, so it ends
    /// shown even if B is not in G.
    /// </summary>
    void TickShow(GameObject[] G, Button B)
    {
        foreach (GameObject go in G)
        {
            go.transform.GetChild(0).gameObject.SetActive(false);
        }
        B.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows hat N on the model in every case, so unowned hats can be previewed, but saves it as
    /// worn only when its owned flag is nonzero. An unowned preview lasts until
    /// settingDefaultDressing runs again, as on "storeback". The other select methods follow the
    /// same pattern with their own arrays.
    /// </summary>
    void selectHat(int N, string S)
    {
		
		
		foreach (GameObject G in hats_Go)
        {
            G.SetActive(false);
        }
        hats_Go[N].SetActive(true);
        if (PlayerPrefs.GetInt(PP.DressPrefs + S + N.ToString()) == 0)
        {
			
        }
        else
        {
            settingPlayerCloths(N, S);
         
        }
    }

   

    void selectTop(int N, string S)
    {
		
		foreach (GameObject G in tops_Go)
        {
            G.SetActive(false);
        }
        tops_Go[N].SetActive(true);
        if (PlayerPrefs.GetInt(PP.DressPrefs + S + N.ToString()) == 0)
        {
			
        }
        else
        {
            settingPlayerCloths(N, S);
           
        }
    }

    void selectBotton(int N, string S)
    {
		
		
		foreach (GameObject G in bottom_Go)
        {
            G.SetActive(false);
        }
        bottom_Go[N].SetActive(true);
        if (PlayerPrefs.GetInt(PP.DressPrefs + S + N.ToString()) == 0)
        {
			
        }
        else
        {
            settingPlayerCloths(N, S);
           
        }
    }

   

    void selectShoes(int N, string S)
    {
		
		foreach (GameObject G in shoes_Go)
        {
            G.SetActive(false);
        }
        shoes_Go[N].SetActive(true);
        if (PlayerPrefs.GetInt(PP.DressPrefs + S + N.ToString()) == 0)
        {
			
        }
        else
        {
            settingPlayerCloths(N, S);
           
        }
    }


    void selectMoustach(int N, string S)
    {
		
		foreach (GameObject G in Moustach_Go)
        {
            G.SetActive(false);
        }
        Moustach_Go[N].SetActive(true);
        if (PlayerPrefs.GetInt(PP.DressPrefs + S + N.ToString()) == 0)
        {
			
        }
        else
        {
            settingPlayerCloths(N, S);
            
        }
    }

    void selectBeard(int N, string S)
    {
		
		foreach (GameObject G in Beard_Go)
        {
            G.SetActive(false);
        }
        Beard_Go[N].SetActive(true);
        if (PlayerPrefs.GetInt(PP.DressPrefs + S + N.ToString()) == 0)
        {
			
        }
        else
        {
            settingPlayerCloths(N, S);
           
        }
    }

    void selectGlasses(int N, string S)
    {
		
		foreach (GameObject G in Glasses_Go)
        {
            G.SetActive(false);
        }
        Glasses_Go[N].SetActive(true);
        if (PlayerPrefs.GetInt(PP.DressPrefs +S+ N.ToString()) == 0)
        {

			
        }
        else
        {
            settingPlayerCloths(N, S);
            
        }
    }


    /// <summary>
    /// Hides every hat, moustache, beard and glasses object along with their ticks, then saves 100
    /// as the worn code for each, the same no-item state that buyingDefaultDresses creates.
    /// </summary>
    void RemoveETFromHead()
    {

        
        foreach(GameObject G in Glasses_Go)
        {
            G.SetActive(false);
        }

        foreach (GameObject G in Glasses_Buttons)
        {
            G.transform.GetChild(0).gameObject.SetActive(false);
        }

        foreach (GameObject G in Moustach_Go)
        {
            G.SetActive(false);
        }

        foreach (GameObject G in Moustach_Buttons)
        {
            G.transform.GetChild(0).gameObject.SetActive(false);
        }

        foreach (GameObject G in Beard_Go)
        {
            G.SetActive(false);
        }

        foreach (GameObject G in Beard_Buttons)
        {
            G.transform.GetChild(0).gameObject.SetActive(false);
        }

        foreach (GameObject G in hats_Go)
        {
            G.SetActive(false);
        }

        foreach (GameObject G in Hat_Buttons)
        {
            G.transform.GetChild(0).gameObject.SetActive(false);
        }

        settingPlayerCloths(100, "h");
        settingPlayerCloths(100, "m");
        settingPlayerCloths(100, "d");
        settingPlayerCloths(100, "g");
    }



    /// <summary>
    /// The button name is a one-based horse number; for example, "3" uses index 2 for the material
    /// and properties and HorsesPrefs + "2" as the owned key. A non-numeric name, or "0" (which
    /// gives index -1), throws before the try block.
    /// </summary>
    public void HorsesSelectionButtonsClick(Button B)
    {        
        int Index = int.Parse(B.name);

        // The store model shows the chosen skin whether or not it is owned.
        horsesBody.GetComponent<SkinnedMeshRenderer>().material = Materials_Horses[Index - 1];

        foreach (GameObject G in horses_Properties)
        {
            G.SetActive(false);
        }

        horses_Properties[Index - 1].SetActive(true);

        try {

            // Only an owned skin reaches the play horse; any exception here, such as from a
            // missing SkinnedMeshRenderer, is discarded.
            if (PlayerPrefs.GetInt(PP.HorsesPrefs+(Index-1).ToString()) == 1)
            {
				if(playerHorseinGameplay!=null)
                playerHorseinGameplay.GetComponent<SkinnedMeshRenderer>().material = Materials_Horses[Index - 1];
            }
        }

        catch
        {

        }


        try
        {
			MainMenuController.instance.playButtonClickSound();
        }
        catch
        {

        }

        try
        {
            GameController.instance.playButtonClickSoundFunc();
        }
        catch
        {

        }

    }

    


    /// <summary>
    /// Maps gun names to one-based panel numbers. Matching is case-sensitive, so "m1911" matches
    /// but "M1911" shows nothing. The close sound is tried for any name.
    /// </summary>
    public void ShowSelectedGunProperties(string S)
    {

        switch (S)
        {
            case "AK47":
                showGunPropertiesDetails(1);
                break;
            case "M4":
                showGunPropertiesDetails(2);
                break;
            case "MP5":
                showGunPropertiesDetails(3);
                break;
            case "m1911":
                showGunPropertiesDetails(4);
                break;
            case "RSG":
                showGunPropertiesDetails(5);
                break;
            default:
                break;
        }

        try
        {
            GameController.instance.playGUnCloseSound();
        }
        catch
        {

        }
    }

    /// <summary>
    /// N is one-based on entry and zero-based after the decrement, so panel 1 goes with owned key
    /// gunsPrefs + "0". All panels and the pick button are hidden first, so only one panel is open
    /// at a time.
    /// </summary>
    public void showGunPropertiesDetails(int N)
    {
        HideGunProperties();

        N--;
        gunPropertiesPanels[N].SetActive(true);

        if (PlayerPrefs.GetInt(PP.gunsPrefs + N.ToString()) == 0)
        {
            
            pickButtonGO.SetActive(false);
        }
        else
        {
            // During the tutorial level, opening an owned gun's panel also sets
            // WeaponSelector.currentSelectedGun to its zero-based index.
            if (GameController.isTutorialLevelActive)
                WeaponSelector.currentSelectedGun = N;

			Debug.Log("Show Pick Button");
            pickButtonGO.SetActive(true);
            gunPropertiesPanels[N].transform.GetChild(2).gameObject.SetActive(false);
            gunPropertiesPanels[N].transform.GetChild(3).GetComponent<Text>().text = Purchased_Text;
            gunPropertiesPanels[N].transform.GetChild(3).GetComponent<Text>().fontSize = 60;
            gunPropertiesPanels[N].transform.GetChild(4).gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// Hides all gun panels, the pick button and the not-enough-gold-for-guns pop-up.
    /// </summary>
    public void HideGunProperties()
    {
        if (GameController.isTutorialLevelActive)
        {
        }
        foreach (GameObject G in gunPropertiesPanels)
        {
            G.SetActive(false);
        }



        pickButtonGO.SetActive(false);


        notEnoughGoldForGuns.SetActive(false);
    }

    /// <summary>
    /// The buy button's parent is named with the one-based gun number; for example, "2" charges
    /// gunsPrices[1] and sets gunsPrefs + "1". A price equal to the balance succeeds. On success
    /// the label becomes the purchased text, the buy button hides and the pick button appears. The
    /// gun buy sound is tried whether or not the purchase went through.
    /// </summary>
    public void GunsBuyButtonClick(Button B)
    {
        string n = B.transform.parent.gameObject.name;
        int N = int.Parse(n);
        N--;

        if (gunsPrices[N] <= PlayerPrefs.GetInt(PP.GoldPrefs))
        {
            PlayerPrefs.SetInt(PP.gunsPrefs + N.ToString(), 1);
            GoldManage(Cash.Subtract, gunsPrices[N]);

			
        

            B.gameObject.transform.parent.gameObject.transform.GetChild(3).GetComponent<Text>().text = Purchased_Text;
            B.gameObject.transform.parent.gameObject.transform.GetChild(3).GetComponent<Text>().fontSize = 80;
            B.gameObject.SetActive(false);
            pickButtonGO.SetActive(true);
        }
        else
        {
            notEnoughGoldForGuns.SetActive(true);
        }

        try
        {
            GameController.instance.playGunBuySound();
        }
        catch
        {

        }

    }

}
