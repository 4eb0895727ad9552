using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The store, built the same in the main menu and in gameplay: clothes, guns and horses tabs, each
/// with its list (mainChildrens_1), its details (mainChildrens_2) and its 3D preview
/// (main3DObjects), laid out as StoreManager reads them by child index and by name.
/// </summary>
public static class StoreBuilder
{
    static readonly string[] Tabs = { "cloths", "guns", "horses" };
    static readonly string[] Guns = { "AK47", "M4", "MP5", "m1911", "RSG" };

    /// <summary>Builds the StoreManager object under parent with the whole store and returns the component.</summary>
    public static StoreManager Create(Transform parent)
    {
        StoreManager store = Build.Add<StoreManager>("StoreManager", parent);
        Transform root = store.transform;

        // Tabs: child 0 idle look, child 1 active look; the clothes tab shows first.
        store.mainButtons = Build.Many(3, i => Tab(Tabs[i], root, store, i == 0));
        store.mainChildrens_1 = Build.Many(3, i => Build.Go(Tabs[i] + "List", root, i == 0));
        store.mainChildrens_2 = Build.Many(3, i => Build.Go(Tabs[i] + "Details", root, i == 0));
        store.main3DObjects = Build.Many(3, i => Build.Go(Tabs[i] + "3D", root, i == 0));
        Build.Btn("storeback", root, store.mainButtonClicks);

        store.GoldText = Build.Txt("GoldText", root).gameObject;
        store.diamondsText = Build.Txt("diamondsText", root).gameObject;
        Build.Btn("freecash", root, b => store.giveFreeCash());

        // Clothes: with the free 100 gold the first of each slot is affordable, the second is not
        // (t-0, b-0 and s-0 are the free starter outfit).
        Transform list = store.mainChildrens_1[0].transform, body = store.main3DObjects[0].transform;
        Slot(store, list, body, "h", out store.hats_Go, out store.Hat_Buttons, store.hats_Prices = new[] { 40, 250 });
        Slot(store, list, body, "t", out store.tops_Go, out store.Top_Buttons, store.tops_Prices = new[] { 0, 120 });
        Slot(store, list, body, "b", out store.bottom_Go, out store.Bottom_Buttons, store.bottom_Prices = new[] { 0, 150 });
        Slot(store, list, body, "s", out store.shoes_Go, out store.shoes_Buttons, store.shoes_Prices = new[] { 0, 90 });
        Slot(store, list, body, "m", out store.Moustach_Go, out store.Moustach_Buttons, store.Moustach_Prices = new[] { 30, 200 });
        Slot(store, list, body, "d", out store.Beard_Go, out store.Beard_Buttons, store.Beard_Prices = new[] { 30, 200 });
        Slot(store, list, body, "g", out store.Glasses_Go, out store.Glasses_Buttons, store.Glasses_Prices = new[] { 60, 300 });
        Build.Btn("z-0", list, store.DressSelectionButtonsClick);

        // Guns: a button per gun opens its panel "1".."5": 0 name, 1 stats, 2 lock, 3 price, 4 buy.
        Transform gunList = store.mainChildrens_1[1].transform, gunDetails = store.mainChildrens_2[1].transform;
        store.gunsPrices = new[] { 50, 150, 300, 80, 500 };
        store.gunPropertiesPanels = Build.Many(5, i =>
        {
            string gun = Guns[i];
            Build.Btn(gun, gunList, b => store.ShowSelectedGunProperties(gun));
            GameObject panel = Build.Go((i + 1).ToString(), gunDetails, false);
            Build.Txt("name", panel.transform, gun);
            Build.Go("stats", panel.transform);
            Build.Go("lock", panel.transform);
            Build.Txt("price", panel.transform);
            Build.Btn("buy", panel.transform, store.GunsBuyButtonClick);
            return panel;
        });
        store.pickButtonGO = Build.Go("pick", gunDetails, false);
        Build.Btn("closegun", gunDetails, b => store.HideGunProperties());

        // Horses: buttons "1", "2" with 0 selected, 1 lock, 2 price, 3 owned; a preview body and
        // the ridden horse, both skinned.
        Transform horseList = store.mainChildrens_1[2].transform;
        store.Prices_Horses = new[] { 0, 400 };
        store.Materials_Horses = new[] { new Material { name = "horse1" }, new Material { name = "horse2" } };
        store.Horse_Selection_Buttons = Build.Many(2, i =>
        {
            Button b = Build.Btn((i + 1).ToString(), horseList, store.HorsesSelectionButtonsClick);
            Build.Go("selected", b.transform);
            Build.Go("lock", b.transform);
            Build.Txt("price", b.transform);
            Build.Go("owned", b.transform);
            return b.gameObject;
        });
        store.horses_Properties = Build.Many(2, i => Build.Go("horse" + (i + 1) + "Properties", store.mainChildrens_2[2].transform, i == 0));
        store.horsesBody = Build.Add<SkinnedMeshRenderer>("horseBody", store.main3DObjects[2].transform).gameObject;
        store.playerHorseinGameplay = Build.Add<SkinnedMeshRenderer>("playerHorse", root).gameObject;

        // Shortage dialogs, each closed by its "NCB" button.
        store.notEnoughGold = Dialog("notEnoughGold", root, store);
        store.notEnoughDiamonds = Dialog("notEnoughDiamonds", root, store);
        store.notEnoughGoldForGuns = Dialog("notEnoughGoldForGuns", root, store);
        return store;
    }

    static GameObject Tab(string name, Transform root, StoreManager store, bool active)
    {
        Button b = Build.Btn(name, root, store.mainButtonClicks);
        Build.Go("idle", b.transform, !active);
        Build.Go("active", b.transform, active);
        return b.gameObject;
    }

    /// <summary>Two preview items of a slot and their buttons "letter-index": 0 tick, 1 price, 2 buy, 3 purchased.</summary>
    static void Slot(StoreManager store, Transform list, Transform body, string letter, out GameObject[] items, out GameObject[] buttons, int[] prices)
    {
        items = Build.Many(prices.Length, i => Build.Go(letter + "item" + i, body, false));
        buttons = Build.Many(prices.Length, i =>
        {
            Button b = Build.Btn(letter + "-" + i, list, store.DressSelectionButtonsClick);
            Build.Go("tick", b.transform);
            Build.Txt("price", b.transform);
            Build.Btn("buy", b.transform, store.buyButtonClick);
            Build.Go("purchased", b.transform);
            return b.gameObject;
        });
    }

    static GameObject Dialog(string name, Transform root, StoreManager store)
    {
        GameObject dialog = Build.Go(name, root, false);
        Build.Btn("NCB", dialog.transform, store.mainButtonClicks);
        return dialog;
    }
}
