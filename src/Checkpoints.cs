using UnityEngine;


/// <summary>
/// Counts laps through the static index and lap counter on CheckpointController, so every
/// checkpoint in the scene shares one progress state.
/// </summary>
public class Checkpoints : MonoBehaviour
{
    public Transform playerTransform;

    // Start is called before the first frame update
    void Start()
    {
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Only the checkpoint the player is expected at next counts; hitting any other one, or
            // the same one again, leaves the counters unchanged.
            if (transform == playerTransform.GetComponent<CheckpointController>().checkPointArray[CheckpointController.currentCheckPoint].transform)
            {
                Debug.Log("We are at check point: " + CheckpointController.currentCheckPoint);
                //Check if next point to look out for it not over array length
                if (CheckpointController.currentCheckPoint + 1 < playerTransform.GetComponent<CheckpointController>().checkPointArray.Length)
                {
                    // A lap is counted when leaving checkpoint 0, so the first pass of the start
                    // line makes lap 1.
                    if (CheckpointController.currentCheckPoint == 0)
                    {
                        CheckpointController.currentLap++;
                        Debug.Log("We are on Lap: " + CheckpointController.currentLap);
                    }
                    CheckpointController.currentCheckPoint++;
                }
                else
                {
                    // After the last checkpoint the expected index wraps back to 0.
                    CheckpointController.currentCheckPoint = 0;
                }
            }
        }
    }
}
