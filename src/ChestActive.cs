/*
 * A chest pickup: when an enemy-tagged or player-tagged collider enters its trigger, it opens
 * through FCMain and adds one life to that kart's health component. It then disables its sphere
 * collider so it fires only once. One second later it starts sinking, and it is destroyed two
 * seconds after that.
 */
using UnityEngine;

public class ChestActive : MonoBehaviour {

	private FCMain fcMain;

	private bool isSinking;
	public GameObject[] players;
	public GameObject[] enemies;
	private EnemyHealth enemyHealth;
	private PlayerHealth playerHealth;


	public float sinkSpeed = 2.5f;             // How fast the chest sinks.

	void Awake()
	{
		fcMain = GetComponent<FCMain> ();

		for (int p = 0; p < players.Length; p++) {
			playerHealth = players [p].GetComponent<PlayerHealth> ();
		}
		for (int e = 0; e < enemies.Length; e++) {
			enemyHealth = enemies [e].GetComponent<EnemyHealth> ();
		}
	}

	void Start () 
	{		
	}
	

	void Update () 
	{
	    if (isSinking)
	    {
	        // ... move the chest down by the sinkSpeed per second.
			transform.Translate (-Vector3.up * sinkSpeed * Time.deltaTime);
	    }
	}



	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "EnemyBlue" || other.tag ==  "EnemyGreen") {
			fcMain.Open ();
			enemyHealth = other.GetComponentInParent<EnemyHealth> ();
			enemyHealth.AddLives (1);
			// Turning the collider off stops a second kart from claiming the same chest during the
			// one-second delay.
			gameObject.GetComponent<SphereCollider> ().enabled = false;
			// Invoke finds the method by its name string, so renaming DessapearAndDestroy breaks
			// this without any compile error.
			Invoke ("DessapearAndDestroy", 1);
		}

		if (other.tag == "Player") {
			fcMain.Open ();
			playerHealth = other.GetComponentInParent<PlayerHealth> ();
			playerHealth.AddLives (1);
			gameObject.GetComponent<SphereCollider> ().enabled = false;
			Invoke ("DessapearAndDestroy", 1);
		}
	}

	void DessapearAndDestroy()
	{
		// Sink the chest into the ground.
		isSinking = true;

		// After 2 seconds destroy the chest.
		Destroy (gameObject, 2f);
	}
}
