/*
 * Drives karts through checkpoint and goal boxes by moving them one frame at a time, then checks
 * lap counting, the race end, the star rating, the lose panel, the countdown and the in-race
 * clock. TwoLaps builds a two-lap GameState with a stopwatch and hidden panels. Race adds star
 * images and time thresholds, lets the clock run for a given wait and then sweeps the kart through
 * the checkpoints, so the finish time is set by that wait. CheckpointController keeps its lap and
 * checkpoint in static fields, read straight off the type.
 */
using Kart;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    [Fact]
    public void CheckpointsCountLapsInOrder()
    {
        Engine.Reset();
        var points = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            points[i] = Scene.Box("Checkpoint " + i, new Vector3(i * 10, 0, 0), Vector3.one, true).transform;
            points[i].gameObject.AddComponent<Checkpoints>();
        }
        var kart = new GameObject("Kart") { tag = "Player" };
        kart.transform.position = new Vector3(5, 0, 0);
        kart.AddComponent<Rigidbody>();
        kart.AddComponent<CheckpointController>().checkPointArray = points;
        Scene.Box("Body", new Vector3(5, 0, 0), Vector3.one, false, "Player").transform.parent = kart.transform;
        // Each move is a jump plus one frame, so entering a box is one touch.
        System.Action<float> moveTo = x => { kart.transform.position = new Vector3(x, 0, 0); Engine.Frame(); };

        Engine.Frame();
        // Checkpoints sit at x 0, 10 and 20, and the kart starts at 5. Reaching 20 gives no lap,
        // then 0 gives lap 1. Going 5 to 20 skips 10, so no lap is added. The run 10, 15, 20 wraps
        // currentCheckPoint to 0, and the next 0 makes lap 2 and points at checkpoint 1.
        moveTo(20);
        Assert.Equal(0, CheckpointController.currentLap);
        moveTo(0);
        Assert.Equal(1, CheckpointController.currentLap);
        moveTo(5);
        moveTo(20);
        Assert.Equal(1, CheckpointController.currentLap);
        moveTo(5);
        moveTo(10);
        moveTo(15);
        moveTo(20);
        Assert.Equal(0, CheckpointController.currentCheckPoint);
        moveTo(5);
        moveTo(0);
        Assert.Equal(2, CheckpointController.currentLap);
        Assert.Equal(1, CheckpointController.currentCheckPoint);
    }

    [Fact]
    public void GoalCountsEachCrossing()
    {
        Engine.Reset();
        var goal = Scene.Box("Goal", Vector3.zero, Vector3.one, true).AddComponent<GoalController>();
        GameObject player = Scene.Kart("Player", "Player", new Vector3(0, 0, -3));
        GameObject enemy = Scene.Kart("Enemy", "EnemyBlue", new Vector3(3, 0, 0));
        // The player enters the goal at z 0, leaves at 3 (the box ends at 0.5) and enters again,
        // counted 2; the enemy enters once.
        foreach (float z in new[] { 0f, 3f, 0f }) { player.transform.position = new Vector3(0, 0, z); Engine.Frame(); }
        enemy.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.Equal(2, goal.playerAtLap);
        Assert.Equal(1, goal.enemyBlueAtLap);
    }

    static readonly Color gold = new Color(1, 1, 0), grey = new Color(0.5f, 0.5f, 0.5f);

    /// <summary>A GameState of two laps with its stopwatch and hidden panels.</summary>
    static GameState TwoLaps()
    {
        GameState state = Scene.State();
        state.stopWatch = state.gameObject.AddComponent<StopWatch>();
        state.victoryPanel = new GameObject("Victory");
        state.loosePanel = new GameObject("Lose");
        // Both panels start hidden so the tests can tell which one the race end shows.
        state.victoryPanel.SetActive(false);
        state.loosePanel.SetActive(false);
        state.totalLaps = 2;
        return state;
    }

    /// <summary>A race of two laps over three checkpoints, the player finishing after the given seconds.</summary>
    static GameState Race(float seconds)
    {
        Engine.Reset();
        GameState state = TwoLaps();
        state.victoryPanelTimeText = Scene.Add<Text>("Time");
        state.startLeft = Scene.Add<Image>("Star 1");
        state.startCenter = Scene.Add<Image>("Star 2");
        state.startRight = Scene.Add<Image>("Star 3");
        state.StarColor = gold;
        state.noStarColor = grey;
        // Finishing within 10 s gives three stars, within 20 two, within 30 one, slower none; a 15
        // s finish gets two.
        state.oneStarTime = 30;
        state.twoStarsTime = 20;
        state.threeStarsTime = 10;
        state.raceStarted = true;
        var points = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            points[i] = Scene.Box("Checkpoint " + i, new Vector3(i * 10, 0, 0), Vector3.one, true).transform;
            points[i].gameObject.AddComponent<Checkpoints>();
        }
        GameObject kart = Scene.Kart("Kart", "Player", new Vector3(5, 0, 0));
        kart.AddComponent<CheckpointController>().checkPointArray = points;
        // The clock runs for the given wait before the kart moves; x 0, 10, 20, 0 then finishes
        // the race within four frames.
        Engine.Run(seconds);
        foreach (float x in new[] { 0f, 10f, 20f, 0f }) { kart.transform.position = new Vector3(x, 0, 0); Engine.Frame(); }
        return state;
    }

    [Fact]
    public void FinishingTheLastLapShowsTheVictoryPanel()
    {
        GameState state = Race(15);
        Assert.True(state.victoryPanel.activeSelf);
        Assert.False(state.loosePanel.activeSelf);
        // Finishing sets timeScale to 0 and pauses the stopwatch; the shown time is the stopwatch
        // string, "00:15:" plus two digits after a 15 s wait, and it is unchanged a second later.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(state.stopWatch.m_Timer.Paused);
        Assert.StartsWith("00:15:", state.victoryPanelTimeText.text);
        Assert.Equal(state.stopWatch.digitalDisplayTimeString, state.victoryPanelTimeText.text);
        Assert.Matches(@"^00:15:\d\d$", state.racingTime);
        Engine.Run(1);
        Assert.StartsWith("00:15:", state.stopWatch.digitalDisplayTimeString);
    }

    [Fact]
    public void StarsFollowTheFinishTime()
    {
        float[] times = { 5, 15, 25, 35 };
        int[] stars = { 3, 2, 1, 0 };
        // Each time rebuilds the whole scene through Race; stars light left to right.
        for (int i = 0; i < 4; i++)
        {
            GameState state = Race(times[i]);
            Assert.Equal(stars[i], state.totalStars);
            Assert.Equal(stars[i] >= 1 ? gold : grey, state.startLeft.color);
            Assert.Equal(stars[i] >= 2 ? gold : grey, state.startCenter.color);
            Assert.Equal(stars[i] >= 3 ? gold : grey, state.startRight.color);
        }
    }

    [Fact]
    public void AnAIKartFinishingFirstShowsTheLosePanel()
    {
        Engine.Reset();
        var ai = Scene.Add<AIKartController>("AI");
        // The AI kart is disabled so it never drives; setting its currentLap to totalLaps by hand
        // is the finish the state must notice on the next frame.
        ai.enabled = false;
        GameState state = TwoLaps();
        Engine.Run(1);
        Assert.False(state.loosePanel.activeSelf);
        ai.currentLap = 2;
        Engine.Frame();
        Assert.True(state.loosePanel.activeSelf);
        Assert.False(state.victoryPanel.activeSelf);
        Assert.True(state.stopWatch.m_Timer.Paused);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void CountdownShowsANumberASecondAndTimerShowsTheStopwatch()
    {
        Engine.Reset();
        var counter = Scene.Add<CounterTimerV2>("Counter");
        counter.time = 3;
        counter.timer = counter.gameObject.AddComponent<Text>();
        var watch = Scene.Add<StopWatch>("Watch");
        var label = Scene.Add<Text>("Clock");
        label.gameObject.AddComponent<InRaceTimerUI>();
        var shown = new System.Collections.Generic.List<string>();
        // The countdown shows each number for 50 frames: frame 49 still shows "3" and frame 50
        // "2", then "1" and "Blast Off!" within 200 frames; shown keeps each distinct text once.
        for (int frame = 0; frame < 200; frame++)
        {
            Engine.Frame();
            if (shown.Count == 0 || shown[shown.Count - 1] != counter.timer.text) shown.Add(counter.timer.text);
            if (frame == 49 || frame == 50) Assert.Equal(frame == 49 ? "3" : "2", counter.timer.text);
        }
        Assert.Equal(new[] { "3", "2", "1", "Blast Off!" }, shown);
        // The label copies the stopwatch string, which has moved past zero but is still under ten
        // seconds.
        Assert.StartsWith("00:0", label.text);
        Assert.NotEqual("00:00:00", label.text);
        Assert.Equal(watch.digitalDisplayTimeString, label.text);
    }
}
