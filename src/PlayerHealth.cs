/*
 * Tracks a player's health and, once it falls to zero or below, starts a damage-controller
 * coroutine, then 0.2 seconds later shows a death effect, restores the starting health and moves
 * the player to a respawn point, where a lap-loss message appears from 0.5 to 2 seconds.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
	[Space(10)]
	public GameObject deathFX;

	public AudioClip deathAudioClip;

	public Transform afterDeathSpawnPoint;

	public GameObject spawnFX;

	public int health = 3;

	public bool playerDied;

	public bool explosion;

	public GameObject looseLapText;

	private int initialHealth;

	private PlayerDamageController playerDamageController;

	private void Awake()
	{
		playerDamageController = GetComponent<PlayerDamageController>();
	}

	private void Start()
	{
		// Kept so Explosion can restore the health set in the Inspector.
		initialHealth = health;
		looseLapText.SetActive(false);
	}

	private void Update()
	{
	}

	public void AddLives(int amount)
	{
		health += amount;
	}

	public void RestLives(int amount)
	{
		health -= amount;
		// The explosion flag stops further hits during the 0.2-second delay from triggering again,
		// e.g. health 1 minus 2 gives -1 and triggers once.
		if (health <= 0 && !explosion)
		{
			explosion = true;
			StartCoroutine(playerDamageController.Explosion());
			Invoke("Explosion", 0.2f);
		}
	}

	public void Explosion()
	{
		if (explosion)
		{
			GameObject cloneDeathFX = Instantiate(deathFX, transform.position, Quaternion.identity);
			Destroy(cloneDeathFX, 1.5f);
		}
		health = initialHealth;
		explosion = false;
		GoToSpawnPoint();
	}

	public void GoToSpawnPoint()
	{
		GameObject cloneSpawnFX = Instantiate(spawnFX, afterDeathSpawnPoint.transform.position, afterDeathSpawnPoint.transform.rotation);
		gameObject.transform.position = afterDeathSpawnPoint.transform.position;
		gameObject.transform.rotation = afterDeathSpawnPoint.transform.rotation;
		Invoke("ActivateLooseLapText", 0.5f);
		Invoke("DeactivateLooseLapText", 2f);
		Destroy(cloneSpawnFX, 2f);
	}

	private void ActivateLooseLapText()
	{
		looseLapText.SetActive(true);
	}

	private void DeactivateLooseLapText()
	{
		looseLapText.SetActive(false);
	}
}
