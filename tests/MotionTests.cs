/*
 * Checks per-frame motion scripts against hand-computed results after stepping the engine host.
 * Each test builds its objects inside Play, then advances with Step for single frames or Run for a
 * span of seconds. It then asserts positions, rotations, particle values, texture offsets or
 * whether objects still exist. Turned compares orientations by direction vectors rather than Euler
 * angles, so expected angles past 360 work.
 */
using System;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class MotionTests : EngineTest
{
    /// <summary>
    /// Checks both forward and up within half a degree of the rotation Euler(x, y, 0). Two axes fix
    /// a full orientation, so 375 and 15 pass alike, and the object's name labels any failure.
    /// </summary>
    static void Turned(Transform t, float x, float y = 0)
    {
        Quaternion q = Quaternion.Euler(x, y, 0);
        Assert.True(Vector3.Angle(t.forward, q * Vector3.forward) < 0.5f && Vector3.Angle(t.up, q * Vector3.up) < 0.5f, t.name);
    }

    [Theory]
    [InlineData(typeof(ropeRndrer))]
    [InlineData(typeof(ropeRndrer1))]
    public void RopeFollowsItsEndsForThirtyFramesUntilThePlayerArrives(Type type)
    {
        // dynamic because the test runs with two rope component types and calls the same members
        // on either one.
        dynamic rope = null;
        Transform des = null, dest = null;
        GameObject player = null;
        SimpleRopeLineRenderPositioning simple = null;
        Play(() =>
        {
            des = Go("hook").transform;
            // The rope's anchor is this tagged object, and moving it below shows which frame the
            // rope still reads.
            des.tag = "RopeDes";
            dest = Go("dest").transform;
            dest.position = new Vector3(4, 5, 6);
            rope = Go(type.Name, null, typeof(BoxCollider)).AddComponent(type);
            rope.lineRendererObject = MakePrefab(Go("line", null, typeof(LineRenderer)));
            rope.currentDestination = dest;
            simple = Add<SimpleRopeLineRenderPositioning>("simple");
            simple.LineRenderer = simple.gameObject.AddComponent<LineRenderer>();
            simple.LineRenderStartTarget = dest.gameObject;
            simple.transform.position = Vector3.one;
            player = Go("player", null, typeof(BoxCollider));
            player.tag = "Player";
        });
        // One frame so the scene has started before the rope is enabled.
        Step();
        foreach (Vector3 p in new[] { Vector3.up, Vector3.right })
        {
            // Each pass enables the rope again, so the second pass checks that the thirty-frame
            // count restarts.
            rope.enableCLR();
            // After 29 frames the anchor moves to p for the 30th frame, then back to zero for the
            // 31st. The first point must still be p, so the rope follows through frame 30 and no
            // further.
            for (int i = 0; i < 29; i++) Step();
            des.position = p;
            Step();
            des.position = Vector3.zero;
            Step();
            LineRenderer lr = ((GameObject)rope.currentLR).GetComponent<LineRenderer>();
            Assert.Equal(p, lr.GetPosition(0));
            Assert.Equal(dest.position, lr.GetPosition(1));
        }
        // The simple positioner starts at its own position (1,1,1) and ends at its start target,
        // dest.
        Assert.Equal(Vector3.one, simple.LineRenderer.GetPosition(0));
        Assert.Equal(dest.position, simple.LineRenderer.GetPosition(1));
        // The player touching the rope's collider removes the spawned line object. Assert.False
        // relies on Unity's bool conversion, which is false for a destroyed object.
        EnterTrigger(player, ((Component)rope).gameObject);
        Step();
        Assert.False((GameObject)rope.currentLR);
    }

    [Fact]
    public void SpinnersScrollersAndPathIndicatorMoveWithTime()
    {
        Transform r = null, rs = null, k = null, helper = null, bob = null;
        MeshRenderer mesh = null;
        ParticleSystem ps = null;
        Play(() =>
        {
            r = Add<rotating>("rotating").transform;
            rs = Add<rotatingScript>("rotatingScript").transform;
            k = Add<KunaiRotation>("kunai").transform;
            k.GetComponent<KunaiRotation>().ySpeed = 100;
            mesh = Go("belt", null, typeof(MeshRenderer), typeof(RotateMaterial)).GetComponent<MeshRenderer>();
            RotationHelper h = Add<RotationHelper>("helper");
            h.rotation = 90;
            h.duration = 1;
            helper = h.transform;
            CPC_DEMO_UpDown b = Add<CPC_DEMO_UpDown>("bob");
            b.height = 2;
            b.speed = 2;
            bob = b.transform;
            bob.position = Vector3.up;
            SWS.PathIndicator pi = Add<SWS.PathIndicator>("indicator");
            pi.modRotation = 90;
            pi.transform.rotation = Quaternion.Euler(0, 90, 0);
            ps = Add<ParticleSystem>("particles", pi.transform);
        });
        // Worked values after 1.5 s: 375° and 1500° mean 250°/s and 1000°/s, the kunai yaws 100 ×
        // 1.5 = 150°, and the helper at 90° per 1 s reaches 135°, so it keeps turning past its
        // duration.
        Run(1.5f);
        Turned(r, 375);
        Turned(rs, 1500);
        Turned(k, 0, 150);
        Assert.Equal(-0.75f, mesh.material.GetTextureOffset("_MainTex").x, 3);
        Turned(helper, 135);
        // Bob starts at y 1 and moves by height 2 times the sine of speed 2 × 1.5 s, that is sin
        // 3.
        Assert.Equal(1 + 2 * Mathf.Sin(3), bob.position.y, 3);
        Assert.Equal(8, ps.particleCount);
        // The indicator's yaw of 90° plus modRotation 90 makes 180°, which is π in radians.
        Assert.Equal(Math.PI, ps.startRotation, 3);
    }

    [Fact]
    public void SkeltonFliesAtThePlayerFor38FramesAndGoesAfterFourSeconds()
    {
        skelton s = null;
        Play(() =>
        {
            GameObject p = Go("player");
            p.tag = "Player";
            p.transform.position = new Vector3(0, 0, 100);
            s = Add<skelton>("skull");
        });
        Run(1);
        // 38 × 12 × 0.02 = 9.12. The skull covers 12 × 0.02 per frame for 38 frames, then stays
        // put for the rest of the second although the player is still far off.
        Assert.Equal(38 * 12 * 0.02f, s.transform.position.z, 3);
        // At 3.9 s the skull still exists and by 4.1 s it is destroyed, which brackets the
        // four-second lifetime.
        Run(2.9f);
        Assert.True(s);
        Run(0.2f);
        Assert.False(s);
    }

    [Fact]
    public void PerformActionPlaysSoundBlowsUpOnceAndHandsOverToTheAccidentCar()
    {
        GameObject car = null, sound = null, accident = null;
        Play(() =>
        {
            perfomAction p = (car = Go("car", null, typeof(BoxCollider))).AddComponent<perfomAction>();
            p.explosion = MakePrefab(Go("boom"));
            p.accidentCar = accident = Go("accidentCar");
            accident.SetActive(false);
            sound = Go("sound", null, typeof(BoxCollider), typeof(AudioSource));
        });
        Step();
        EnterTrigger(car, sound);
        // Two blasts in a row must still leave only one explosion clone.
        Collide(car, Go("blast1"));
        Collide(car, Go("blast1"));
        Assert.Equal(1, sound.GetComponent<AudioSource>().timesPlayed);
        Assert.Single(Objects(), g => g.name == "boom(Clone)");
        // Entering a box named accident1 swaps the live car for the accident car.
        EnterTrigger(car, Go("accident1", null, typeof(BoxCollider)));
        Assert.True(accident.activeSelf);
        Assert.False(car.activeSelf);
    }
}
