/*
 * GameplayTest registers the example's scenes, loads "gameplay" and plays it through Program.Do
 * commands (click, enter, exit, key, wait), where an empty answer means the command was possible
 * and any other answer gives the reason. The tests check GameController's panels, time scale and
 * AudioListener volume, gold, quest and level locks saved in PlayerPrefs, win and lose triggers,
 * countdowns, messages typed by TextTyper, health and cash pickups, and the store and saloon
 * triggers. Some tests set static GameController flags by hand between commands to reach a case.
 * Timed checks wait just before and just after a deadline to pin it down.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>Loads the example's gameplay scene and plays it through the player's commands.</summary>
public abstract class GameplayTest : EngineTest
{
    /// <summary>
    /// One Step after loading runs a frame, and the GameController that is current after it is
    /// returned.
    /// </summary>
    protected static GameController Gameplay()
    {
        Scenes.Register();
        EngineHost.LoadScene("gameplay");
        EngineHost.Step();
        return GameController.instance;
    }

    /// <summary>Runs a player command, which must be possible at that moment.</summary>
    protected static void Do(string command)
    {
        Assert.Equal("", Program.Do(command));
    }

    /// <summary>The scene object of that name, shown or not, or null.</summary>
    protected static GameObject Obj(string name)
    {
        return EngineHost.Objects().FirstOrDefault(g => g.name == name);
    }

    /// <summary>Saves as a returning player's: past the first-run gift, with that much gold.</summary>
    protected static void Returning(int gold)
    {
        // Without this entry a first start sets gold to 200, as the first test shows; with it, the
        // given gold is kept.
        PlayerPrefs.SetInt("goldgold", 500);
        PlayerPrefs.SetInt(PP.GoldPrefs, gold);
    }

    protected static string Typed(GameController gc)
    {
        // Shows what the typer has written so far, which may be only part of the message.
        return gc.infoDialogue.GetComponent<TextTyper>().textComp.text;
    }
}

public class GameplayTests : GameplayTest
{
    static string Status(GameObject questButton)
    {
        return questButton.transform.GetChild(1).GetChild(0).GetComponent<Text>().text;
    }

    [Fact]
    public void FirstStartGivesGoldShowsTheStoreHintRefreshesCashAndLabelsQuests()
    {
        // With QuestLockPrefs 2, quest 2 reads Tracking..., and button 9 stays Locked and cannot
        // be clicked.
        PlayerPrefs.SetInt(PP.QuestLockPrefs, 2);
        GameController gc = Gameplay();
        Text cash = gc.GamePlayCashGO.transform.GetChild(0).GetComponent<Text>();

        Assert.Equal(200, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.Equal(1f, AudioListener.volume);
        Assert.Same(gc.player, gc.MapMini.GetComponent<bl_MiniMap>().m_Target);
        Assert.Equal(new[] { "Completed", "Completed", "Tracking...", "Completed" }, gc.Main_Quests_Buttons.Take(4).Select(Status));
        Assert.Equal("Locked", Status(gc.Main_Quests_Buttons[9]));
        Assert.False(gc.Main_Quests_Buttons[9].GetComponent<Button>().interactable);
        // The cash label is empty until its first refresh, which comes between 0 and 1.1 s.
        Assert.Equal("", cash.text);
        Do("wait 1.1");
        Assert.Equal("200", cash.text);
        Assert.False(gc.StoreTLP.activeSelf);
        // At 230 gold the store hint appears where 200 gave none.
        PlayerPrefs.SetInt(PP.GoldPrefs, 230);
        Do("wait 1");
        Assert.Equal("230", cash.text);
        Assert.True(gc.StoreTLP.activeSelf);
    }

    [Fact]
    public void ReturningPlayerKeepsGoldGetsNoStoreHintAndMutedSoundStaysOff()
    {
        Returning(35);
        // SoundPrefs 1 means sound off, and it stays off after load.
        PlayerPrefs.SetInt(PP.SoundPrefs, 1);
        GameController gc = Gameplay();
        Do("wait 2.5");
        Assert.Equal(35, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.False(gc.StoreTLP.activeSelf);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void PauseQuestsResumeAndStoreButtonsSwitchPanelsTimeAndSound()
    {
        GameController gc = Gameplay();
        Invector.vShooter.vShooterManager aim = gc.player.GetComponent<Invector.vShooter.vShooterManager>();
        // Aiming is turned on so pausing can be seen to turn it off.
        aim.alwaysAiming = true;
        aim.AimCan.SetActive(true);

        Do("click pause");
        // Pause sets the time scale to 0.001, not 0.
        Assert.Equal(0.001f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(gc.pausePanel.activeSelf);
        Assert.False(gc.mapMiniCanvas.activeSelf || gc.PauseAim.activeSelf || aim.alwaysAiming || aim.AimCan.activeSelf);
        Do("click quests");
        Assert.True(gc.QuestsPanel.activeSelf);
        Do("click squest");
        Assert.True(gc.questsChildPanels[1].activeSelf && !gc.questsChildPanels[0].activeSelf);
        Do("click mquest");
        Assert.True(gc.questsChildPanels[0].activeSelf && !gc.questsChildPanels[1].activeSelf);
        Do("click qback");
        Assert.False(gc.QuestsPanel.activeSelf);
        Do("click resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(!gc.pausePanel.activeSelf && gc.mapMiniCanvas.activeSelf && gc.PauseAim.activeSelf);

        Do("click store");
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(gc.storePanel.activeSelf && gc.Objects_3D.activeSelf && gc.StoreSound.activeSelf);
        Assert.False(gc.gameplayPanel.activeSelf || gc.GamePlaySound.activeSelf || gc.mapMiniCanvas.activeSelf);
        Do("click storeoff");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(gc.gameplayPanel.activeSelf && gc.GamePlaySound.activeSelf && gc.mapMiniCanvas.activeSelf && gc.PauseAim.activeSelf);
        Assert.False(gc.storePanel.activeSelf || gc.Objects_3D.activeSelf || gc.StoreSound.activeSelf);
        Do("click rateus");
        Assert.False(gc.RateUsDialogue.activeSelf);
        // Nine clicks were made from pause to rateus, and each played the click sound once.
        Assert.Equal(9, gc.buttonClickAudioGO.GetComponent<AudioSource>().timesPlayed);
    }

    [Fact]
    public void OkayClosesTheObjectiveAndPlayGoesOnWithoutALoss()
    {
        GameController gc = Gameplay();
        Do("click pause");
        Do("click Okay");
        Assert.False(gc.objectivePanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Do("wait 3");
        // The countdown has kept running after the objective closed, and nothing has been lost.
        Assert.Equal("296", gc.timerText.text);
        Assert.False(gc.losePanel.activeSelf);
    }

    [Theory]
    [InlineData("Next", "winPanel", "LevelsSelection")]
    [InlineData("continue", "winPanel", "gameplay")]
    [InlineData("retry", "losePanel", "gameplay")]
    [InlineData("Restart", "pausePanel", "gameplay")]
    [InlineData("Home", "pausePanel", "mainmenu")]
    [InlineData("Levels", "pausePanel", "VehicleSelection")]
    [InlineData("gameplay", "pausePanel", "gameplay")]
    [InlineData("skip", "introPanel", "gameplay")]
    [InlineData("3", "QuestsPanel", "gameplay")]
    public void SceneButtonsShowLoadingAndLoadTheirScene(string button, string panel, string scene)
    {
        GameController gc = Gameplay();
        Obj(panel).SetActive(true);
        // Only the quest button "3" changes levelToLoad; the other buttons leave the 1 set here.
        GameController.levelToLoad = 1;
        // Uses the first active Button of that name, which is why its panel is shown first.
        Button b = EngineHost.Objects().Select(g => g.GetComponent<Button>()).First(c => c != null && c.name == button && c.gameObject.activeInHierarchy);
        EngineHost.Click(b);
        // Every button but "3" shows the loading panel at once, and one Step completes the load.
        Assert.True(gc.loadingPanel.activeSelf || button == "3");
        EngineHost.Step();
        Assert.Equal(scene, EngineHost.ActiveScene);
        // Loading gameplay again makes a new GameController.
        if (scene == "gameplay") Assert.NotSame(gc, GameController.instance);
        Assert.Equal(button == "3" ? 3 : 1, GameController.levelToLoad);
    }

    [Fact]
    public void TheDriverTakesThePlayersCommandsUntilTheCarsButtonGetsHimOut()
    {
        GameController gc = Gameplay();
        Do("enter CarHandle");
        Do("key F");
        Assert.True(!gc.player.activeSelf && gc.CarPlayer.activeSelf);
        // While the player drives, the Start1 trigger still accepts being entered and left.
        Do("enter Start1");
        Do("exit Start1");
        Do("click getOut");
        Do("wait 0.8");
        Assert.True(gc.player.activeSelf && !gc.CarPlayer.activeSelf && !CEES.InSittingPosition);
        // Once he is out of the car, the getOut button is gone, and Program.Do answers with a
        // reason rather than "".
        Assert.Equal("No button getOut to press here", Program.Do("click getOut"));
    }

    [Fact]
    public void QuestsAreRefusedDuringTheTutorialOrALevelUntilCQuestClosesIt()
    {
        GameController gc = Gameplay();
        Do("click pause");
        Do("click quests");
        Do("click squest");
        // SQTL starts the tutorial and closes the panels; the quests panel then refuses to open
        // while the flag is set.
        Do("click SQTL");
        Assert.True(GameController.isTutorialLevelActive);
        Assert.False(gc.QuestsPanel.activeSelf || gc.sideQuestBarTPPointGO.activeSelf);
        Do("click quests");
        Assert.False(gc.QuestsPanel.activeSelf);

        // The tutorial flag is cleared by hand to reach the case of a loaded level.
        GameController.isTutorialLevelActive = false;
        Do("click resume");
        Do("enter Start1");
        GameObject level = gc.currentLoadedLevel;
        Do("click pause");
        Do("click quests");
        Assert.False(gc.QuestsPanel.activeSelf);
        // CQuest destroys the loaded level and its guide line and clears isLevelLoaded, after
        // which quests open again.
        Do("click CQuest");
        Assert.True(level == null && !GameController.isLevelLoaded);
        Assert.Null(Obj("GuideLine(Clone)"));
        Do("click quests");
        Assert.True(gc.QuestsPanel.activeSelf);
        Do("click squest");
        Do("click TL");
        Assert.False(gc.QuestsPanel.activeSelf);
    }

    [Fact]
    public void ClosedAndRateUsCrossCloseTheirDialogues()
    {
        GameController gc = Gameplay();
        gc.showMessage("Hello");
        gc.playVoiceOver(Build.Clip("hello"));
        gc.infoDialogue2.SetActive(true);
        Do("click closed");
        Assert.False(gc.infoDialogue.activeSelf || gc.infoDialogue2.activeSelf);
        // Closing also clears the voice-over clip on the AudioSource of infoDialogue's third
        // child.
        Assert.Null(gc.infoDialogue.transform.GetChild(2).GetComponent<AudioSource>().clip);
        Do("click crus");
        Assert.False(gc.RateUsDialogue.activeSelf);
    }

    [Fact]
    public void LWTriggerPaysTheRewardUnlocksTheNextLevelAndShowsTheWinPanel()
    {
        Returning(50);
        PlayerPrefs.SetInt(PP.levelLockPrefs, 2);
        GameController gc = Gameplay();
        Assert.Equal("No trigger LW here", Program.Do("enter LW")); // the win zone is the mission's
        // Starting level 3 is what creates the LW zone.
        Do("enter Start3");
        Do("enter LW");
        // Winning level 3 moves the lock from 2 to 3 and pays reward[2], so the index is the level
        // number minus one.
        Assert.Equal(3, PlayerPrefs.GetInt(PP.levelLockPrefs));
        Assert.Equal(50 + gc.reward[2], PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.Null(Obj("GuideLine(Clone)"));
        Assert.False(gc.currentLoadedLevel.transform.Find("Des1").GetComponent<bl_MiniMapItem>().iconShown);
        // The win panel appears between 1.9 and 2.1 s after the win, and the sound is muted by
        // then.
        Do("wait 1.9");
        Assert.False(gc.winPanel.activeSelf);
        Do("wait 0.2");
        Assert.True(gc.winPanel.activeSelf);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void WinKeepsTheLevelLockAtNineAndPaysTheLastReward()
    {
        Returning(0);
        PlayerPrefs.SetInt(PP.levelLockPrefs, 9);
        GameController gc = Gameplay();
        Do("enter Start10");
        Do("enter LW");
        // At level 10 the lock stays at 9 while reward[9] is still paid.
        Assert.Equal(9, PlayerPrefs.GetInt(PP.levelLockPrefs));
        Assert.Equal(gc.reward[9], PlayerPrefs.GetInt(PP.GoldPrefs));
    }

    [Fact]
    public void LfTriggerShowsTheLosePanelTwoSecondsLater()
    {
        GameController gc = Gameplay();
        Do("enter lf");
        Do("wait 1.9");
        Assert.False(gc.losePanel.activeSelf);
        Do("wait 0.2");
        Assert.True(gc.losePanel.activeSelf);
        Assert.False(gc.winPanel.activeSelf);
        // Losing leaves the level lock at its start value, 0.
        Assert.Equal(0, PlayerPrefs.GetInt(PP.levelLockPrefs));
    }

    [Fact]
    public void KillMeStartsTheCountdownWhoseLabelCountsDownAndLosesAtZero()
    {
        GameController gc = Gameplay();
        ActivateTimer timer = Build.Add<ActivateTimer>("sideQuestTimer");
        timer.timeToStart = 3;
        KillMe killMe = Build.Add<KillMe>("startTimer", timer.transform);
        killMe.timeToKillMe = 1;
        killMe.ActiavteSQTimer = true;
        // The countdown shows up between 0.9 and 1.5 s, by which time KillMe has been destroyed.
        Do("wait 0.9");
        Assert.False(gc.timerGO.activeSelf);
        Do("wait 0.6");
        Assert.True(gc.timerGO.activeSelf);
        Assert.True(killMe == null);
        Assert.Equal("2", gc.timerText.text);
        // The label then drops by 1 each second, reaches 0, and the lose panel follows between 2
        // and 4 s later.
        Do("wait 1");
        Assert.Equal("1", gc.timerText.text);
        Do("wait 2");
        Assert.Equal("0", gc.timerText.text);
        Assert.False(gc.losePanel.activeSelf);
        Do("wait 2");
        Assert.True(gc.losePanel.activeSelf);
    }

    [Fact]
    public void TouchedMessageIsTypedLetterByLetterWithItsSoundOnce()
    {
        GameController gc = Gameplay();
        Do("enter MessageZone");
        Assert.False(gc.infoDialogue.activeSelf);
        // The message zone shows its dialogue after a delay between 0 and 0.6 s.
        Do("wait 0.6");
        Assert.True(gc.infoDialogue.activeSelf);
        Assert.InRange(Typed(gc).Length, 1, 8);
        Assert.StartsWith(Typed(gc), "Meet the sheriff");
        Do("wait 1");
        Assert.Equal("Meet the sheriff", Typed(gc));
        AudioSource typing = gc.infoDialogue.GetComponent<AudioSource>();
        // "Meet the sheriff" has 16 characters, which means 16 typing sounds.
        Assert.Equal(16, typing.timesPlayed);
        Assert.Same(gc.infoDialogue.GetComponent<TextTyper>().typeClip, typing.lastPlayed);
        Assert.Null(Obj("MessageZone"));
    }

    [Fact]
    public void StartMessageIsSentAfterItsDelayAndTouchesAreIgnored()
    {
        GameController gc = Gameplay();
        // This sender sends on start after its 1 s delay, so the text appears between 0.9 and 1.2
        // s.
        MessageSenderClient sender = Build.Trigger("welcome", "Untagged").AddComponent<MessageSenderClient>();
        sender.MessageToSend = "Hi";
        sender.TimeToDelay = 1;
        sender.SendOnStart = true;
        Do("wait 0.9");
        Assert.False(gc.infoDialogue.activeSelf);
        Do("wait 0.3");
        Assert.Equal("Hi", Typed(gc));
        gc.infoDialogue.SetActive(false);
        // Entering the welcome zone later sends nothing, and the zone stays, unlike MessageZone
        // above.
        Do("enter welcome");
        Do("wait 1.5");
        Assert.False(gc.infoDialogue.activeSelf);
        Assert.NotNull(Obj("welcome"));
    }

    [Fact]
    public void PopupFadeAndDontHitPanelsHideOnTheirTimers()
    {
        GameController gc = Gameplay();
        gc.PopUpTextDisplay("Cash Picked");
        gc.ShowFadeInOutPanel();
        gc.showDontHitFunc();
        Assert.True(gc.popupTextGo.activeSelf && gc.fadeInOutPanel.activeSelf && gc.DontHitCivilliansGO.activeSelf);
        Assert.Equal("Cash Picked", gc.popupTextGo.GetComponent<Text>().text);
        Do("wait 1");
        // At 1 s the fade panel is still showing, so this call changes nothing.
        gc.ShowFadeInOutPanel(); // ignored while showing
        Do("wait 0.6");
        // At 1.6 s the fade and warning panels are hidden, but the popup, on a longer timer, still
        // shows.
        Assert.False(gc.fadeInOutPanel.activeSelf || gc.DontHitCivilliansGO.activeSelf);
        Assert.True(gc.popupTextGo.activeSelf);
        gc.ShowFadeInOutPanel(); // shows again once hidden, with no hide left over from the ignored call
        // The popup is gone by 2.6 s, while the fade panel shown at 1.6 s stays until between 2.6
        // and 3.2 s.
        Do("wait 1");
        Assert.False(gc.popupTextGo.activeSelf);
        Assert.True(gc.fadeInOutPanel.activeSelf);
        Do("wait 0.6");
        Assert.False(gc.fadeInOutPanel.activeSelf);
    }

    /// <summary>
    /// Reads a private static field holding a delegate on the enemy type and calls it with no
    /// arguments, as one enemy shot would.
    /// </summary>
    static void Shoot(Type enemy, string hitEvent)
    {
        ((Delegate)enemy.GetField(hitEvent, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).DynamicInvoke();
    }

    [Fact]
    public void ShotsLowerHealthPickupsRaiseItAndThePlayerIsKeptUpright()
    {
        GameController gc = Gameplay();
        PlayerHealth health = gc.player.GetComponent<PlayerHealth>();
        Image bar = health.healthImage.GetComponent<Image>();
        // Three shots of 5 take health from 100 to 85, and the bar shows health divided by 100.
        Shoot(typeof(AIBehaviour), "PHF");
        Shoot(typeof(AIBehaviour), "PHF");
        Shoot(typeof(AIBehaviour_NoWalls), "PHFNW");
        Assert.Equal(85f, health.player_Health);
        Assert.Equal(0.85f, bar.fillAmount, 3);
        // The pickup adds 10, plays HealthPickUpSound through the SoundManager and removes itself.
        Do("enter HEALTH321");
        Assert.Equal(95f, health.player_Health);
        Assert.Equal(0.95f, bar.fillAmount, 3);
        Assert.Equal("Health Picked", gc.popupTextGo.GetComponent<Text>().text);
        Assert.Same(gc.HealthPickUpSound, SoundManager.instance.GetComponent<AudioSource>().lastPlayed);
        Assert.Null(Obj("HEALTH321"));

        // Within 1.3 s the tilt is undone while the 90-degree turn is kept, so up is world up and
        // forward is world +x.
        gc.player.transform.eulerAngles = new Vector3(30, 90, 10);
        Do("wait 1.3");
        Assert.True((gc.player.transform.rotation * Vector3.up - Vector3.up).magnitude < 1e-3f);
        Assert.True((gc.player.transform.forward - Vector3.right).magnitude < 1e-3f);
        health.player_Health = 1;
        Shoot(typeof(AIBehaviour), "PHF");
        Assert.Equal(1f, health.player_Health);
    }

    [Fact]
    public void PaidDrinkHealsAfterTwoSecondsAndComesBackAfterFifteen()
    {
        Returning(100);
        GameController gc = Gameplay();
        PlayerHealth health = gc.player.GetComponent<PlayerHealth>();
        GameObject drink = Obj("Dri345");
        // The drink costs 10 gold, and its cutscene copy is placed as the second child of the
        // drink's parent.
        Do("enter Dri345");
        Assert.Equal(90, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.Equal("DrinkCutScene(Clone)", drink.transform.parent.GetChild(1).name);
        Assert.False(drink.activeSelf || drink.GetComponent<bl_MiniMapItem>().iconShown);
        // Healing of 10 comes between 1.9 and 2.1 s.
        Do("wait 1.9");
        Assert.Equal(100f, health.player_Health);
        Do("wait 0.2");
        Assert.Equal(110f, health.player_Health);
        // At 14.9 s the drink is still hidden; by 15.1 s it is back with its minimap icon.
        Do("wait 12.8");
        Assert.False(drink.activeSelf);
        Do("wait 0.2");
        Assert.True(drink.activeSelf && drink.GetComponent<bl_MiniMapItem>().iconShown);
    }

    [Fact]
    public void GunLabelsShowTheirGunAndTheSaloonSuggestsSideQuests()
    {
        GameController gc = Gameplay();
        StoreManager store = StoreManager.instance;
        Do("enter SA");
        // Entering a gun label inside the store shows that gun's properties panel and plays the
        // close sound once.
        Do("enter textLabel_AK47");
        Assert.True(store.gunPropertiesPanels[0].activeSelf && WeaponSelector.isStoreActive);
        // Leaving a trigger never entered is no exit, so the properties stay.
        Assert.Equal("The player isn't in AS", Program.Do("exit AS"));
        Assert.True(store.gunPropertiesPanels[0].activeSelf);
        Assert.Equal(1, gc.gunCloseAudioGO.GetComponent<AudioSource>().timesPlayed);
        // The particles object is deactivated, not destroyed, so Obj still finds it.
        WeaponSelector.instance.destroyGCParticles();
        Assert.False(Obj("particles").activeSelf);
        Do("exit textLabel_AK47");
        Assert.False(store.gunPropertiesPanels[0].activeSelf);
        Do("enter textLabel_AK47");
        // HideProperties hides the panel without any exit.
        Build.Add<OnDoGunAction>("gunAction").HideProperties();
        Assert.False(store.gunPropertiesPanels[0].activeSelf);
        Do("exit SA");
        Assert.False(WeaponSelector.isStoreActive);

        // Two seconds in the saloon bring the side-quest hint; with a level loaded, which is set
        // by hand, the saloon gives a different message.
        Do("enter AS");
        Do("wait 2");
        Assert.True(GameController.isSaloonActive && WeaponSelector.instance.questHandAnim.activeSelf);
        Assert.Equal("Now you can play side Quest from this button", Typed(gc));
        Do("exit AS");
        GameController.isLevelLoaded = true;
        Do("enter AS");
        Do("wait 2");
        Assert.Equal("Move towards counter to proceed", Typed(gc));
    }

    [Fact]
    public void CashPickupAndEnemyDropsAddGoldWithPopups()
    {
        Returning(100);
        GameController gc = Gameplay();
        // The pickup adds 50, from 100 to 150, and removes itself.
        Do("enter Cash");
        Assert.Equal(150, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.Equal("Cash Picked", gc.popupTextGo.GetComponent<Text>().text);
        Assert.Null(Obj("Cash"));

        GameObject drop = EngineHost.MakePrefab(Build.Go("cashDrop"));
        KillCashDrop enemy = Build.Add<KillCashDrop>("enemy");
        KillCashDrop1 enemy1 = Build.Add<KillCashDrop1>("enemy1");
        enemy.CashObject = enemy1.CashObject = drop;
        foreach (GameObject e in new[] { enemy.gameObject, enemy1.gameObject })
        {
            e.layer = 9;
            // Each drop lands 1 to the side and 0.2 up from its enemy, at (11,0.2,0), and each
            // enemy's layer goes from 9 to 0.
            e.transform.position = new Vector3(10, 0, 0);
        }
        enemy.dropCash();
        enemy1.dropCash();
        Assert.True(enemy.gameObject.layer == 0 && enemy1.gameObject.layer == 0);
        Assert.Equal(2, EngineHost.Objects().Count(g => g.name == "cashDrop(Clone)" && g.transform.position == new Vector3(11, 0.2f, 0)));
        Assert.Equal(2, SoundManager.instance.GetComponent<AudioSource>().timesPlayed);
        Assert.Same(gc.Death, SoundManager.instance.GetComponent<AudioSource>().lastPlayed);

        NavMeshAgent agent = Build.Add<NavMeshAgent>("rewardEnemy");
        // The reward adds 50 and disables the agent; then subtracting 30 gives 150 + 50 - 30 =
        // 170, and the popup still shows the reward's "50+".
        agent.gameObject.AddComponent<DEReward>().givemereward();
        gc.showGamePlayCashFunc(Cash.Subtract, 30);
        Assert.Equal(170, PlayerPrefs.GetInt(PP.GoldPrefs));
        Assert.Equal("170", gc.GamePlayCashGO.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("50+", gc.popupTextGo.GetComponent<Text>().text);
        Assert.False(agent.enabled);
    }
}
