/*
 * Drives the main menu scene through the player's text commands and checks prefs, quality, scene
 * changes and the lines the engine host logs. SceneTest supplies the shared steps: load a scene
 * and run its first frame, click by path, and find objects by the tail of their hierarchy path.
 * The menu tests then cover settings, play routing, banner timing, ads rotation and sharing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Plays the example's scenes through the player's commands.</summary>
public abstract class SceneTest : EngineTest
{
    protected static void Load(string scene)
    {
        // An empty active scene means nothing has been loaded yet, so the scenes are registered
        // once before the first load.
        if (EngineHost.ActiveScene == "") Scenes.Register();
        EngineHost.LoadScene(scene);
        // One frame after loading lets the scene's start code run before a test inspects it.
        EngineHost.Step();
    }

    protected static void Click(string path)
    {
        // An empty reply from Program.Do is what a successful click returns, so any text fails the
        // test with that message.
        Assert.Equal("", Program.Do("click " + path));
    }

    /// <summary>The object whose path ends with path, active or not.</summary>
    protected static GameObject Obj(string path)
    {
        // Object and parent names are compared from the last path part upward. For example, "a/b"
        // matches an object named b whose parent is named a, and "b" alone matches the first b
        // anywhere. First throws when nothing matches.
        string[] parts = path.Split('/');
        return EngineHost.Objects().First(g =>
        {
            Transform t = g.transform;
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null || t.name != parts[i]) return false;
            }
            return true;
        });
    }

    /// <summary>
    /// activeInHierarchy makes an object under an inactive parent count as hidden.
    /// </summary>
    protected static bool Active(string path) { return Obj(path).activeInHierarchy; }

    protected static string Shows(string path) { return Obj(path).GetComponent<Text>().text; }

    protected static bool LoggedLike(string start, string end)
    {
        return EngineHost.Logged.Any(l => l.StartsWith(start) && l.EndsWith(end));
    }
}

public class MainMenuTests : SceneTest
{
    [Fact]
    public void MenuButtonsSetSoundQualityAndSettings()
    {
        Load("mainmenu");
        Click("Settings");
        Assert.True(Active("SettingPanel"));

        Click("soundon");
        // A sound pref of 1 means muted: the listener volume drops to 0 and the button swaps to
        // soundoff.
        Assert.Equal(1, PlayerPrefs.GetInt(PP.SoundPrefs));
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(Active("soundon"));
        Assert.True(Active("soundoff"));

        Image bar = Obj("QualityImage").GetComponent<Image>();
        Click("Low");
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        // Each quality button sets a level and a fill: Low gives 0 and 0.1, High gives 6 and 1,
        // Mid gives 3 and 0.5.
        Assert.Equal(0.1f, bar.fillAmount);
        Click("High");
        Assert.Equal(6, QualitySettings.GetQualityLevel());
        Assert.Equal(1f, bar.fillAmount);
        Click("Mid");
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(0.5f, bar.fillAmount);

        Click("SettingsCross");
        Assert.False(Active("SettingPanel"));
        // Six clicks were made (Settings, soundon, Low, High, Mid and SettingsCross), and each
        // played the button sound once.
        Assert.Equal(6, Obj("buttonSound").GetComponent<AudioSource>().timesPlayed);
    }

    [Fact]
    public void SoundOffIsRestoredOnLoadAndTurnedOnAgain()
    {
        // Storing the muted pref before loading shows that the menu restores it on start.
        PlayerPrefs.SetInt(PP.SoundPrefs, 1);
        Load("mainmenu");
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Obj("soundoff").activeSelf);
        Assert.False(Obj("soundon").activeSelf);

        Click("Settings");
        Click("soundoff");
        Assert.Equal(0, PlayerPrefs.GetInt(PP.SoundPrefs));
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Active("soundon"));
    }

    [Fact]
    public void PlayGoesToTheCutsceneFirstThenGameplayAndLevelsToLevelSelection()
    {
        // With playcs false, Play shows the loading panel, hides the 3D model and switches to the
        // cutscene only on the next frame.
        MainMenuController.playcs = false;
        Load("mainmenu");
        Assert.True(EngineHost.Click(Obj("playS").GetComponent<Button>()));
        Assert.True(Active("loadingPanel"));
        Assert.False(Active("cloths3D"));
        EngineHost.Step();
        Assert.Equal("cutscene", EngineHost.ActiveScene);

        MainMenuController.playcs = true;
        Load("mainmenu");
        Click("playS");
        Assert.Equal("gameplay", EngineHost.ActiveScene);

        Load("mainmenu");
        Assert.True(EngineHost.Click(Obj("play").GetComponent<Button>()));
        Assert.False(Active("C1"));
        Assert.False(Active("C2"));
        EngineHost.Step();
        Assert.Equal("LevelsSelection", EngineHost.ActiveScene);
    }

    [Fact]
    public void BannerIsAskedForASecondAfterStartAndExitQuits()
    {
        Load("mainmenu");
        Assert.False(LoggedLike("Banner", "would be shown at the Top"));
        // No banner is requested at load, only after one second.
        EngineHost.Run(1f);
        Assert.True(LoggedLike("Banner", "would be shown at the Top"));

        Click("exit");
        Assert.True(Logged("Application quit"));
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheStorePages()
    {
        Load("mainmenu");
        Click("rateus");
        Click("moregames");
        Assert.True(Logged("Opening market://details?id=com.example.sampleapp"));
        Assert.True(Logged("Opening market://search?q=pub:GallaRix"));
    }

    [Fact]
    public void AdsStartRequestsBannerAndInterstitialAndShowsOrHidesTheBanner()
    {
        Load("mainmenu");
        Assert.True(Logged("MobileAds: initialized for app app-id"));
        Assert.True(LoggedLike("Banner", "extras [color_bg=9B30FF])"));
        Assert.True(LoggedLike("Interstitial", "extras [color_bg=9B30FF])"));

        AdsManager.instance.HideBanner();
        Assert.True(LoggedLike("Banner", " hidden"));
        AdsManager.instance.ShowBanner();
        Assert.True(LoggedLike("Banner", "would be shown at the Top"));
    }

    [Fact]
    public void ShowAdTurnsThroughInterstitialChartboostAndUnityAds()
    {
        Load("mainmenu");
        string[] shown =
        {
            "Interstitial interstitial-id would be shown",
            "Chartboost interstitial would be shown at location Default (ads auto-cached)",
            "Unity Ads video for game unity-game-id would be shown (test mode)",
        };
        foreach (string line in shown)
        {
            // Reading the log at the count taken before the call checks that this ShowAd's first
            // line is the expected network.
            int before = EngineHost.Logged.Count;
            AdsManager.instance.ShowAd();
            Assert.Equal(line, EngineHost.Logged[before]);
        }
        // The fourth goes to the interstitial again, which is shown once per load.
        int count = EngineHost.Logged.Count;
        AdsManager.instance.ShowAd();
        // After three calls, the private counter read by reflection is back at 1, so the rotation
        // restarted with the interstitial.
        Assert.Equal(1, Field(AdsManager.instance, "counter"));
        Assert.Equal(count, EngineHost.Logged.Count);
    }

    [Fact]
    public void ShareBuildsTheTextIntentAtTheEndOfTheFrame()
    {
        Load("mainmenu");
        Click("share");
        Assert.True(Logged("Share chooser \"Share Via\" would open to send text/plain (android.intent.action.SEND): "
            + "subject \"Subject text\", text \"https://play.google.com/store/apps/details?id=com.example.sampleapp\""));
    }
}
