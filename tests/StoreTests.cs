using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : EngineTest
{
    [Fact]
    public void BuyingATopWithEnoughGoldMarksItPurchasedAndTakesThePrice()
    {
        StoreManager store = null;
        Button buy = null;
        Play(() =>
        {
            store = Add<StoreManager>("store");
            store.tops_Go = new[] { Go("top0"), Go("top1") };
            store.bottom_Go = new[] { Go("bottom0") };
            store.shoes_Go = new[] { Go("shoes0") };
            store.tops_Prices = new[] { 0, 150 };
            store.GoldText = Label("gold").gameObject;
            foreach (string item in new[] { "t-0", "t-1" })
            {
                Transform b = Go(item).transform;
                Go("tick", b);
                Label("price", b);
                Btn("buy", b, store.buyButtonClick);
                Go("purchased", b);
                store.Top_Buttons = Append(store.Top_Buttons, b.gameObject);
            }
            store.notEnoughGold = Go("notEnoughGold");
            store.notEnoughGold.SetActive(false);
            buy = store.Top_Buttons[1].transform.GetChild(2).GetComponent<Button>();
        });
        PlayerPrefs.SetInt(PP.GoldPrefs, 200);
        EngineHost.Step();

        Assert.Equal("150", store.Top_Buttons[1].transform.GetChild(1).GetComponent<Text>().text);
        Assert.True(EngineHost.Click(buy));

        Assert.Equal(50, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.Equal("50", store.GoldText.GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt(PP.DressPrefs + "t1"));
        Assert.True(store.Top_Buttons[1].transform.GetChild(3).gameObject.activeSelf);
        Assert.False(buy.gameObject.activeSelf);
        Assert.False(store.notEnoughGold.activeSelf);
    }

    static GameObject[] Append(GameObject[] a, GameObject g)
    {
        GameObject[] r = new GameObject[a.Length + 1];
        a.CopyTo(r, 0);
        r[a.Length] = g;
        return r;
    }
}
