/*
 * Tests the tutorial's horse flow and the player's outfits by building each scene by hand, running
 * engine frames, and checking which objects end up active. The horse tests cover three things: the
 * HorseCube trigger that shows the horse button, the swap of minimap target and parent between
 * player and horse, and the NoEntry message. The outfit tests save slot indices to PlayerPrefs,
 * then check which clothing children are active after start, after the store-off button, or after
 * a direct re-dress.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;

public class TutorialTests : EngineTest
{
    // A GameController whose Start (the whole gameplay scene) is kept from running.
    static GameController Gc(params string[] objects)
    {
        GameController gc = Add<GameController>("gc");
        gc.enabled = false;
        // Each name must match a public field exactly, or GetField returns null and SetValue
        // throws; the new object is named after the field.
        foreach (string f in objects) typeof(GameController).GetField(f).SetValue(gc, Go(f));
        return gc;
    }

    static GameObject Player()
    {
        // The tag and collider are what set the player apart from the horse, which enters the same
        // trigger in the second test.
        GameObject p = Go("player", null, typeof(BoxCollider));
        p.tag = "Player";
        return p;
    }

    static TLHandler Tl()
    {
        TLHandler tl = Add<TLHandler>("tl");
        tl.horseButton = Go("horseButton");
        tl.gunstorehide = Go("gunstore");
        return tl;
    }

    [Fact]
    public void HorseCubeShowsHorseButtonAndRidingSwapsMapTargetGunAndPoints()
    {
        GameController gc = null;
        TLHandler tl = null;
        GameObject player = null, cube = null, horse = null, gun = null;
        Text info = null;
        Play(() =>
        {
            gc = Gc("MapMini", "playerGunhandObject", "StoreTPPointGO", "infoDialogue");
            gc.MapMini.AddComponent<bl_MiniMap>();
            gun = Go("gun", gc.playerGunhandObject.transform);
            gun.SetActive(false);
            gc.tppointstohide = new[] { Go("tp") };
            gc.infoDialogue.AddComponent<TextTyper>().textComp = info = Label("info");
            gc.infoDialogue.SetActive(false);
            gc.player = player = Player();
            tl = Tl();
            cube = Go("HorseCube", null, typeof(BoxCollider), typeof(TLOMessageSender));
            horse = Go("horse", null, typeof(HorseColliderScript));
            // The horse sits off the origin, so the equal positions checked below prove the player
            // was moved onto it.
            horse.transform.position = new Vector3(5, 0, 0);
        });
        Step();
        Assert.False(tl.horseButton.activeSelf || tl.gunstorehide.activeSelf);
        EnterTrigger(player, cube);
        Step();
        Assert.True(tl.horseButton.activeSelf);
        // The sender removes itself after firing, so the trigger works only once.
        Assert.Null(cube.GetComponent<TLOMessageSender>());

        gc.swapPlayerPositionOnMap(horse, true);
        Assert.Same(horse, gc.MapMini.GetComponent<bl_MiniMap>().m_Target);
        Assert.Same(horse.transform, player.transform.parent);
        Assert.Equal(horse.transform.position, player.transform.position);
        Collide(horse, Go("NoEntry"));
        // Runs on so the typer has finished writing the message before it is compared.
        Run(2);
        Assert.Equal("You can only enter when you are on foot", info.text);

        // Getting off the horse restores the target, gun and points; the calls with false hide the
        // points, and the calls with true show them again.
        gc.swapPlayerPositionOnMap(null, false);
        gc.enableGunAfterHorseRiding();
        gc.hideTPPoints(false);
        gc.ShowStoreTEP(false);
        Assert.Same(player, gc.MapMini.GetComponent<bl_MiniMap>().m_Target);
        Assert.Null(player.transform.parent);
        Assert.True(gun.activeSelf);
        Assert.False(gc.tppointstohide[0].activeSelf || gc.StoreTPPointGO.activeSelf);
        gc.hideTPPoints(true);
        gc.ShowStoreTEP(true);
        Assert.True(gc.tppointstohide[0].activeSelf && gc.StoreTPPointGO.activeSelf);
    }

    [Fact]
    public void OnlyThePlayerAtHorseCubeShowsTheButtonAndOnlyNoEntryTalks()
    {
        TLHandler tl = null;
        GameObject player = null, horse = null, cube = null, horseCube = null;
        GameController gc = null;
        Play(() =>
        {
            gc = Gc("infoDialogue");
            gc.infoDialogue.SetActive(false);
            tl = Tl();
            player = Player();
            horse = Go("horse", null, typeof(BoxCollider), typeof(HorseColliderScript));
            cube = Go("OtherCube", null, typeof(BoxCollider), typeof(TLOMessageSender));
            horseCube = Go("HorseCube", null, typeof(BoxCollider), typeof(TLOMessageSender));
        });
        Step();
        // Three near misses: the player at a cube with another name, the horse at HorseCube, and
        // the horse hitting an object not named NoEntry.
        EnterTrigger(player, cube);
        EnterTrigger(horse, horseCube);
        Collide(horse, cube);
        Step();
        Assert.False(tl.horseButton.activeSelf || gc.infoDialogue.activeSelf);
        // The other cube's sender is still consumed even though nothing is shown, while HorseCube
        // keeps its sender because the horse is not the player.
        Assert.Null(cube.GetComponent<TLOMessageSender>());
        Assert.NotNull(horseCube.GetComponent<TLOMessageSender>());
    }

    static DressUpPlayer Dresser(string name)
    {
        DressUpPlayer d = Add<DressUpPlayer>(name);
        foreach (var f in typeof(DressUpPlayer).GetFields().Where(f => f.FieldType == typeof(GameObject[])))
        {
            // Gives every clothing slot two children, for example "hats0" and "hats1", so each
            // worn item shows as an active child.
            f.SetValue(d, new[] { Go(f.Name + 0, d.transform), Go(f.Name + 1, d.transform) });
        }
        return d;
    }

    static string Worn(DressUpPlayer d)
    {
        // For example, "hats1 tops1" lists the active direct children in hierarchy order.
        return string.Join(" ", d.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
    }

    // Saves an outfit as the store does, e.g. "h1 t0": slot letter and item index.
    static void Save(string outfit)
    {
        // The key is the prefs prefix plus the slot letter, so "h100" stores 100 under the h key.
        foreach (string s in outfit.Split(' ')) PlayerPrefs.SetInt(PP.DressCodePrefs + s[0], int.Parse(s.Substring(1)));
    }

    [Fact]
    public void PlayersWearTheSavedOutfitAndStoreOffDressesThemAgain()
    {
        GameController gc = null;
        DressUpPlayer p = null, car = null;
        Button off = null;
        Play(() =>
        {
            gc = Gc("mapMiniCanvas", "gameplayPanel", "storePanel", "Objects_3D", "StoreSound", "GamePlaySound", "PauseAim");
            gc.player = (p = Dresser("player")).gameObject;
            gc.CarPlayer = (car = Dresser("car")).gameObject;
            Add<AdsManager>("ads");
            off = Btn("storeoff", null, gc.gamePlayButtonClick);
        });
        // Saved before the first frames so both dressers read it at start; per the expected names,
        // h, t, b, s, m, d and g map to hats, tops, bottom, shoes, moustach, beard and glasses.
        Save("h1 t1 b1 s0 m0 d1 g1");
        Run(1);
        Assert.Equal("hats1 tops1 bottom1 shoes0 moustach0 beard1 glasses1", Worn(p));
        Save("h0 t0 b0 s1 m1 d0 g0");
        // A second outfit saved after start shows only if the store-off click dresses both the
        // player and the car again.
        Assert.True(Click(off));
        Assert.Equal("hats0 tops0 bottom0 shoes1 moustach1 beard0 glasses0", Worn(p));
        Assert.Equal(Worn(p), Worn(car));
    }

    [Fact]
    public void HundredMeansNoHatMoustacheBeardOrGlasses()
    {
        DressUpPlayer p = null;
        Play(() => p = Dresser("player"));
        // Index 1 items are worn first, so the value 100 is seen to take them off, not merely to
        // leave them unworn.
        Save("h1 m1 d1 g1");
        Step();
        Save("h100 m100 d100 g100");
        p.dressingplayer();
        Assert.Equal("tops0 bottom0 shoes0", Worn(p));
    }
}
