/*
 * Checks the cutscene scene with the SceneTest helpers. GameController.levelToLoad decides which
 * of the scene1, scene4 and scene10 objects is active. A saved SoundPrefs of 1 mutes the
 * AudioListener. Skip goes to gameplay, or to the main menu after level 10. Objectives and camera
 * messages are typed letter by letter, one sound for each letter. Triggers are fired through
 * Program.Do, whose empty answer means the command was accepted.
 */
using UnityEngine;
using Xunit;

public class CutsceneTests : SceneTest
{
    [Fact]
    public void Level1CutsceneTakesTheSavedSoundAndSkipsToGameplay()
    {
        // levelToLoad is static and is read when the scene loads, so it is set before Load.
        GameController.levelToLoad = 1;
        PlayerPrefs.SetInt(PP.SoundPrefs, 1);
        Load("cutscene");
        Assert.True(Active("scene1"));
        Assert.False(Active("scene4"));
        Assert.False(Active("scene10"));
        Assert.Equal(0f, AudioListener.volume);

        Click("skip");
        Assert.Equal("gameplay", EngineHost.ActiveScene);
    }

    [Fact]
    public void Levels4And10HaveTheirCutscenesAndSkipAfter10GoesToTheMenu()
    {
        // No SoundPrefs is saved in this test, and the volume stays at 1.
        GameController.levelToLoad = 4;
        Load("cutscene");
        Assert.True(Active("scene4"));
        Assert.False(Active("scene1"));
        Assert.Equal(1f, AudioListener.volume);

        GameController.levelToLoad = 10;
        Load("cutscene");
        Assert.True(Active("scene10"));
        Assert.False(Active("scene4"));
        Click("skip");
        Assert.Equal("mainmenu", EngineHost.ActiveScene);
    }

    [Fact]
    public void ObjectivesAreTypedLetterByLetterWithSoundOneAfterAnother()
    {
        Load("cutscene");
        AudioSource typing = Obj("objective").GetComponent<AudioSource>();
        // Just after loading only the first letter shows; a second later the whole line shows,
        // with one typing sound for each of its letters.
        Assert.Equal("F", Shows("objective"));
        EngineHost.Run(1f);
        Assert.Equal("Follow the trail", Shows("objective"));
        Assert.Equal("Follow the trail".Length, typing.timesPlayed);
        Assert.Equal("type", typing.lastPlayed.name);

        // Entering the US trigger starts the next objective, which is typed the same way.
        Assert.Equal("", Program.Do("enter US"));
        Assert.Equal("R", Shows("objective"));
        EngineHost.Run(1f);
        Assert.Equal("Ride to the town", Shows("objective"));

        Click("skipObjectives");
        Assert.Equal("gameplay", EngineHost.ActiveScene);
    }

    [Fact]
    public void CameraTriggersTypeTheMessageFadeOutAndLoadTheMenu()
    {
        Load("cutscene");
        Assert.Equal("", Program.Do("enter message"));
        EngineHost.Run(1f);
        Assert.Equal("Someone is watching", Shows("objective"));
        Assert.Equal(1, Obj("message").GetComponent<AudioSource>().timesPlayed);

        // CDes shows the fade panel and afterCamera, removes cameraRig within a second and hides
        // the panel by 1.5 s.
        Assert.Equal("", Program.Do("enter CDes"));
        Assert.True(Active("fadeInOutPanel"));
        Assert.True(Active("afterCamera"));
        EngineHost.Run(1f);
        Assert.DoesNotContain(EngineHost.Objects(), g => g.name == "cameraRig");
        EngineHost.Run(0.5f);
        Assert.False(Active("fadeInOutPanel"));

        // The scene is loaded again so that LS, which goes to the main menu, is tried from a fresh
        // cutscene.
        Load("cutscene");
        Assert.Equal("", Program.Do("enter LS"));
        Assert.Equal("mainmenu", EngineHost.ActiveScene);
        Assert.DoesNotContain(EngineHost.Logged, l => l.StartsWith("Error: "));
    }
}
