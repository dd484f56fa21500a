// The host example: plays the engine's part. It builds a race scene in code from the game's classes,
// runs its frames on the engine stand-in, drives the player's kart and prints what happens.
using System;
using Kart;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets up a race of two laps from plain objects and runs it frame by frame. Box and Kart build
/// collider objects and karts. Main places four trigger checkpoints and matching waypoints on a
/// square and adds a player kart, an AI kart, the game state and a race clock. It then steers the
/// player toward its current checkpoint before each Engine.Frame, prints lap changes as they
/// happen, and stops when a panel opens or the frame cap runs out.
/// </summary>
static class Program
{
    static GameObject Box(string name, Vector3 position, Vector3 size, string tag, bool trigger)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return go;
    }

    /// <summary>
    /// The body collider sits on a child while the Rigidbody is on the root. Contacts resolve a
    /// collider to its body through GetComponentInParent, so the child's hits count for this kart
    /// and its own parts are never tested against each other.
    /// </summary>
    static GameObject Kart(string name, string tag, Vector3 position)
    {
        var kart = new GameObject(name) { tag = tag };
        kart.transform.position = position;
        kart.AddComponent<Rigidbody>().drag = 1f;
        kart.AddComponent<KartController>();
        // Setting parent keeps the world position, so the box stays centred on the kart and then
        // moves with it.
        Box(name + " body", position, Vector3.one, tag, false).transform.parent = kart.transform;
        new GameObject(name + " model").AddComponent<Animator>().transform.parent = kart.transform;
        return kart;
    }

    static void Main()
    {
        // A square loop; its corners are the checkpoints and the AI kart's waypoints.
        Vector3[] corners = { new Vector3(0, 0, 40), new Vector3(40, 0, 40), new Vector3(40, 0, 0), new Vector3(0, 0, 0) };
        var checkpoints = new Transform[corners.Length];
        var waypoints = new GameObject("Waypoints");
        for (int i = 0; i < corners.Length; i++)
        {
            checkpoints[i] = Box("Checkpoint " + i, corners[i], new Vector3(6, 2, 6), "Untagged", true).transform;
            checkpoints[i].gameObject.AddComponent<Checkpoints>();
            var waypoint = new GameObject("Waypoint " + i);
            waypoint.transform.position = corners[i];
            waypoint.transform.parent = waypoints.transform;
        }

        // Starting at z 6 with identity rotation, the player faces +z toward checkpoint 0 at (0,
        // 0, 40), so the first steering value is 0.
        GameObject player = Kart("Player", "Player", new Vector3(0, 0, 6));
        var controls = player.AddComponent<PlayerKartContoller>();
        controls.raceStarted = true;
        player.AddComponent<PlayerProperties>().playerLapsTextUI = new GameObject("Lap text").AddComponent<Text>();
        player.AddComponent<CheckpointController>().checkPointArray = checkpoints;

        GameObject enemy = Kart("AI kart", "EnemyBlue", new Vector3(-3, 0, 6));
        var ai = enemy.AddComponent<AIKartController>();
        ai.waypointController = waypoints;

        var state = new GameObject("GameState").AddComponent<GameState>();
        state.raceStarted = true;
        state.totalLaps = 2;
        state.stopWatch = state.gameObject.AddComponent<StopWatch>();
        state.victoryPanel = new GameObject("Victory panel");
        state.loosePanel = new GameObject("Lose panel");
        // New objects start active, so both panels are switched off first. Otherwise the loop
        // condition would end the race before a single frame runs.
        state.victoryPanel.SetActive(false);
        state.loosePanel.SetActive(false);
        state.victoryPanelTimeText = new GameObject("Victory time").AddComponent<Text>();
        state.startLeft = new GameObject("Star 1").AddComponent<Image>();
        state.startCenter = new GameObject("Star 2").AddComponent<Image>();
        state.startRight = new GameObject("Star 3").AddComponent<Image>();
        state.StarColor = new Color(1, 0.8f, 0);
        state.noStarColor = new Color(0.3f, 0.3f, 0.3f);
        state.oneStarTime = 60;
        state.twoStarsTime = 45;
        state.threeStarsTime = 30;
        var clock = new GameObject("Race clock").AddComponent<Text>();
        clock.gameObject.AddComponent<InRaceTimerUI>();

        // The driver holds the throttle and steers toward the next checkpoint.
        Input.SetAxis("Vertical", 1);
        int playerLap = 0, aiLap = 0;
        // Each frame adds 0.02 s of game time at time scale 1, so 6000 frames cap the race at 120
        // game seconds.
        for (int frame = 0; frame < 6000 && !state.victoryPanel.activeSelf && !state.loosePanel.activeSelf; frame++)
        {
            Vector3 toTarget = checkpoints[CheckpointController.currentCheckPoint].position - player.transform.position;
            // Vector3.Angle gives 0 to 180, and the sign comes from the y of forward × toTarget.
            // It is positive when the target lies toward +x of a kart facing +z: forward (0,0,1)
            // and target (1,0,0) give y = 1. Sign gives +1 for 0, so a target straight behind
            // reads +180.
            float angle = Vector3.Angle(player.transform.forward, toTarget) * Mathf.Sign(Vector3.Cross(player.transform.forward, toTarget).y);
            // Steering reaches full lock from 20 degrees: 10 degrees gives 0.5, 35 gives 1 and −35
            // gives −1.
            Input.SetAxis("Horizontal", Mathf.Clamp(angle / 20f, -1f, 1f));
            // Axes persist between frames, so the throttle set before the loop stays held on every
            // frame.
            Engine.Frame();
            if (CheckpointController.currentLap != playerLap)
            {
                playerLap = CheckpointController.currentLap;
                Console.WriteLine("Player lap " + playerLap + " at " + clock.text);
            }
            if (ai.currentLap != aiLap)
            {
                aiLap = ai.currentLap;
                Console.WriteLine("AI kart lap " + aiLap + " at " + clock.text);
            }
        }
        Console.WriteLine(state.victoryPanel.activeSelf ? "Victory panel opened" : state.loosePanel.activeSelf ? "Lose panel opened" : "No panel opened");
        Console.WriteLine("Time " + state.victoryPanelTimeText.text + ", stars " + state.totalStars);
    }
}
