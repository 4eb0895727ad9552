/*
 * Plays three car scenarios on scenes built with the GameTest helpers. In the first, CEES takes
 * the player into the car when F is pressed inside the handle trigger, and OutOFTheCar later
 * brings him back. The second checks that CarHitHumanScript kills a pedestrian and shows a warning
 * only above a certain speed. The third has SittingInCarS hand a car to physics and take over the
 * detector, and Pullanobject pull a rigidbody toward a magnet. Each test builds its objects inside
 * Play and takes a Step before it fires triggers, keys and timed Runs.
 */
using Invector.vCamera;
using Invector.vCharacterController.AI;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class CarTests : GameTest
{
    /// <summary>
    /// The key only counts in the frame after it is pressed, so each press is followed by one Step.
    /// </summary>
    void F()
    {
        PressKey(KeyCode.F);
        Step();
    }

    [Fact]
    public void FAtTheHandleDrivesAndOutOfTheCarWalksAgain()
    {
        CEES cees = null;
        GameObject player = null, handle = null, driver = null;
        vThirdPersonCamera cam = null;
        // InSittingPosition is static and outlives a test, so it is cleared before the scene is
        // built.
        CEES.InSittingPosition = false;
        Play(() =>
        {
            Gc();
            gc.carDoorButtonGO = Off("doorButton");
            gc.MapMini = Go("map", null, typeof(bl_MiniMap));
            gc.player = player = Box("player", "Player", typeof(PlayerSittingSystem));
            player.transform.position = new Vector3(3, 0, 0);
            handle = Box("handle", "HandleTrigger");
            (driver = Off("driver", Go("car").transform)).AddComponent<CapsuleCollider>().enabled = false;
            // Within the car hierarchy, the driver is an inactive child whose collider starts
            // disabled; the assertions after leaving expect it enabled again.
            cees = Add<CEES>("cees");
            cees.invectorThings = new[] { player, (cam = Add<vThirdPersonCamera>("camera")).gameObject };
            cees.driverSystemThings = new[] { driver, Off("carCamera") };
        });
        Step();
        // Locking the camera here lets the test see it stay locked just after leaving and unlock
        // about a second later.
        cam.lockCamera = true;
        // F pressed before the player reaches the handle, and F pressed again after he has left
        // it, both do nothing, as the next assertion shows.
        F();
        EnterTrigger(player, handle);
        ExitTrigger(player, handle);
        F();
        Assert.True(player.activeSelf && !driver.activeSelf && !gc.carDoorButtonGO.activeSelf);

        // Standing inside the handle trigger is enough to show the door button.
        EnterTrigger(player, handle);
        Assert.True(gc.carDoorButtonGO.activeSelf);
        F();
        Assert.True(!player.activeSelf && !cam.gameObject.activeSelf && cees.driverSystemThings[1].activeSelf);
        // The driver is placed at the player's world position, (3,0,0), which is local x 3 under
        // the car at the origin.
        Assert.Equal(player.transform.position, driver.transform.position);

        // Moving the car to x 20 carries the driver, at local x 3, to world x 23, where the player
        // is expected to come out.
        driver.transform.parent.position = new Vector3(20, 0, 0);
        // The door button and the minimap target change at once, while the swap back to the player
        // happens within the 0.75 s run.
        cees.OutOFTheCar();
        Assert.True(!gc.carDoorButtonGO.activeSelf && gc.MapMini.GetComponent<bl_MiniMap>().m_Target == player);
        Run(0.75f);
        Assert.True(player.activeSelf && !driver.activeSelf && !CEES.InSittingPosition && driver.transform.parent == null);
        Assert.Equal(23f, player.transform.position.x);
        Assert.True(driver.GetComponent<CapsuleCollider>().enabled && cam.lockCamera);
        // The camera lock set earlier is lifted during this further second.
        Run(1f);
        Assert.False(cam.lockCamera);
        NoErrors();
    }

    [Fact]
    public void OnlyAFastCarKillsAPedestrianAndShowsTheWarning()
    {
        Rigidbody rb = null;
        v_AIController ped = null;
        Play(() =>
        {
            Gc();
            gc.DontHitCivilliansGO = Off("dontHit");
            rb = Box("car", "Vehicle", typeof(CarHitHumanScript)).AddComponent<Rigidbody>();
            ped = Box("ped", "Enemy").AddComponent<v_AIController>();
        });
        Step();
        // At 8 along z nothing happens and at 9 the pedestrian dies, so the killing speed lies
        // between the two.
        rb.velocity = new Vector3(0, 0, 8);
        Collide(rb.gameObject, ped.gameObject);
        Assert.False(ped.isDead || gc.DontHitCivilliansGO.activeSelf);
        rb.velocity = new Vector3(0, 0, 9);
        // The wall is Untagged, so hitting it first shows that other collisions do not use up or
        // block the kill.
        Collide(rb.gameObject, Box("wall", "Untagged"));
        Collide(rb.gameObject, ped.gameObject);
        Assert.True(ped.isDead && gc.DontHitCivilliansGO.activeSelf);
        // The warning shows at most 1.6 s.
        Run(1.6f);
        Assert.False(gc.DontHitCivilliansGO.activeSelf);
        NoErrors();
    }

    [Fact]
    public void TakenCarFallsToPhysicsCarriesTheDetectorAndIsPulled()
    {
        SittingInCarS car = null;
        Pullanobject pull = null;
        GameObject detector = null, player = null;
        Play(() =>
        {
            detector = Box("detector", "Dect");
            car = Go("car", null, typeof(Rigidbody), typeof(SWS.splineMove), typeof(SittingInCarS)).GetComponent<SittingInCarS>();
            car.GetComponent<Rigidbody>().isKinematic = true;
            car.transform.position = new Vector3(5, 0, 0);
            car.Artificialtyres = Go("fakeTyres");
            car.OriginalTyres = new[] { Go("tyre", null, typeof(MeshRenderer)) };
            car.OriginalTyres[0].GetComponent<MeshRenderer>().enabled = false;
            player = Box("player", "Player", typeof(PlayercarDetector));
            player.transform.position = new Vector3(0, 0, 3);
            pull = Go("pulled", null, typeof(Rigidbody), typeof(Pullanobject)).GetComponent<Pullanobject>();
            pull.attractedTo = Go("magnet");
            pull.attractedTo.transform.position = new Vector3(10, 0, 0);
        });
        // After the first frame the detector is a child of the player, raised 1 above him: (0,0,3)
        // becomes (0,1,3).
        Step();
        Assert.Same(player.transform, detector.transform.parent);
        Assert.Equal(new Vector3(0, 1, 3), detector.transform.position);

        // With the player's detector disabled, placing the detector after the next Step is left to
        // the car.
        player.GetComponent<PlayercarDetector>().enabled = false;
        car.SitInCarOperations();
        Step();
        Rigidbody body = car.GetComponent<Rigidbody>();
        Assert.True(!body.isKinematic && body.useGravity && !car.Artificialtyres.activeSelf);
        Assert.True(car.OriginalTyres[0].GetComponent<MeshRenderer>().enabled && car.GetComponent<SWS.splineMove>() == null);
        // Taken by the car, the detector sits at the car's own position (5,0,0), with no raise.
        Assert.Same(car.transform, detector.transform.parent);
        Assert.Equal(new Vector3(5, 0, 0), detector.transform.position);

        // A pull of 55 per unit over 10 units, for one physics step of 0.02 s.
        pull.PullCar();
        Assert.Equal(new Vector3(11, 0, 0), pull.rb.velocity);
        // J pulls again during the next frame, adding another 11 to make 22.
        PressKey(KeyCode.J);
        Step();
        Assert.Equal(new Vector3(22, 0, 0), pull.rb.velocity);
        NoErrors();
    }
}

