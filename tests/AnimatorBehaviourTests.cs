/*
 * Tests two animator state behaviours on a creature built with Animator, Animal and Rigidbody
 * components. DamagedBehavior's state entry turns the Animal's HitDirection into a side code in
 * the animator integer under Hash.IDInt, measured in the animal's own frame, and clears Damaged.
 * FlyDodgeBehaviour's update writes the Animal's DeltaPosition, either from the rigidbody velocity
 * it saw on entry or from the speed the transform was moving at.
 */
using MalbersAnimations;
using UnityEngine;
using Xunit;

public class AnimatorBehaviourTests : EngineTest
{
    /// <summary>
    /// Play builds and loads the scene, then one more Step runs a frame before the test reads any
    /// component.
    /// </summary>
    static GameObject Creature()
    {
        GameObject go = null;
        Play(() => go = Go("animal", null, typeof(Animator), typeof(Animal), typeof(Rigidbody)));
        EngineHost.Step();
        return go;
    }

    [Fact]
    public void DamagedSetsTheSideOfTheHitInTheAnimalsOwnFrame()
    {
        GameObject go = Creature();
        Animator anim = go.GetComponent<Animator>();
        Animal ai = go.GetComponent<Animal>();
        DamagedBehavior b = new DamagedBehavior();
        // Hit sets a direction, raises Damaged, enters the state, checks that entry cleared the
        // flag, and returns the code the behaviour left in the animator.
        int Hit(float x, float y, float z)
        {
            ai.HitDirection = new Vector3(x, y, z);
            ai.Damaged = true;
            b.OnStateMachineEnter(anim, 0);
            Assert.False(ai.Damaged);
            return anim.GetInteger(Hash.IDInt);
        }
        // A hit travelling to the animal's left is on its right; 1 against its forward, 2 across,
        // 3 along it. The last one comes from above and counts flat.
        Assert.Equal(new[] { 2, -2, 1, -1, 3, -3, 1 },
            new[] { Hit(-1, 0, 0), Hit(1, 0, 0), Hit(-1, 0, -1), Hit(1, 0, -1), Hit(-1, 0, 1), Hit(1, 0, 1), Hit(-1, 3, -1) });
        // Turned 90 degrees about y, the animal faces world +x. The world hit (0,0,1) is then
        // (-1,0,0) in its own frame, the same as the first hit above, so it gives 2 again.
        go.transform.rotation = Quaternion.Euler(0, 90, 0);
        Assert.Equal(2, Hit(0, 0, 1));
        // In the animal's frame this hit is (1,0,0), which gave -2 above; with DirectionalDamage
        // off the test expects 2 instead.
        b.DirectionalDamage = false;
        Assert.Equal(2, Hit(0, 0, -1));
    }

    [Fact]
    public void FlyDodgeCarriesTheMomentumItEnteredWith()
    {
        GameObject go = Creature();
        Animator anim = go.GetComponent<Animator>();
        Animal ai = go.GetComponent<Animal>();
        go.GetComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
        // At this scale a frame lasts 0.01 s, as the note on the next line reckons.
        Time.timeScale = 0.5f;
        go.transform.position = new Vector3(0, 0, 0.02f); // 2 a second over a frame of 0.01 s
        EngineHost.Step();
        // In AnimatePhysics mode the in-place dodge is checked against Time.fixedDeltaTime, as the
        // assertion below shows.
        anim.updateMode = AnimatorUpdateMode.AnimatePhysics;
        FlyDodgeBehaviour inPlace = new FlyDodgeBehaviour { InPlace = true }, rootMotion = new FlyDodgeBehaviour();
        inPlace.OnStateEnter(anim, default, 0);
        rootMotion.OnStateEnter(anim, default, 0);
        // Zeroing the velocity after entry shows that the update uses what the behaviour captured
        // on entry, not the current velocity.
        go.GetComponent<Rigidbody>().velocity = Vector3.zero;
        EngineHost.Step();
        inPlace.OnStateUpdate(anim, default, 0);
        Assert.Equal(new Vector3(5 * Time.fixedDeltaTime, 0, 0), ai.DeltaPosition);
        anim.updateMode = AnimatorUpdateMode.Normal;
        // Clearing DeltaPosition means the next assertion sees only what the root-motion update
        // writes: 2 a second times one frame.
        ai.DeltaPosition = Vector3.zero;
        EngineHost.Step();
        rootMotion.OnStateUpdate(anim, default, 0);
        Assert.Equal(new Vector3(0, 0, 2 * Time.deltaTime), ai.DeltaPosition);
    }
}
