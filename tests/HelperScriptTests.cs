/*
 * Exercises small helper scripts on the engine host: each test builds its objects inside the
 * callback passed to Play, then moves simulated time with Run or single frames with Step and
 * checks state. The timed helpers are checked just before and just after their one-second delays,
 * the collision helpers by calling their handlers directly, and the auto-hiding script over two
 * enable cycles.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class HelperScriptTests : EngineTest
{
    /// <summary>
    /// Builds a named object and switches it off, so an enable action has something inactive to
    /// turn on.
    /// </summary>
    static GameObject Hidden(string name)
    {
        GameObject go = Go(name);
        go.SetActive(false);
        return go;
    }

    [Fact]
    public void TimedHelpersActAfterTheirDelays()
    {
        GameObject target = null, child = null;
        Animator anim = null;
        AudioSource audio = null;
        AudioClip clip = new AudioClip();
        Play(() =>
        {
            audio = Go("sound", null, typeof(AudioSource), typeof(SoundManager)).GetComponent<AudioSource>();
            EnableObjectClient e = Add<EnableObjectClient>("e");
            e.ObjectForAction = target = Hidden("target");
            e.TimeToDelay = 1;
            e.EnableObject = e.OnStart = true;
            ComponentEnablerClient c = Add<ComponentEnablerClient>("c");
            c.A = anim = c.gameObject.AddComponent<Animator>();
            anim.enabled = false;
            c.TimeToDelay = 1;
            c.OnStart = true;
            SoundPlayerClient s = Add<SoundPlayerClient>("s");
            s.SoundToPlay = clip;
            s.DelayTimer = 1;
            s.PlayOnStart = true;
            child = Go("child", Go("parent").transform, typeof(NullParent));
        });
        // Running 0.9 s stays under the 1 s delays set on all three helpers, so nothing has acted
        // yet, although the NullParent child has already been detached from its parent.
        Run(0.9f);
        Assert.False(target.activeSelf || anim.enabled);
        Assert.Equal(0, audio.timesPlayed);
        Assert.Null(child.transform.parent);
        // Another 0.2 s brings the total to 1.1 s, past every 1 s delay, so the object, the
        // animator and the clip all act.
        Run(0.2f);
        Assert.True(target.activeSelf && anim.enabled);
        Assert.Same(clip, audio.lastPlayed);
    }

    [Fact]
    public void CollisionCallsActAndDestroyOnlyInCollisionMode()
    {
        EnableObjectClient hit = null, plain = null;
        ComponentEnablerClient animHit = null, animPlain = null;
        Play(() =>
        {
            hit = Add<EnableObjectClient>("hit");
            hit.ObjectForAction = Go("wall");
            hit.DisableObject = hit.OnCollision = true;
            plain = Add<EnableObjectClient>("plain");
            plain.ObjectForAction = Hidden("door");
            plain.EnableObject = true;
            animHit = Add<ComponentEnablerClient>("animHit");
            animPlain = Add<ComponentEnablerClient>("animPlain");
            foreach (ComponentEnablerClient c in new[] { animHit, animPlain })
            {
                (c.A = c.gameObject.AddComponent<Animator>()).enabled = false;
            }
            animHit.OnCollision = true;
        });
        // One frame first lets the new components start before their collision handlers are called
        // by hand.
        Step();
        hit.EnableDisableObjectOnCollision();
        plain.EnableDisableObjectOnCollision();
        animHit.EnableDisableObjectOnCollision();
        animPlain.EnableDisableObjectOnCollision();
        Step();
        // A destroyed Unity object converts to false, so hit and animHit being false shows that in
        // collision mode the handler acts and then destroys its own component.
        Assert.False(hit.ObjectForAction.activeSelf || hit || animHit);
        Assert.False(plain.ObjectForAction.activeSelf || animPlain.A.enabled);
        Assert.True(animHit.A.enabled);
        // EDO acts at once whatever the mode, so the door that the collision call left hidden now
        // turns on, and the plain helper survives.
        plain.EDO();
        Step();
        Assert.True(plain.ObjectForAction.activeSelf && plain.gameObject);
    }

    [Fact]
    public void SetactiveHidesThreeSecondsAfterEachEnable()
    {
        GameObject go = null;
        Play(() => go = Go("popup", null, typeof(setactive)));
        // Two passes show the three-second timer restarting on each enable: 2.9 s after enabling
        // the popup is still on, and 3.1 s after it is hidden.
        for (int i = 0; i < 2; i++)
        {
            go.SetActive(true);
            Run(2.9f);
            Assert.True(go.activeSelf);
            Run(0.2f);
            Assert.False(go.activeSelf);
        }
    }
}
