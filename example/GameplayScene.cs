/*
 * Builds the gameplay scene in code and fills GameController's fields with what it creates: level
 * prefabs first, then the HUD, panels, store, sounds, per-level data, the player, the car, the
 * mission start points and the world triggers. Every panel button goes through Panel, which sends
 * its clicks to the one gamePlayButtonClick delegate. Dress gives the walking player and the car's
 * driver separate sets of outfit items. Positions tie the parts together: start point n sits at x
 * = 20n, the x that Levels gives level n's destinations.
 */
using System;
using Invector.vCamera;
using Invector.vItemManager;
using Invector.vShooter;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay scene: GameController with its HUD, panels, sounds and buttons, the player, the
/// camera and the car, the mission starter with a start point per level, and a trigger for each
/// branch of the player's trigger scripts. The level prefabs come from Levels.
/// </summary>
public static class GameplayScene
{
    public static void Create()
    {
        // Registers "Level1".."Level10" and the guide line each time this scene is built, before
        // any object of the scene exists.
        Levels.Create();
        GameController gc = Build.Add<GameController>("GameController");
        // One delegate is shared by every panel button below; it receives the pressed Button
        // itself.
        Action<Button> click = gc.gamePlayButtonClick;
        Transform canvas = Build.Go("Canvas").transform;

        // HUD
        gc.gameplayPanel = Panel("gameplayPanel", canvas, true, click, "pause", "store");
        // HUD parts are children of gameplayPanel, so they show and hide with it.
        Transform hud = gc.gameplayPanel.transform;
        gc.GamePlayCashGO = Build.Go("GamePlayCash", hud);
        Build.Txt("cash", gc.GamePlayCashGO.transform);
        gc.popupTextGo = Build.Txt("popupText", hud).gameObject;
        // Txt creates the object active, so it is hidden afterwards.
        gc.popupTextGo.SetActive(false);
        gc.timerGO = Build.Go("timer", hud, false);
        gc.timerText = Build.Txt("timerText", gc.timerGO.transform);
        gc.remainingEnemiesText = Build.Txt("remainingEnemies", hud);
        gc.objectiveText = Build.Txt("objective", hud);
        gc.DontHitCivilliansGO = Build.Go("DontHitCivillians", hud, false);
        gc.carDoorButtonGO = Build.Go("carDoor", hud, false);
        gc.StoreTLP = Build.Go("StoreTLP", hud, false);
        gc.PauseAim = Build.Go("PauseAim", hud);
        gc.C1 = Build.Go("banner", hud);
        gc.RW1 = Build.Go("RW1", hud, false);
        gc.RW2 = Build.Go("RW2", hud, false);
        gc.mapMiniCanvas = Build.Go("mapMiniCanvas", canvas);
        // The minimap sits under its own canvas object, beside gameplayPanel rather than inside
        // it, so hiding the HUD leaves it showing.
        gc.MapMini = Build.Add<bl_MiniMap>("MapMini", gc.mapMiniCanvas.transform).gameObject;
        // Not stored on the controller; it reaches PlayerHealth as healthImage further down.
        GameObject health = Build.Add<Image>("health", hud).gameObject;

        // Panels and dialogues
        gc.pausePanel = Panel("pausePanel", canvas, false, click, "resume", "quests", "CQuest", "Restart", "Home", "Levels", "gameplay");
        gc.winPanel = Panel("winPanel", canvas, false, click, "Next", "continue", "Home");
        gc.losePanel = Panel("losePanel", canvas, false, click, "retry", "Home");
        gc.objectivePanel = Panel("objectivePanel", canvas, false, click, "Okay");
        gc.loadingPanel = Panel("loadingPanel", canvas, false, click);
        gc.RateUsDialogue = Panel("RateUsDialogue", canvas, true, click, "rateus", "crus");
        gc.fadeInOutPanel = Panel("fadeInOutPanel", canvas, false, click);
        // The intro panel is kept in no field; it starts showing and only has its "skip" button.
        Panel("introPanel", canvas, true, click, "skip");
        // As in the main menu, the store panel starts showing, so that StoreManager has started
        // (and set its instance) before the player's triggers use it; "storeoff" closes it.
        gc.storePanel = Panel("storePanel", canvas, true, click, "storeoff");
        // Clothes, guns and horses tabs are built under storePanel, the same layout as in the main
        // menu.
        StoreBuilder.Create(gc.storePanel.transform);
        gc.Objects_3D = Build.Go("Objects_3D", null, false);
        gc.QuestsPanel = Panel("QuestsPanel", canvas, false, click, "mquest", "squest", "qback");
        // Index 0, the main quests, starts showing; index 1, the side quests, starts hidden.
        gc.questsChildPanels = new[]
        {
            Panel("mainQuests", gc.QuestsPanel.transform, true, click),
            Panel("sideQuests", gc.QuestsPanel.transform, false, click, "SQTL", "TL")
        };
        // The main quests are the level buttons "1".."10": child 1's child 0 is the status label.
        gc.Main_Quests_Buttons = Build.Many(10, i =>
        {
            // Named from i + 1, so i = 0 gives button "1" and i = 9 gives "10"; its clicks go to
            // startnewlevel, not the shared panel handler.
            Button b = Build.Btn((i + 1).ToString(), gc.questsChildPanels[0].transform, gc.startnewlevel);
            Build.Go("icon", b.transform);
            Build.Txt("label", Build.Go("status", b.transform).transform);
            return b.gameObject;
        });
        // infoDialogue: 0 the typed text, 1 its close button, 2 the voice-over source, which plays
        // the clip it was handed each time the dialogue opens.
        gc.infoDialogue = Build.Go("infoDialogue", canvas, false);
        // The typer sits on infoDialogue itself and types into child 0.
        TextTyper typer = gc.infoDialogue.AddComponent<TextTyper>();
        typer.textComp = Build.Txt("text", gc.infoDialogue.transform);
        typer.typeClip = Build.Clip("typing");
        Build.Btn("closed", gc.infoDialogue.transform, click);
        // Made with Build.Add rather than Build.Sound, so no clip is set on it here.
        Build.Add<AudioSource>("voiceOver", gc.infoDialogue.transform);
        gc.infoDialogue2 = Build.Go("infoDialogue2", canvas, false);

        // Sounds
        Transform sounds = Build.Go("Sounds").transform;
        // Each Sound gets a clip named as itself and playOnAwake off; the controller keeps the
        // GameObjects, not the sources.
        gc.buttonClickAudioGO = Build.Sound("buttonClick", sounds).gameObject;
        gc.gunPickSound = Build.Sound("gunPick", sounds).gameObject;
        gc.gunCloseAudioGO = Build.Sound("gunClose", sounds).gameObject;
        gc.gunBuySoundGO = Build.Sound("gunBuy", sounds).gameObject;
        gc.bottleCrashSoundGO = Build.Sound("bottleCrash", sounds).gameObject;
        gc.GamePlaySound = Build.Sound("gameplayMusic", sounds).gameObject;
        // Store music starts inactive while gameplay music starts active.
        gc.StoreSound = Build.Sound("storeMusic", sounds, false).gameObject;
        // These are bare clips with no source of their own.
        gc.HealthPickUpSound = Build.Clip("healthPickUp");
        gc.Death = Build.Clip("death");
        gc.Laser = Build.Clip("laser");
        gc.Vehicledamge = Build.Clip("vehicleDamage");
        gc.wind = Build.Clip("wind");
        Build.Add<SoundManager>("SoundManager").gameObject.AddComponent<AudioSource>();
        // The ads manager is a root object of its own, with the same placeholder ids as in the
        // main menu.
        Build.Ads();

        // Points on the map and level data
        gc.tppointstohide = Build.Many(2, i => Build.Go("tpPoint" + i));
        gc.TPPointsProtectorP = Build.Many(2, i => Build.Go("tpProtector" + i, null, false));
        gc.StoreTPPointGO = Build.Go("StoreTPPoint");
        gc.sideQuestBarTPPointGO = Build.Go("sideQuestBarTPPoint");
        // Four arrays indexed by level - 1, all of length 10 to match the ten levels and quest
        // buttons.
        gc.reward = new int[10];
        gc.LevelTargets = new int[10];
        gc.LevelTimer = new float[10];
        gc.ObjectivesText = new string[10];
        for (int i = 0; i < 10; i++)
        {
            // Rewards grow by level: index 0 gives 100, index 9 gives 1000.
            gc.reward[i] = 100 * (i + 1);
            gc.LevelTargets[i] = 3;
            gc.LevelTimer[i] = 300;
            gc.ObjectivesText[i] = "Explore the town";
        }

        // The player
        // Named as the enemies' AIBehaviour looks the player up.
        GameObject player = Build.Go("vThirdPersonShooter Instance");
        // Program.Player finds the walking player by this tag.
        player.tag = "Player";
        player.AddComponent<CapsuleCollider>();
        player.AddComponent<PlayerLevelHandler>();
        WeaponSelector weapons = player.AddComponent<WeaponSelector>();
        // Both objects are hidden HUD children, so they show and hide with gameplayPanel too.
        weapons.pickButton = Build.Go("pickButton", hud, false);
        weapons.questHandAnim = Build.Go("questHandAnim", hud, false);
        Dress(player.AddComponent<DressUpPlayer>());
        PlayerHealth playerHealth = player.AddComponent<PlayerHealth>();
        playerHealth.healthImage = health;
        playerHealth.player_Health = 100;
        player.AddComponent<PlayerSittingSystem>();
        // The aim object is a hidden HUD child handed to the shooter manager.
        player.AddComponent<vShooterManager>().AimCan = Build.Go("AimCan", hud, false);
        player.AddComponent<vShooterMeleeInput>();
        player.AddComponent<vItemManager>();
        gc.player = player;
        // The gun hand is a child of the player and holds one "gun" child.
        gc.playerGunhandObject = Build.Go("gunHand", player.transform);
        Build.Go("gun", gc.playerGunhandObject.transform);
        // A root object, so it is not carried along with the player's transform.
        GameObject camera = Build.Add<vThirdPersonCamera>("Main Camera").gameObject;

        // The car: CEES swaps the on-foot rig for the driving rig, whose controls hold the button
        // that gets out of the car.
        CEES car = Build.Add<CEES>("Car");
        // The driver starts hidden under the car and gets its own outfit items, apart from the
        // player's.
        GameObject driver = Build.Go("CarPlayer", car.transform, false);
        driver.AddComponent<CapsuleCollider>();
        Dress(driver.AddComponent<DressUpPlayer>());
        gc.CarPlayer = driver;
        // The on-foot rig: the player and the main camera.
        car.invectorThings = new[] { player, camera };
        GameObject carControls = Build.Go("carControls", canvas, false);
        Build.Btn("getOut", carControls.transform, b => car.OutOFTheCar());
        // Index 0 must stay the driver: Program.Player falls back to driverSystemThings[0] while
        // it is active.
        car.driverSystemThings = new[] { driver, Build.Go("CarCamera", car.transform, false), carControls };
        // Tagged "HandleTrigger" and a child of the car, so it moves with the car.
        Build.Trigger("CarHandle", "HandleTrigger", car.transform);

        // Missions: a start point per level, shown for the saved level.
        MissionStarter missions = Build.Add<MissionStarter>("MissionStarter");
        // i = 0 makes "Start1" at x = 20 and i = 9 makes "Start10" at x = 200, the x of that
        // level's destinations; all start inactive and tagged "LevInit".
        missions.MissionStartPoints = Build.Many(10, i =>
        {
            GameObject start = Build.Trigger("Start" + (i + 1), "LevInit", missions.transform, false);
            start.transform.position = new Vector3(20 * (i + 1), 0, 0);
            start.AddComponent<UpdateDestination>().destination_Type = DestinationType.Hide;
            start.AddComponent<bl_MiniMapItem>();
            return start;
        });
        // Per-level texts read "Mission 1: …" to "Mission 10: …", with sprites named
        // "mission1".."mission10".
        missions.ObjectiveTexts = new string[10];
        missions.iconImages = new Sprite[10];
        for (int i = 0; i < 10; i++)
        {
            missions.ObjectiveTexts[i] = "Mission " + (i + 1) + ": reach the marked places";
            missions.iconImages[i] = new Sprite { name = "mission" + (i + 1) };
        }
        // Text and icon go under the objective panel, the same object as gc.objectivePanel with
        // its "Okay" button.
        missions.T = Build.Txt("objectiveText", gc.objectivePanel.transform);
        missions.IconI = Build.Add<Image>("icon", gc.objectivePanel.transform);
        missions.objectivepanel = gc.objectivePanel;
        missions.storeIcon = Build.Add<bl_MiniMapItem>("storeIcon").gameObject;

        TLHandler tutorial = Build.Add<TLHandler>("TLHandler");
        tutorial.gunstorehide = Build.Go("gunStore");
        // The horse button is a hidden HUD child; the horse and gun store are active root objects.
        tutorial.horseButton = Build.Go("horseButton", hud, false);
        tutorial.Horse = Build.Go("Horse");

        // Triggers for each branch of PlayerLevelHandler and WeaponSelector
        Transform world = Build.Go("World").transform;
        // The "Untagged" triggers in this section differ only by name.
        Build.Trigger("TLF", "Untagged", world);
        ObjectEnablerDisabler shop = Build.Add<ObjectEnablerDisabler>("drinkShop", world);
        // The drink cutscene is made into a prefab rather than left as a scene object.
        shop.CutScene = EngineHost.MakePrefab(Build.Go("DrinkCutScene"));
        shop.DObject = Build.Trigger("Dri345", "Untagged", shop.transform);
        shop.DObject.AddComponent<bl_MiniMapItem>();
        // Untagged health trigger carrying HealthPowerUp with HealthToAdd 10.
        Build.Trigger("HEALTH321", "Untagged", world).AddComponent<HealthPowerUp>().HealthToAdd = 10;
        // Entrance at x = 50 with an "EP" child three units behind it in z; it teleports to
        // GunStoreInside at x = 200, where the "GunW" trigger stands five units further in z.
        GameObject gun = Build.Trigger("Gun", "TP", world);
        gun.transform.position = new Vector3(50, 0, 0);
        Build.Go("EP", gun.transform).transform.position = new Vector3(50, 0, -3);
        Transform inside = Build.Go("GunStoreInside", world).transform;
        inside.position = new Vector3(200, 0, 0);
        gun.AddComponent<TeleportSystemSc>().destinationPoint = inside;
        Build.Trigger("GunW", "TP", world).transform.position = new Vector3(200, 0, 5);
        // For these three triggers the tag is the same as the name.
        foreach (string tag in new[] { "lf", "SA", "AS" }) Build.Trigger(tag, tag, world);
        // The AK47 label trigger holds a "particles" child.
        Build.Go("particles", Build.Trigger("textLabel_AK47", "Untagged", world).transform);
        // Tagged "PUCash", paying a CashAmount of 50.
        Build.Trigger("Cash", "PUCash", world).AddComponent<PUCashProperties>().CashAmount = 50;
        // An untagged trigger holding a MessageSenderClient.
        MessageSenderClient message = Build.Trigger("MessageZone", "Untagged", world).AddComponent<MessageSenderClient>();
        message.MessageToSend = "Meet the sheriff";
        message.TimeToDelay = 0.5f;
        // Sends "Meet the sheriff" on collision, with a 0.5 delay.
        message.SendOnCollision = true;
    }

    static GameObject Panel(string name, Transform parent, bool active, Action<Button> click, params string[] buttons)
    {
        GameObject panel = Build.Go(name, parent, active);
        // Each name becomes a button child of the panel, in the order given, all using the same
        // click handler.
        foreach (string b in buttons) Build.Btn(b, panel.transform, click);
        return panel;
    }

    /// <summary>Two items per outfit slot, children of the body.</summary>
    static void Dress(DressUpPlayer d)
    {
        // Two children per slot named from the slot, e.g. "hat0" and "hat1", under the body's own
        // transform.
        Func<string, GameObject[]> items = slot => Build.Many(2, i => Build.Go(slot + i, d.transform));
        d.hats = items("hat");
        d.tops = items("top");
        d.bottom = items("bottom");
        d.shoes = items("shoes");
        d.moustach = items("moustache");
        d.beard = items("beard");
        d.glasses = items("glasses");
    }
}
