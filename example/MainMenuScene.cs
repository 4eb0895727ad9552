using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu: MainMenuController with its panels and the buttons its switch handles, the ads,
/// sharing, and the store under its panel.
/// </summary>
public static class MainMenuScene
{
    public static void Create()
    {
        Build.Ads();
        ShareMyGame share = Build.Add<ShareMyGame>("ShareMyGame");

        MainMenuController menu = Build.Add<MainMenuController>("MainMenuController");
        Transform canvas = Build.Go("Canvas").transform;
        menu.mainMenupanel = Build.Go("mainMenupanel", canvas);
        menu.SettingPanel = Build.Go("SettingPanel", canvas, false);
        menu.loadingPanel = Build.Go("loadingPanel", canvas, false);
        menu.buttonSoundGO = Build.Sound("buttonSound", canvas).gameObject;
        menu.C1 = Build.Go("C1", canvas);
        menu.C2 = Build.Go("C2", canvas);
        menu.A1 = Build.Go("A1", canvas);
        menu.A2 = Build.Go("A2", canvas);

        Transform main = menu.mainMenupanel.transform, settings = menu.SettingPanel.transform;
        foreach (string name in new[] { "playS", "play", "store", "Settings", "exit", "rateus", "moregames" })
        {
            Build.Btn(name, main, menu.mainMenubuttonClick);
        }
        menu.levelsButtonGo = main.Find("play").gameObject;
        Build.Btn("share", main, b => share.OnAndroidTextSharingClick());

        foreach (string name in new[] { "SettingsCross", "soundon", "soundoff", "Low", "Mid", "High" })
        {
            Build.Btn(name, settings, menu.mainMenubuttonClick);
        }
        menu.soundOn = new[] { settings.Find("soundon").gameObject, settings.Find("soundoff").gameObject };
        menu.QualityImage = Build.Add<Image>("QualityImage", settings).gameObject;

        // The store panel starts active, showing over the menu until "storeback": StoreManager sets
        // its instance in Start, which runs only on an active object, and "playS" needs it.
        menu.storePanel = Build.Go("storePanel", canvas);
        StoreBuilder.Create(menu.storePanel.transform);
    }
}
