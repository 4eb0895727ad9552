using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class LevelGoalTests : GameTest
{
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
        Run(1.1f);
        Assert.False(level.Extraction_Point.activeSelf);
        Kills(2, level);
        level.minusBoss();
        Run(2f);
        Assert.False(level.Extraction_Point.activeSelf);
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
        Step();
        Kills(1, l3, l7, l9, l2);
        Assert.False(Wins > 0 || l9.OtherHalfEnemies.activeSelf || l2.EnableDestination.activeSelf);
        Kills(1, l9);
        Assert.True(l9.OtherHalfEnemies.activeSelf);
        Kills(2, l9);
        Assert.Equal(0, Wins);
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
        for (int kill = 0; kill < 9; kill++)
        {
            Kills(1, level);
            shown += level.dests.Count(d => d.activeSelf);
        }
        Assert.Equal("112233444", shown);
        Assert.Equal(0, Wins);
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
            horse = Box("horse", "Horse", typeof(HorseCheckpointDetector));
            cps = Enumerable.Range(0, 3).Select(i => Box("cp" + i, "CP")).ToArray();
            cps[1].SetActive(false);
            cps[2].SetActive(false);
            Add<checkpointsManager>("cps").checkpoints = cps;
            car = Box("car", "Vehicle", typeof(LevelStolenCar));
            des = Box("des", "Des", typeof(bl_MiniMapItem));
        });
        Step();
        foreach (GameObject cp in cps)
        {
            Assert.True(cp.activeSelf && Wins == 0);
            EnterTrigger(horse, cp);
            Assert.False(cp.activeSelf);
        }
        Run(2.1f);
        Assert.True(Wins == 1 && gc.winPanel.activeSelf);
        EnterTrigger(car, des);
        Assert.False(des.activeSelf || des.GetComponent<bl_MiniMapItem>().iconShown);
        Assert.Equal(2, Wins);
    }
}
