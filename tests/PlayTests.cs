/*
 * Plays one route through the real scenes, from the main menu through the cutscene into gameplay,
 * using scripted Do commands. Prefs and static flags are set before the menu loads, so the run
 * starts as a new player with a saved level.
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameplayTest
{
    [Fact]
    public void NewPlayerGoesFromTheMenuThroughTheCutsceneToTheSavedMissionsFirstDestination()
    {
        MainMenuController.playcs = false;
        GameController.levelToLoad = 1;
        PlayerPrefs.SetInt(PP.levelLockPrefs, 1);
        Scenes.Register();
        EngineHost.LoadScene("mainmenu");
        EngineHost.Step();

        Do("click playS");
        Assert.Equal("cutscene", EngineHost.ActiveScene);
        Do("click skip");
        Assert.Equal("gameplay", EngineHost.ActiveScene);
        Do("wait 0.1");
        Do("enter Start2");
        GameObject level = GameController.instance.currentLoadedLevel;
        // With levelToLoad 1, the loaded level is a clone of the Level2 prefab.
        Assert.Equal("Level2(Clone)", level.name);
        Assert.NotNull(level.GetComponent<Level2>());
        Do("enter Des1");
        Assert.False(level.transform.Find("Des1").gameObject.activeSelf);
        Assert.True(level.transform.Find("Des2").gameObject.activeSelf);
        // Any logged line beginning "Error: " fails the run.
        Assert.DoesNotContain(EngineHost.Logged, l => l.StartsWith("Error: "));
    }
}
