/*
 * Checks how each level script counts kills and reaches its goal, using the win count and
 * controller (gc) that GameTest provides. Kills reports deaths through a fresh
 * enemyDeadEventScript aimed at each level, so the tests can step levels in lockstep and compare
 * them. Most levels win only on the kill after their count reaches zero; the rest turn on objects
 * at set counts or after triggers and timers.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class LevelGoalTests : GameTest
{
    /// <summary>
    /// For each level a new enemyDeadEventScript is added and pointed at that level's object, then
    /// countDeadEnemy is called n times on it; with several levels, each one gets the same n kills.
    /// </summary>
    static void Kills(int n, params MonoBehaviour[] levels)
    {
        foreach (MonoBehaviour level in levels)
        {
            enemyDeadEventScript e = Add<enemyDeadEventScript>("dead");
            e.Level4Object = level.gameObject;
            for (int i = 0; i < n; i++) e.countDeadEnemy();
        }
    }

    [Fact]
    public void Level4ExtractionPointNeedsBossGangAndDocument()
    {
        Level4 level = null;
        GameObject doc = null;
        Play(() =>
        {
            level = Add<Level4>("level4");
            level.EnemyNumber = 2;
            level.Extraction_Point = Go("extraction");
            doc = Off("document");
            doc.AddComponent<DocumentPick>().DocumentPicked = level.gameObject;
        });
        // After 1.1 s the level has started, yet the extraction point is still off.
        Run(1.1f);
        Assert.False(level.Extraction_Point.activeSelf);
        Kills(2, level);
        // Both enemies and the boss are now down, but two more seconds still leave the extraction
        // point hidden while the document stays inactive.
        level.minusBoss();
        Run(2f);
        Assert.False(level.Extraction_Point.activeSelf);
        // Turning the document on, and then one more second, is the last condition that shows the
        // extraction point.
        doc.SetActive(true);
        Run(1f);
        Assert.True(level.Extraction_Point.activeSelf);
    }

    [Fact]
    public void CountdownLevelsActOnTheKillAfterZero()
    {
        Level3 l3 = null;
        Level7 l7 = null;
        Level9 l9 = null;
        Level2 l2 = null;
        Play(() =>
        {
            Gc();
            (l3 = Add<Level3>("l3")).totalEnemies = 1;
            (l7 = Add<Level7>("l7")).TotalEnemy = 1;
            (l9 = Add<Level9>("l9")).totalEnemy = 4;
            l9.OtherHalfEnemies = Off("second");
            (l2 = Add<Level2>("l2")).totalEnemies = 1;
            l2.EnableDestination = Off("dest");
        });
        // One frame lets every level read its total before any kill is counted.
        Step();
        Kills(1, l3, l7, l9, l2);
        // The first kill brings the single-enemy levels to zero and Level9 from 4 to 3. None of
        // them wins or shows anything yet.
        Assert.False(Wins > 0 || l9.OtherHalfEnemies.activeSelf || l2.EnableDestination.activeSelf);
        Kills(1, l9);
        // Level9's second kill, at 2 of 4, brings out its other half of enemies.
        Assert.True(l9.OtherHalfEnemies.activeSelf);
        Kills(2, l9);
        Assert.Equal(0, Wins);
        // Four levels now get one kill past zero, yet Wins rises only to 3, while Level2 turns its
        // destination on.
        Kills(1, l3, l7, l9, l2);
        Assert.Equal(3, Wins);
        Assert.True(l2.EnableDestination.activeSelf);
    }

    [Fact]
    public void Level10ShowsDestinationsAtItsOddCountsAndWinsBelowZero()
    {
        Level10 level = null;
        Play(() =>
        {
            Gc();
            level = Add<Level10>("level10");
            level.totalEnemies = 9;
            level.dests = Enumerable.Range(0, 5).Select(i => Off("dest" + i)).ToArray();
        });
        Step();
        string shown = "";
        // Each kill appends the number of active destinations as a digit. Kills 1, 3, 5 and 7 each
        // show one more, giving "112233444", and the fifth destination never appears.
        for (int kill = 0; kill < 9; kill++)
        {
            Kills(1, level);
            shown += level.dests.Count(d => d.activeSelf);
        }
        Assert.Equal("112233444", shown);
        Assert.Equal(0, Wins);
        // The tenth kill, one past the total of 9, gives the single win.
        Kills(1, level);
        Assert.Equal(1, Wins);
    }

    [Fact]
    public void LastCheckpointAndStolenCarAtItsDestinationWin()
    {
        GameObject horse = null, car = null, des = null;
        GameObject[] cps = null;
        Play(() =>
        {
            Gc();
            // Box builds tagged objects. The horse's tag and detector must match what the
            // checkpoint and destination scripts look for.
            horse = Box("horse", "Horse", typeof(HorseCheckpointDetector));
            cps = Enumerable.Range(0, 3).Select(i => Box("cp" + i, "CP")).ToArray();
            cps[1].SetActive(false);
            cps[2].SetActive(false);
            Add<checkpointsManager>("cps").checkpoints = cps;
            car = Box("car", "Vehicle", typeof(LevelStolenCar));
            des = Box("des", "Des", typeof(bl_MiniMapItem));
        });
        Step();
        // Only cp0 starts active, so finding each later checkpoint active at the top of the loop
        // shows that entering the previous one turned it on.
        foreach (GameObject cp in cps)
        {
            Assert.True(cp.activeSelf && Wins == 0);
            EnterTrigger(horse, cp);
            Assert.False(cp.activeSelf);
        }
        // 2.1 s after the last checkpoint the win counts once and the win panel is up.
        Run(2.1f);
        Assert.True(Wins == 1 && gc.winPanel.activeSelf);
        // The stolen car reaching Des hides it and its minimap icon and adds a second win.
        EnterTrigger(car, des);
        Assert.False(des.activeSelf || des.GetComponent<bl_MiniMapItem>().iconShown);
        Assert.Equal(2, Wins);
    }

    [Fact]
    public void HackPropsWoodsAndTeleportPointsFollowTheirLevel()
    {
        Level6HB hack = null;
        Q2Props q2 = null;
        GameObject bs = null, gunLevel = null;
        Play(() =>
        {
            Gc();
            gc.StoreTPPointGO = Go("storeTP");
            gc.tppointstohide = new[] { Go("tp") };
            hack = Add<Level6HB>("hack");
            hack.player = Go("player", null, typeof(Animator));
            hack.progressBarImage = Add<UnityEngine.UI.Image>("bar");
            hack.progressBarImage.fillAmount = 0;
            hack.RaysProcess = Off("rays");
            hack.HackedText = Off("hacked");
            hack.CS = Go("cs");
            hack.HackedButton = Go("hackButton");
            hack.ProgressBar = Go("progress");
            (q2 = Add<Q2Props>("q2")).props = new[] { Go("round1"), Off("round2") };
            Add<activatingshootingwoods>("woods").woods = new[] { Off("wood1"), Off("wood2") };
            Add<HideTPLev1>("level1").hide = true;
            Add<Level5hidetp>("level5");
            Level5DiableGun gun = Add<Level5DiableGun>("gun");
            gun.OuterTPPoint = Go("outerTP");
            gun.WinningPoint = Off("winPoint");
            gunLevel = gun.gameObject;
            EnableBS enable = Add<EnableBS>("bs");
            enable.Props = Off("props");
            bs = enable.gameObject;
        });
        // After the first frame, the level 1 and level 5 scripts have hidden the teleport points
        // the controller lists and the store point.
        Step();
        Assert.False(gc.tppointstohide[0].activeSelf || gc.StoreTPPointGO.activeSelf);
        // 0.3 s in, the hack level has frozen the player's animator.
        Run(0.3f);
        Assert.False(hack.player.GetComponent<Animator>().enabled);

        hack.onHackButtonPress();
        q2.enableMovingWoodsRounds(1);
        // The hack button turns the rays and the animator on at once, before any delay.
        Assert.True(hack.RaysProcess.activeSelf && hack.player.GetComponent<Animator>().enabled);
        Run(1.1f);
        // After 1.1 s, woods round 1 has swapped round1 for round2 and turned on only the first
        // wood. GameObject.Find sees only active objects, which is why wood2 comes back null.
        Assert.True(GameObject.Find("wood1").activeSelf && GameObject.Find("round2") != null && !q2.props[0].activeSelf);
        Assert.Null(GameObject.Find("wood2"));
        Run(1f);
        // At about 2.1 s the progress bar has started and the hack button is gone.
        Assert.True(hack.startProgressBar && !hack.HackedButton.activeSelf);
        Run(3.1f);
        Assert.True(hack.HackedText.activeSelf && !hack.ProgressBar.activeSelf);
        // At about 5.2 s the hack reads as done, but the bar is not yet full and the cs object
        // still exists.
        Assert.True(hack.progressBarImage.fillAmount > 0.9f && hack.CS != null);
        Run(2.5f);
        // 2.5 s more fills the bar to exactly 1 and destroys the cs object.
        Assert.Equal(1f, hack.progressBarImage.fillAmount);
        Assert.True(hack.CS == null);

        bs.GetComponent<EnableBS>().EnableProps();
        Assert.True(GameObject.Find("props") != null && !bs.activeSelf);
        // Switching the gun level off brings back the store teleport point, hides the outer one
        // and shows the winning point.
        gunLevel.SetActive(false);
        Assert.True(gc.StoreTPPointGO.activeSelf && !GameObject.Find("outerTP") && GameObject.Find("winPoint"));
        NoErrors();
    }
}
