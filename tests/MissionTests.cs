/*
 * Plays the gameplay scene through the player's commands to check missions: which start point a
 * saved level shows, how entering a start loads the level prefab, and how its destinations,
 * triggers, kills and teleports lead to messages, gold changes and the win panel. Helpers reach
 * the destinations by name under the loaded level, or edit the level prefab in Resources before it
 * is instantiated.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameplayTest
{
    static GameObject Des(GameController gc, int n)
    {
        // Looks only under the currently loaded level clone, so it needs a level to have been
        // started first.
        return gc.currentLoadedLevel.transform.Find("Des" + n).gameObject;
    }

    static UpdateDestination PrefabDes(int level, int n)
    {
        // Editing the prefab loaded from Resources, before entering its start point, makes the
        // changes show up in the clone that the start creates.
        return ((GameObject)Resources.Load("Level" + level)).transform.Find("Des" + n).GetComponent<UpdateDestination>();
    }

    [Fact]
    public void SavedLevelShowsItsStartPointObjectiveAndIconAndItsStartLoadsTheLevel()
    {
        // A saved lock of 4 selects the fifth mission, so only Start5 is active and index 4
        // supplies the objective text and icon.
        PlayerPrefs.SetInt(PP.levelLockPrefs, 4);
        GameController gc = Gameplay();
        MissionStarter missions = MissionStarter.instance;
        Assert.Equal(new[] { "Start5" }, missions.MissionStartPoints.Where(p => p.activeSelf).Select(p => p.name));
        Assert.Equal(missions.ObjectiveTexts[4], missions.T.text);
        Assert.Same(missions.iconImages[4], missions.IconI.sprite);
        Assert.True(gc.objectivePanel.activeSelf);
        Assert.True(missions.storeIcon.activeSelf && missions.storeIcon.GetComponent<bl_MiniMapItem>().iconShown);

        GameObject start = missions.MissionStartPoints[4];
        Do("enter Start5");
        // Entering the start instantiates the Level5 prefab, whose clone is tagged LH, and hides
        // the start point with its minimap icon.
        Assert.Equal("Level5(Clone)", gc.currentLoadedLevel.name);
        Assert.Equal("LH", gc.currentLoadedLevel.tag);
        Assert.True(GameController.isLevelLoaded);
        Assert.False(start.activeSelf || start.GetComponent<bl_MiniMapItem>().iconShown);
        Assert.True(Des(gc, 1).activeSelf);
    }

    [Fact]
    public void FirstLevelHidesTheStoreIcon()
    {
        Gameplay();
        GameObject store = MissionStarter.instance.storeIcon;
        Assert.False(store.activeSelf || store.GetComponent<bl_MiniMapItem>().iconShown);
        Assert.True(MissionStarter.instance.MissionStartPoints[0].activeSelf);
    }

    [Fact]
    public void DestinationsComeOneAfterAnotherWithTheGuideLineFollowingThePlayer()
    {
        GameController gc = Gameplay();
        Do("enter Start1");
        GameObject des1 = Des(gc, 1), des2 = Des(gc, 2), des3 = Des(gc, 3);
        Assert.False(des2.activeSelf || des3.activeSelf);
        LineRenderer line = Obj("GuideLine(Clone)").GetComponent<LineRenderer>();
        // The guide line runs from the player at point 0 to the current destination at point 1,
        // and point 0 follows the player on the next frame.
        Assert.Equal(des1.transform.position, line.GetPosition(1));
        gc.player.transform.position = new Vector3(3, 0, 4);
        EngineHost.Step();
        Assert.Equal(new Vector3(3, 0, 4), line.GetPosition(0));

        // The voice-over is handed to the hidden dialogue's source, which plays it as its message opens.
        AudioSource voice = gc.infoDialogue.transform.GetChild(2).GetComponent<AudioSource>();
        Assert.False(gc.infoDialogue.activeSelf);
        Do("enter Des1");
        Assert.False(des1.activeSelf || des1.GetComponent<bl_MiniMapItem>().iconShown);
        Assert.True(des2.activeSelf);
        Assert.Equal(des2.transform.position, line.GetPosition(1));
        Assert.Same(des1.GetComponent<PlayVoiceOver>().AC, voice.lastPlayed);
        Do("wait 1");
        Assert.Equal(des1.GetComponent<UpdateDestination>().showMessage, Typed(gc));
        Do("click closed");
        // After the dialogue is closed, a message with no voice-over leaves the play count
        // unchanged.
        int played = voice.timesPlayed;
        gc.showMessage("Go on");
        Assert.Equal(played, voice.timesPlayed);
        Do("enter Des2");
        Assert.True(des3.activeSelf);
        Do("enter Des3");
        Do("wait 2.1");
        Assert.True(gc.winPanel.activeSelf);
        Assert.True(des3.activeSelf);
        // Completing level 1 stores an unlock of 1.
        Assert.Equal(1, PlayerPrefs.GetInt(PP.levelLockPrefs));
    }

    // What entering Des1 of level 1 does for each type: Des1 still shown, Des2 shown, the turned-on
    // object shown, and the win panel.
    [Theory]
    [InlineData(DestinationType.Normal, false, true, false, false)]
    [InlineData(DestinationType.Action, false, true, true, false)]
    [InlineData(DestinationType.OnlyAction, false, false, true, false)]
    [InlineData(DestinationType.OnlyActionTrigger, false, true, true, false)]
    [InlineData(DestinationType.Final, true, false, false, true)]
    [InlineData(DestinationType.Hide, false, false, false, false)]
    [InlineData(DestinationType.WaitForOk, true, false, false, false)]
    [InlineData(DestinationType.DoNothing, true, false, false, false)]
    public void EachDestinationTypeDoesItsPart(DestinationType type, bool stays, bool next, bool turnedOn, bool wins)
    {
        GameController gc = Gameplay();
        GameObject props = Build.Go("props", null, false);
        UpdateDestination prefab = PrefabDes(1, 1);
        prefab.destination_Type = type;
        prefab.TurnOn_Objects = new[] { props };
        prefab.destroyLR = true;
        prefab.showMessage = "";
        Do("enter Start1");
        // An Action destination switches its objects on as soon as the level clone is made, before
        // Des1 is entered.
        Assert.Equal(type == DestinationType.Action, props.activeSelf);
        Do("enter Des1");
        // The 2.1 s wait covers the delayed win that a Final destination triggers.
        Do("wait 2.1");
        Assert.Equal(stays, Des(gc, 1).activeSelf);
        Assert.Equal(next, Des(gc, 2).activeSelf);
        Assert.Equal(turnedOn, props.activeSelf);
        Assert.Equal(wins, gc.winPanel.activeSelf);
        // destroyLR takes the guide line away with the destination, and a win takes it too.
        Assert.Equal(stays && !wins, Obj("GuideLine(Clone)") != null);
        Assert.Equal(type == DestinationType.DoNothing ? "Park the Vehicle Here" : "", Typed(gc));
    }

    [Fact]
    public void EnemyDeathsCountDownToTheWin()
    {
        GameController gc = Gameplay();
        Do("enter Start1");
        DeadEnemyMessage enemy = Build.Add<DeadEnemyMessage>("enemy");
        EngineHost.Step();
        enemy.SendDeathMessageToController();
        enemy.SendDeathMessageToController();
        Do("wait 2.1");
        Assert.False(gc.winPanel.activeSelf);
        enemy.SendDeathMessageToController();
        Do("wait 2.1");
        Assert.True(gc.winPanel.activeSelf);

        GameController.levelToLoad = 1;
        gc.UpdatingRemainingEnemies();
        // The label is formatted as remaining over total for the level that levelToLoad names.
        Assert.Equal("1/3", gc.remainingEnemiesText.text);
    }

    [Fact]
    public void PlayerTriggersShowMessagesSellTheDrinkAndTeleport()
    {
        // Starting with 25 gold, buying the drink at Dri345 leaves 15, so it costs 10.
        Returning(25);
        GameController gc = Gameplay();
        Transform player = gc.player.transform;
        Do("enter TLF");
        Assert.False(Obj("TLF").activeSelf);
        Do("wait 1.5");
        Assert.Equal("Level Completed Successfully", Typed(gc));

        Do("enter Dri345");
        Assert.Equal(15, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.NotNull(Obj("DrinkCutScene(Clone)"));

        Do("enter Gun");
        Assert.True(gc.fadeInOutPanel.activeSelf);
        // 0.6 s into the fade the player is still at the origin, and by 0.8 s it stands at the
        // store's inside point.
        Do("wait 0.6");
        Assert.Equal(Vector3.zero, player.position);
        Do("wait 0.2");
        Assert.Equal(Obj("GunStoreInside").transform.position, player.position);
        // Landing in GunW within the 2 s after a teleport leaves the player there.
        Do("enter GunW");
        Do("wait 2");
        Assert.Equal(Obj("GunStoreInside").transform.position, player.position);
        Do("exit GunW");
        // Leaving GunW and entering it again after the 2 s window teleports the player to EP
        // within 0.8 s.
        Do("enter GunW");
        Do("wait 0.8");
        Assert.Equal(Obj("EP").transform.position, player.position);
    }

    [Fact]
    public void DrinkWithoutEnoughCashOnlySaysSo()
    {
        // With 9 gold, less than the drink's cost, only the message appears. The gold stays, the
        // trigger stays active and no cutscene is spawned.
        Returning(9);
        GameController gc = Gameplay();
        Do("enter Dri345");
        Do("wait 1");
        Assert.Equal("Not Enough Cash", Typed(gc));
        Assert.Equal(9, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.True(Obj("Dri345").activeSelf);
        Assert.Null(Obj("DrinkCutScene(Clone)"));
    }

    [Fact]
    public void MountedPlayerIsNotTeleported()
    {
        GameController gc = Gameplay();
        GameObject horse = Obj("Horse");
        horse.transform.position = new Vector3(7, 0, 0);
        // The player is put on the horse at (7, 0, 0). While mounted, the Gun trigger neither
        // fades nor moves the player.
        gc.swapPlayerPositionOnMap(horse, true);
        Do("enter Gun");
        Do("wait 1");
        Assert.False(gc.fadeInOutPanel.activeSelf);
        Assert.Equal(new Vector3(7, 0, 0), gc.player.transform.position);
    }
}
