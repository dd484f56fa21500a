/*
 * Runs AI karts and the start menu through simulated frames and checks their public state
 * afterwards. AIKart builds a kart with an AIKartController and a child Animator, plus a waypoint
 * container whose children are the given points in order. Each test calls Engine.Reset first,
 * builds its objects, and then steps Engine.Frame or Engine.Run before reading fields such as
 * currentWaypoint, currentLap and the animator floats.
 */
using System.Collections.Generic;
using Kart;
using UnityEngine;
using Xunit;

public class AITests
{
    internal static AIKartController AIKart(string name, Vector3 position, params Vector3[] waypoints)
    {
        GameObject kart = Scene.Kart(name, "EnemyBlue", position);
        var ai = kart.AddComponent<AIKartController>();
        // Each point becomes a child of this object in the order given, so waypoint index 0 is the
        // first point in the params array.
        ai.waypointController = new GameObject(name + " waypoints");
        foreach (Vector3 point in waypoints)
        {
            var waypoint = new GameObject("Waypoint");
            waypoint.transform.position = point;
            waypoint.transform.parent = ai.waypointController.transform;
        }
        Scene.Add<Animator>(name + " model").transform.parent = kart.transform;
        kart.AddComponent<EnemyAnimSetup>();
        kart.AddComponent<EnemyProperties>();
        return ai;
    }

    [Fact]
    public void AIKartFollowsWaypointsAndCountsLaps()
    {
        Engine.Reset();
        AIKartController ai = AIKart("AI", Vector3.zero,
            new Vector3(10, 0, 20), new Vector3(30, 0, 30), new Vector3(30, 0, 0), new Vector3(10, 0, -10));
        // The only waypoint of this kart lies to its left-front (dx −10, dz +10 from its start),
        // so steering left should give a negative Direction, mirroring the first kart's right
        // turn.
        AIKartController left = AIKart("Left", new Vector3(-100, 0, 0), new Vector3(-110, 0, 10));
        Engine.Frame();
        Assert.True(ai.GetComponentInChildren<Animator>().GetFloat("Direction") > 0.2f);
        Assert.True(left.GetComponentInChildren<Animator>().GetFloat("Direction") < -0.2f);

        var reached = new List<int>();
        var laps = new List<int>();
        // Records every waypoint change until nine are seen, with 3000 frames as a ceiling. The
        // expected lap list 1,1,1,1,2,… shows the lap count is expected to rise on the change from
        // waypoint 0 to 1, which is the fifth entry, and not on the wrap from 3 to 0.
        for (int frame = 0; frame < 3000 && reached.Count < 9; frame++)
        {
            int before = ai.currentWaypoint;
            Engine.Frame();
            if (ai.currentWaypoint == before) continue;
            reached.Add(ai.currentWaypoint);
            laps.Add(ai.currentLap);
        }
        Assert.Equal(new[] { 1, 2, 3, 0, 1, 2, 3, 0, 1 }, reached);
        Assert.Equal(new[] { 1, 1, 1, 1, 2, 2, 2, 2, 3 }, laps);
        Assert.True(ai.currentSpeed > 2);
        Assert.Equal(ai.currentSpeed, ai.GetComponentInChildren<Animator>().GetFloat("Speed"));
        Assert.Equal(ai.GetComponent<KartController>().currentMPH, ai.GetComponent<EnemyProperties>().mph, 3);
    }

    [Fact]
    public void StartButtonShowsTheRaceAndRemovesTheSafetyCarLater()
    {
        Engine.Reset();
        var panel = Scene.Add<InitialPanelEvents>("Panel");
        var hud = new GameObject("Hud");
        var menu = new GameObject("Menu");
        panel.safetyCar = new GameObject("Safety car");
        panel.objectsToHide = new[] { hud };
        panel.objectsToDeactivate = new[] { menu };
        Engine.Frame();
        Assert.False(hud.activeSelf);
        panel.GoToRace();
        Assert.True(hud.activeSelf);
        Assert.False(menu.activeSelf);
        // Together with the 0.2 s run below, this brackets the moment the safety car should be
        // destroyed: after 2.9 s it is still there, and after 3.1 s it is gone. The bool test
        // relies on a destroyed object comparing as false.
        Engine.Run(2.9f);
        Assert.True(panel.safetyCar);
        Engine.Run(0.2f);
        Assert.False(panel.safetyCar);
    }
}
