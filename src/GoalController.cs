/*
 * Counts finish-line crossings by tag: each trigger entry by a "Player" collider increments
 * playerAtLap, and each entry by an "EnemyBlue" collider increments enemyBlueAtLap.
 */
using UnityEngine;

public class GoalController : MonoBehaviour {

    public int playerAtLap;

    [Space(10)]
    public int enemyBlueAtLap;
    
	// Use this for initialization
	void Start () {
	
	}

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
            playerAtLap++;
        }

        if (other.tag == "EnemyBlue")
        {
            enemyBlueAtLap++;
        }
    }
}
