/*
 * GameTest, which CarTests also uses, builds a minimal GameController with win and lose panels,
 * one quest button, a SoundManager whose AudioSource counts death sounds, and a LevelHandler, and
 * it resets the static flags these read. EnemyTests gives each enemy fixed stats, seven numbered
 * parts and a Level3 counter. It then drives AIBehaviour and AIBehaviour_NoWalls through sensing,
 * chasing, shooting, patrolling, wall checks and death. Assertions count sounds, spawned clones,
 * layers and tags over timed Runs to show each side effect happens once.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;

// Scenes with a GameController that skips its Start; each win pays 100 gold.
public abstract class GameTest : EngineTest
{
    protected GameController gc;
    /// <summary>
    /// The AudioSource that carries the SoundManager; the death tests read its timesPlayed as the
    /// number of death sounds.
    /// </summary>
    protected AudioSource sfx;

    /// <summary>
    /// LevelHandler.instance and the static flags set at the end persist across tests, so every
    /// test that calls Gc starts from the same values.
    /// </summary>
    protected void Gc()
    {
        gc = Add<GameController>("gc");
        gc.enabled = false;
        gc.winPanel = Off("win");
        gc.losePanel = Off("lose");
        gc.reward = new[] { 100 };
        Button quest = Add<Button>("quest");
        Go("icon", quest.transform);
        // The status object is the quest button's second child and holds its Text, the shape that
        // Status in GameplayTests reads as child 1, then child 0.
        Label("label", Go("status", quest.transform).transform);
        gc.Main_Quests_Buttons = new[] { quest.gameObject };
        (sfx = Add<AudioSource>("sfx")).gameObject.AddComponent<SoundManager>();
        LevelHandler lh = LevelHandler.instance = Add<LevelHandler>("lh");
        lh.enabled = false;
        lh.tag = "LH";
        MissionStarter.currentLevelToLoad = 0;
        GameController.isTutorialLevelActive = false;
    }

    /// <summary>
    /// Creates the object (under parent, if one is given) and then deactivates it.
    /// </summary>
    protected static GameObject Off(string name, Transform parent = null)
    {
        GameObject g = Go(name, parent);
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// The BoxCollider lets triggers and collisions reach the object; the tag decides which scripts
    /// react to it.
    /// </summary>
    protected static GameObject Box(string name, string tag, params Type[] c)
    {
        GameObject g = Go(name, null, c);
        g.AddComponent<BoxCollider>();
        g.tag = tag;
        return g;
    }

    /// <summary>
    /// Integer division by the reward of 100: 250 gold counts as 2 wins.
    /// </summary>
    protected static int Wins => PlayerPrefs.GetInt(PP.GoldPrefs) / 100;

    protected static int Count(string name) => Objects().Count(g => g.name == name);

    /// <summary>
    /// Fails on any logged line that starts with "Error", with or without a colon.
    /// </summary>
    protected static void NoErrors() => Assert.DoesNotContain(EngineHost.Logged, l => l.StartsWith("Error"));
}

public class EnemyTests : GameTest
{
    PlayerHealth player;
    Level3 level;

    /// <summary>
    /// Creates the player at z with 100 health and an Image object as its health bar.
    /// </summary>
    void Player(string name, float z)
    {
        player = Box(name, "Player").AddComponent<PlayerHealth>();
        player.transform.position = new Vector3(0, 0, z);
        player.player_Health = 100;
        player.healthImage = Add<Image>("bar").gameObject;
    }

    // Its death counts down a Level3 of 5; 40 damage a hit.
    T Enemy<T>() where T : MonoBehaviour
    {
        GameObject e = Go("enemy", null, typeof(NavMeshAgent), typeof(Animator), typeof(CapsuleCollider), typeof(AudioSource));
        e.tag = "Enemy";
        // Parts part0 to part6; the NoWalls death test expects part6 gone and part5 kept.
        for (int i = 0; i < 7; i++) Go("part" + i, e.transform);
        (level = Add<Level3>("level")).totalEnemies = 5;
        e.AddComponent<enemyDeadEventScript>().Level4Object = level.gameObject;
        // dynamic sets the same fields by name on both AI types; a field that one type lacks fails
        // only at run time, with a binder exception.
        dynamic ai = e.AddComponent<T>();
        ai.takeDamage = 40f;
        ai.chaseStopDistanse = 5f;
        ai.chaseSpeed = 10f;
        // Spawned copies of a prefab are named with "(Clone)", which is how the bullet is found
        // below.
        ai.blood = MakePrefab(Go("blood"));
        ai.bulletToSpawn = MakePrefab(Go("bullet"));
        ai.shootPoint = Go("muzzle", e.transform).transform;
        ai.lightOnShot = Add<Light>("flash", e.transform);
        return ai;
    }

    // The player, 20 away, stands still: the chasing enemy ends inside its stop distance, stops and shoots once.
    void CloseInAndGetShot(MonoBehaviour ai)
    {
        // At chaseSpeed 10 the enemy covers the 15 units from 20 to the stop distance of 5 in
        // about 1.5 s, within the 2 s run.
        Run(2f);
        Assert.True(ai.GetComponent<NavMeshAgent>().isStopped && ai.GetComponent<Animator>().GetBool("shoot"));
        ((dynamic)ai).Shoot();
        Step();
        // One shot takes the player from 100 to 95, so 5 a shot; the bullet's z speed is checked
        // to one decimal place.
        Assert.Equal(95, player.player_Health);
        Assert.Equal(1000f, Objects().Last(g => g.name == "bullet(Clone)").GetComponent<Rigidbody>().velocity.z, 1);
    }

    [Fact]
    public void SensedPlayerIsChasedThenShot()
    {
        AIBehaviour_NoWalls ai = null;
        GameObject sense = null, body = null;
        Play(() =>
        {
            Player("vThirdPersonShooter Instance", 20);
            body = Go("body", player.transform, typeof(BoxCollider));
            ai = Enemy<AIBehaviour_NoWalls>();
            sense = Go("sense", ai.transform, typeof(BoxCollider), typeof(AISense));
        });
        Step();
        // Entering the body into the sense trigger is what starts the chase here; in
        // EnemyChasesIntoShootingAndDiesOnce, CheckPlayerRange does it instead.
        EnterTrigger(body, sense);
        CloseInAndGetShot(ai);
        NoErrors();
    }

    [Fact]
    public void NoWallsDeathRunsEverySideEffectOnce()
    {
        AIBehaviour_NoWalls ai = null;
        Play(() =>
        {
            Gc();
            // Starting from 3, the death should lower this by exactly one, to 2.
            LevelHandler.instance.remainingEnemies = 3;
            Player("vThirdPersonShooter Instance", 50);
            ai = Enemy<AIBehaviour_NoWalls>();
            ai.gameObject.AddComponent<DeadEnemyMessage>();
            ai.gameObject.AddComponent<KillCashDrop>().CashObject = MakePrefab(Go("cash"));
            // Layer 9 is expected to be 0 after death, as it is for the cash drops in
            // GameplayTests.
            ai.gameObject.layer = 9;
        });
        Step();
        // Three hits of 40 kill the enemy; the punch after death must not run any death effect
        // again, which the counts below confirm.
        for (int i = 0; i < 3; i++) ai.Takedamage();
        Step();
        ai.PunchDamage();
        Run(1f);
        // Remaining enemies, level count, cash, death sound, own sound, layer, parts 6 and 5.
        Assert.Equal((2, 4, 1, 1, 1, 0, 0, 1), (LevelHandler.instance.remainingEnemies, level.totalEnemies, Count("cash(Clone)"),
            sfx.timesPlayed, ai.GetComponent<AudioSource>().timesPlayed, ai.gameObject.layer, Count("part6"), Count("part5")));
        // After death the collider is only disabled and the NavMeshAgent removed, while
        // AIBehaviour removes the collider too.
        Assert.True(!ai.GetComponent<CapsuleCollider>().enabled && ai.GetComponent<NavMeshAgent>() == null);
        // The == null check relies on Unity's equality, where a destroyed object compares equal to
        // null.
        Run(5.1f);
        Assert.True(ai == null);
        NoErrors();
    }

    [Fact]
    public void PatrolWrapsFromTheLastWaypointToTheFirst()
    {
        AIBehaviour ai = null;
        Play(() =>
        {
            ai = Enemy<AIBehaviour>();
            ai.canPatrol = true;
            ai.patrolingSpeed = 10;
            ai.distanceToMoveNextPoint = 0.5f;
            // Only the first two waypoints are placed; the third stays at the origin, where the
            // enemy starts.
            ai.wayPoints = new[] { 0, 1, 2 }.Select(i => Go("wp").transform).ToArray();
            ai.wayPoints[0].position = new Vector3(0, 0, 2);
            ai.wayPoints[1].position = new Vector3(2, 0, 2);
        });
        // seen gets a digit each time the counter changes; seen[^1] - '0' turns the last digit
        // back into a number, which works while the counter stays below 10.
        string seen = "0";
        for (int i = 0; i < 60; i++)
        {
            Step();
            if (ai.wayPointCounter != seen[^1] - '0') seen += ai.wayPointCounter;
        }
        // "01201" shows the step from waypoint 2 back to 0.
        Assert.StartsWith("01201", seen);
    }

    [Fact]
    public void WallSenseShootsOnlyWhenTheRayReachesThePlayer()
    {
        AIBehaviour ai = null;
        GameObject wall = null;
        Play(() =>
        {
            Player("vThirdPersonShooter Instance", 10);
            (wall = Box("wall", "Untagged")).transform.position = new Vector3(0, 0, 5);
            ai = Enemy<AIBehaviour>();
            ai.WallsSense = true;
            ai.Eyes = Go("eyes", ai.transform);
        });
        // The wall at z 5 stands between the enemy at the origin and the player at z 10, so the
        // ray cannot reach him.
        Run(0.1f);
        Assert.False(ai.canShoot);
        // Deactivating the wall clears the ray's path, and within 0.1 s the enemy shoots.
        wall.SetActive(false);
        Run(0.1f);
        Assert.True(ai.GetComponent<Animator>().GetBool("shoot"));
    }

    [Fact]
    public void EnemyChasesIntoShootingAndDiesOnce()
    {
        AIBehaviour ai = null;
        Play(() =>
        {
            Gc();
            Player("vThirdPersonShooter Instance", 20);
            ai = Enemy<AIBehaviour>();
        });
        Step();
        ai.CheckPlayerRange();
        CloseInAndGetShot(ai);
        Assert.True(Time.time < 3f); // hit before its second lookup of the player
        for (int i = 0; i < 3; i++) ai.Takedamage();
        Run(1.5f);
        // After 1.5 s: one death sound, Level3 down from 5 to 4, and the tag still Enemy.
        Assert.Equal((1, 4, "Enemy"), (sfx.timesPlayed, level.totalEnemies, ai.tag));
        Assert.True(ai.GetComponent<Animator>().GetBool("dead"));
        Assert.True(ai.GetComponent<CapsuleCollider>() == null && ai.GetComponent<NavMeshAgent>() == null);
        Run(0.6f);
        // The tag changes between 1.5 s and 2.1 s after the hits, and the object is gone by 6.1 s.
        Assert.Equal("Untagged", ai.tag);
        Run(4f);
        Assert.True(ai == null);
        NoErrors();
    }
}
