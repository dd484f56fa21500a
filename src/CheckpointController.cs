using UnityEngine;

/// <summary>
/// Lap and checkpoint state is static, so every instance shares it and the last Start to run sets
/// startPosition.
/// </summary>
public class CheckpointController : MonoBehaviour
{
    public Transform[] checkPointArray;
    public static int currentCheckPoint = 0;
    public static int currentLap;
    public static Vector3 startPosition;

    /// <summary>
    /// Instance copies of the static values, refreshed every frame so they can be seen in the
    /// inspector.
    /// </summary>
    public int currentCheckPointCheck;
    public int currentLapCheck;

    // Start is called before the first frame update
    void Start()
    {
        startPosition = transform.position;
        // Reset in Start because statics keep their values across scene loads.
        currentCheckPoint = 0;
        currentLap = 0;

    }

    // Update is called once per frame
    void Update()
    {
        currentCheckPointCheck = currentCheckPoint;
        currentLapCheck = currentLap;
    }
}
