using UnityEngine;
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
        System.Action<float> moveTo = x => { kart.transform.position = new Vector3(x, 0, 0); Engine.Frame(); };

        Engine.Frame();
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
}
