/*
 * Covers the traffic and pedestrian triggers. The player entering tagged trigger boxes switches
 * car groups and spawns pedestrians along a path, and blockers pause a traffic car. Tests advance
 * time with Run between triggers, because spawning, re-enabling and resuming happen over later
 * frames.
 */
using System.Linq;
using Invector.vCharacterController.AI;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class TrafficTests : GameTest
{
    [Fact]
    public void PlayerSwitchesCarGroupsAndSpawnsPedsOnTheirPath()
    {
        GameObject player = null, mc1 = null, mc2 = null, cars1 = null, cars2 = null, zone = null;
        EnemyPositionHandler peds = null;
        CreateAI traffic = null;
        Play(() =>
        {
            player = Box("player", "Player", typeof(PlayerHumanScript));
            Transform root = Go("traffic", null, typeof(MovingCars), typeof(EnableTraffic)).transform;
            (traffic = root.gameObject.AddComponent<CreateAI>()).enabled = false;
            (mc1 = Box("mc1", "MCars", typeof(MovingCarMesSend))).transform.SetParent(Go("street", root).transform);
            (mc2 = Box("mc2", "MCars", typeof(MovingCarMesSend))).transform.SetParent(root);
            // Each MCars box owns one car group, and each group starts inactive.
            mc1.GetComponent<MovingCarMesSend>().CarsToEnable = cars1 = Off("cars1", root);
            mc2.GetComponent<MovingCarMesSend>().CarsToEnable = cars2 = Off("cars2", root);

            peds = Add<EnemyPositionHandler>("peds");
            peds.Peds = new[] { 0, 1 }.Select(i => MakePrefab(Go("ped", null, typeof(v_AIController)))).ToArray();
            peds.wayPoints = new[] { Go("path0"), Go("path1", null, typeof(vWaypointArea)) };
            // CurrentPath 1 selects path1, the waypoint area the spawned peds must use.
            EnemyPositionMSend send = (zone = Box("zone", "Peds", typeof(EnemyPositionMSend))).GetComponent<EnemyPositionMSend>();
            send.Parent = peds.gameObject;
            send.CurrentPath = 1;
            send.Child = Go("spots", zone.transform, typeof(EnemyPositions));
            send.Child.GetComponent<EnemyPositions>().EnemyPositionsT = new[] { 5, 6 }
                .Select(x => { Transform t = Go("spot").transform; t.position = new Vector3(x, 0, 0); return t; }).ToArray();
        });
        Step();
        EnterTrigger(player, mc1);
        Assert.True(cars1.activeSelf);
        EnterTrigger(player, mc2);
        // Entering the second box shows that only one group is on at a time.
        Assert.True(!cars1.activeSelf && cars2.activeSelf);

        EnterTrigger(player, zone);
        // The zone turns itself off on entry, so it fires once until it is reactivated.
        Assert.False(zone.activeSelf);
        Run(0.5f);
        // Peds arrive one at a time: one after 0.5 s, and both after 1 s at the spots at x 5 and
        // 6.
        Assert.Single(peds.LastPeds);
        Run(0.5f);
        Assert.Equal(new[] { 5f, 6f }, peds.LastPeds.Select(p => p.transform.position.x));
        Assert.All(peds.LastPeds, p => Assert.Equal(peds.wayPoints[1], p.GetComponent<v_AIController>().pathArea.gameObject));
        // Reactivating and re-entering the zone spawns a fresh batch.
        zone.SetActive(true);
        EnterTrigger(player, zone);
        Run(1f);
        // The first batch is gone and a new one stands in its place.
        Assert.Equal(2, Objects().Count(g => g.GetComponent<v_AIController>() != null));

        // CreateAI starts disabled and is switched on within the next 2.1 s.
        Assert.False(traffic.enabled);
        Run(2.1f);
        Assert.True(traffic.enabled);
        NoErrors();
    }

    [Fact]
    public void TrafficCarWaitsWhileAnyBlockerIsInItsWay()
    {
        SWS.splineMove car = null;
        rotatingScript tyre = null;
        Play(() =>
        {
            car = Box("car", "Vehicle", typeof(CarColliding)).AddComponent<SWS.splineMove>();
            car.waypoints = new[] { Vector3.zero, new Vector3(100, 0, 0) };
            car.onStart = true;
            car.GetComponent<CarColliding>().tyres = new[] { (tyre = Add<rotatingScript>("tyre")).gameObject };
        });
        Step();
        float x = 0;
        // Runs half a second, reports whether the car moved forward since the last call, and
        // remembers the new x.
        System.Func<bool> moved = () =>
        {
            Run(0.5f);
            bool m = car.transform.position.x > x;
            x = car.transform.position.x;
            return m;
        };
        GameObject player = Box("player", "Player"), van = Box("van", "Vehicle");
        // An Untagged object does not stop the car.
        EnterTrigger(Box("tree", "Untagged"), car.gameObject);
        Assert.True(moved());
        EnterTrigger(player, car.gameObject);
        // The player blocks the car, and the tyre spinner stops with it.
        Assert.False(moved() || tyre.enabled);
        EnterTrigger(van, car.gameObject);
        ExitTrigger(player, car.gameObject);
        // With the van still inside after the player leaves, the car keeps waiting. Only when both
        // are gone does it move and the tyre turn again.
        Assert.False(moved());
        ExitTrigger(van, car.gameObject);
        Assert.True(moved() && tyre.enabled);
        NoErrors();
    }
}
