/*
 * Tracks an AI kart's hit count and, once it drops to zero or below, plays a death effect,
 * restores the starting count and moves the kart to a fixed respawn point. RestLives schedules
 * Explosion only once, using the explosion flag as a guard, and Explosion hands off to
 * GoToSpawnPoint. That method resets the AI's waypoint index and uses delayed invokes to show and
 * then hide a message. Because initialHealth is read from health in Start, any edit to health
 * before then becomes the value restored on respawn.
 */
using UnityEngine;
using System.Collections;
using Kart;

public class EnemyHealth : MonoBehaviour {

    public int health = 3;
    private int initialHealth;
    [Space(10)]
    public GameObject deathFX;
    public AudioClip deathAudioClip;
    public Transform afterDeathSpawnPoint;
    public GameObject spawnFX;
    public GameObject looseLapText;
    public bool explosion;

    private AIKartController aiKartController;


	// Use this for initialization
	void Awake () {
        aiKartController = GetComponent<AIKartController>();
    }
	
	void  Start () {


        // Explosion writes this value back on every respawn.
        initialHealth = health;
        looseLapText.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void  AddLives(int amount)
    {
        health += amount;
    }

    /// <summary>
    /// Respawn is scheduled once when health reaches zero or below. Explosion is invoked by name
    /// 0.2 s later, so renaming that method breaks the call without a compile error.
    /// </summary>
    public void  RestLives(int amount)
    {
        health -= amount;
        if (health <= 0 && !explosion){

            explosion = true;
            Invoke("Explosion", 0.2f);
        }
    }

    public void  Explosion()
    {
        // If Explosion is called directly while the flag is clear, no death effect spawns, but the
        // reset and respawn still happen.
        if (explosion)
        {
            
            
            GameObject cloneDeathFX = Instantiate(deathFX, transform.position, Quaternion.identity);
            Destroy(cloneDeathFX, 1.5f);

        }

        health = initialHealth;
        explosion = false;
        GoToSpawnPoint();

    }

    public void  GoToSpawnPoint()
    {
        GameObject cloneSpawnFX = Instantiate(spawnFX, afterDeathSpawnPoint.transform.position, afterDeathSpawnPoint.transform.rotation);
        gameObject.transform.position = afterDeathSpawnPoint.transform.position;
        // The waypoint index is set together with the teleport, so the AI's next target starts
        // from index 2 instead of the index it had when it died.
        aiKartController.currentWaypoint = 2;

        // The text shows from 0.5 s to 2 s after respawn. Both methods are invoked by name, so
        // renaming them breaks the calls without a compile error.
        Invoke("ActivateLooseLapText", 0.5f);
        Invoke("DeactivateLooseLapText", 2f);
        Destroy(cloneSpawnFX, 2);
    }

    void  ActivateLooseLapText()
    {
        looseLapText.SetActive(true);
    }

    void DeactivateLooseLapText()
    {
        looseLapText.SetActive(false);
    }

    public IEnumerator  DeathAndSpawnPosition()
    {
        yield return new WaitForSeconds(1);
        {
            Instantiate(deathFX, transform.position, Quaternion.identity);


        }
    }
    
}
