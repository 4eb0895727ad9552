/*
 * Exercises the main-menu store through its scene objects, with each test loading mainmenu fresh
 * and reading PlayerPrefs and UI state after clicks. Clothes are addressed as slot-index paths
 * such as h-0, and guns and horses by numbered paths. Saved prefs count from zero while gun and
 * horse UI entries count from one, so gunsPrefs 0 belongs to gunsDetails/1 and HorsesPrefs 1 to
 * horsesList/2. DressPrefs records what is owned and DressCodePrefs what is worn per slot, with
 * 100 meaning nothing worn.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The store as it sits in the main menu; the free cash button gives 100 gold.</summary>
public class StoreTests : SceneTest
{
    [Fact]
    public void BuyingAHatWithEnoughGoldMarksItPurchasedAndTakesThePrice()
    {
        Load("mainmenu");
        Click("freecash");
        Assert.Equal("40", Shows("h-0/price"));
        Click("h-0/buy");

        // 100 minus the hat's price of 40 leaves 60, both saved and shown.
        Assert.Equal(60, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.Equal("60", Shows("GoldText"));
        // The DressPrefs key is the slot letter plus the index, here h0.
        Assert.Equal(1, PlayerPrefs.GetInt(PP.DressPrefs + "h0"));
        Assert.True(Active("h-0/purchased"));
        Assert.False(Active("h-0/price"));
        Assert.False(Active("h-0/buy"));
        Assert.False(Active("notEnoughGold"));
    }

    [Fact]
    public void FirstRunGivesTheStarterOutfitWithNothingOnTheHead()
    {
        Load("mainmenu");
        // Slots t, b and s start with item 0 owned and worn and item 1 hidden.
        foreach (string item in new[] { "t", "b", "s" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(PP.DressPrefs + item + "0"));
            Assert.True(Active(item + "-0/purchased"));
            Assert.False(Active(item + "-0/buy"));
            Assert.True(Active(item + "item0"));
            Assert.False(Active(item + "item1"));
        }
        foreach (string head in new[] { "h", "m", "d", "g" })
        {
            // Each of the four head slots stores 100 and shows no item.
            Assert.Equal(100, PlayerPrefs.GetInt(PP.DressCodePrefs + head));
            Assert.False(Active(head + "item0"));
            Assert.False(Active(head + "-0/purchased"));
        }
    }

    [Fact]
    public void SavedPurchasesAndOutfitShowOnTheNextLoad()
    {
        // Gold is also set under the raw key "goldedress", yet the label must show the
        // PP.GoldPrefs value of 70.
        PlayerPrefs.SetInt("goldedress", 340);
        PlayerPrefs.SetInt(PP.DressPrefs + "h1", 1);
        PlayerPrefs.SetInt(PP.DressCodePrefs + "h", 1);
        PlayerPrefs.SetInt(PP.gunsPrefs + "0", 1);
        PlayerPrefs.SetInt(PP.HorsesPrefs + "1", 1);
        PlayerPrefs.SetInt(PP.GoldPrefs, 70);
        PlayerPrefs.SetInt(PP.DiamondsPrefs, 4);
        Load("mainmenu");

        Assert.True(Active("hitem1"));
        Assert.True(Active("h-1/purchased"));
        Text gun = Obj("gunsDetails/1/price").GetComponent<Text>();
        Assert.Equal("Purchased", gun.text);
        // An owned gun found at load gets the Purchased text at font size 40 and no buy button.
        Assert.Equal(40, gun.fontSize);
        Assert.False(Obj("gunsDetails/1/buy").activeSelf);
        Assert.True(Obj("horsesList/2/owned").activeSelf);
        Assert.False(Obj("horsesList/2/price").activeSelf);
        // The owned horse's price label is hidden but still holds 400.
        Assert.Equal("400", Shows("horsesList/2/price"));
        Assert.Equal("70", Shows("GoldText"));
        Assert.Equal("4", Shows("diamondsText"));
    }

    [Fact]
    public void NotEnoughGoldForClothesOrGunsWarnsAndBuysNothing()
    {
        Load("mainmenu");
        Click("freecash");
        // With 100 gold, h-1 cannot be bought. The warning shows, ownership stays 0 and the buy
        // button stays, and NCB dismisses the warning.
        Click("h-1/buy");
        Assert.True(Active("notEnoughGold"));
        Assert.Equal(0, PlayerPrefs.GetInt(PP.DressPrefs + "h1"));
        Assert.True(Active("h-1/buy"));
        Click("NCB");
        Assert.False(Active("notEnoughGold"));

        Click("guns");
        Click("M4");
        // The gun warning is a separate panel. Dismissing it also closes the gun details, and the
        // gold stays at 100.
        Click("2/buy");
        Assert.True(Active("notEnoughGoldForGuns"));
        Assert.Equal(0, PlayerPrefs.GetInt(PP.gunsPrefs + "1"));
        Assert.False(Active("pick"));
        Click("NCB");
        Assert.False(Active("notEnoughGoldForGuns"));
        Assert.False(Active("gunsDetails/2"));
        Assert.Equal(100, PlayerPrefs.GetInt(PP.GoldPrefs));
    }

    [Fact]
    public void TryingOnIsNotSavedAndStorebackPutsTheSavedOutfitBack()
    {
        Load("mainmenu");
        // Advances 1.1 s before trying anything on.
        EngineHost.Run(1.1f);
        Click("t-1");
        Assert.True(Active("titem1"));
        Assert.False(Active("titem0"));
        // Trying on swaps the visible item and the tick but leaves the saved choice at 0.
        Assert.True(Active("t-1/tick"));
        Assert.Equal(0, PlayerPrefs.GetInt(PP.DressCodePrefs + "t"));

        // Leaving the store restores the saved item 0, and the store button reopens the panel.
        Click("storeback");
        Assert.False(Active("storePanel"));
        Assert.False(Obj("titem1").activeSelf);
        Assert.True(Obj("titem0").activeSelf);
        Click("store");
        Assert.True(Active("storePanel"));
    }

    [Fact]
    public void SelectingOwnedItemsIsSavedAndZClearsTheHead()
    {
        Load("mainmenu");
        Click("freecash");
        Click("h-0/buy");
        Click("g-0/buy");
        // Selecting owned items saves their index, 0 here, to each slot's DressCodePrefs.
        Click("h-0");
        Click("g-0");
        Assert.Equal(0, PlayerPrefs.GetInt(PP.DressCodePrefs + "h"));
        Assert.Equal(0, PlayerPrefs.GetInt(PP.DressCodePrefs + "g"));
        Assert.True(Active("hitem0"));
        Assert.True(Active("gitem0"));

        // z-0 clears all head slots, hiding their items and ticks and writing 100 to all four.
        Click("z-0");
        Assert.False(Active("hitem0"));
        Assert.False(Active("gitem0"));
        Assert.False(Active("h-0/tick"));
        foreach (string slot in new[] { "h", "m", "d", "g" })
        {
            Assert.Equal(100, PlayerPrefs.GetInt(PP.DressCodePrefs + slot));
        }
    }

    [Fact]
    public void TabsShowTheirListDetailsAndPreview()
    {
        Load("mainmenu");
        string[] tabs = { "cloths", "guns", "horses" };
        // Visits the tabs in an order where each is entered from another one. For each, its list,
        // details, preview and active marker are on and idle is off, and the other tabs show the
        // reverse.
        foreach (string tab in new[] { "guns", "horses", "cloths" })
        {
            Click(tab);
            foreach (string other in tabs)
            {
                bool on = other == tab;
                Assert.Equal(on, Active(other + "List"));
                Assert.Equal(on, Active(other + "Details"));
                Assert.Equal(on, Active(other + "3D"));
                Assert.Equal(on, Active(other + "/active"));
                Assert.Equal(!on, Active(other + "/idle"));
            }
        }
    }

    [Fact]
    public void HorsesPreviewTheSkinAndChangeTheRiddenHorseOnlyWhenOwned()
    {
        Load("mainmenu");
        Click("horses");
        Renderer ridden = Obj("playerHorse").GetComponent<Renderer>();
        Material before = ridden.material;
        // Without owning the horse, button 2 changes only the preview body and the properties
        // panel. The ridden horse keeps the very same material object.
        Click("2");
        Assert.Equal("horse2", Obj("horseBody").GetComponent<Renderer>().material.name);
        Assert.True(Active("horse2Properties"));
        Assert.False(Active("horse1Properties"));
        Assert.Same(before, ridden.material);

        PlayerPrefs.SetInt(PP.HorsesPrefs + "1", 1);
        // Once owned (prefs index 1), the same click also reskins the ridden horse.
        Click("2");
        Assert.Equal("horse2", ridden.material.name);
    }

    [Fact]
    public void BuyingAGunShowsPurchasedAndThePickButton()
    {
        Load("mainmenu");
        Click("freecash");
        Click("guns");
        Click("AK47");
        Assert.True(Active("gunsDetails/1"));
        Assert.False(Active("pick"));
        Assert.Equal("50", Shows("gunsDetails/1/price"));

        Click("1/buy");
        // AK47 costs 50, leaving 50 of the 100, and is stored under gunsPrefs 0.
        Assert.Equal(50, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.Equal(1, PlayerPrefs.GetInt(PP.gunsPrefs + "0"));
        Assert.Equal("Purchased", Shows("gunsDetails/1/price"));
        Assert.False(Active("gunsDetails/1/buy"));
        Assert.True(Active("pick"));

        // Closing hides the details and the pick button. Reopening an owned gun shows pick at
        // once, with the lock hidden and the price at size 60.
        Click("closegun");
        Assert.False(Active("gunsDetails/1"));
        Assert.False(Active("pick"));
        Click("AK47");
        Assert.True(Active("pick"));
        Assert.False(Active("gunsDetails/1/lock"));
        Assert.Equal(60, Obj("gunsDetails/1/price").GetComponent<Text>().fontSize);
    }

    [Fact]
    public void MoneyChangesTheSavedBalanceAndItsLabels()
    {
        Load("mainmenu");
        StoreManager store = StoreManager.instance;
        Click("freecash");
        Assert.Equal("100", Shows("GoldText"));
        // GoldManage and DiamondManage update prefs and labels together: 100 − 30 gives 70, and 5
        // − 2 diamonds gives 3.
        store.GoldManage(Cash.Subtract, 30);
        Assert.Equal(70, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.Equal("70", Shows("GoldText"));

        store.DiamondManage(Cash.Add, 5);
        store.DiamondManage(Cash.Subtract, 2);
        Assert.Equal(3, PlayerPrefs.GetInt(PP.DiamondsPrefs));
        Assert.Equal("3", Shows("diamondsText"));

        PlayerPrefs.SetInt(PP.GoldPrefs, 999);
        // updateGoldText rereads the saved gold after a direct prefs write.
        store.updateGoldText();
        Assert.Equal("999", Shows("GoldText"));
    }
}
