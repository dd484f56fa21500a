/*
 * Checks every frame whether the players or the blue and green enemies have their explosion flag
 * set, shows the matching lose-lap text and uses Invoke to hide it two seconds later.
 */
using UnityEngine;

public class LoseLapScript : MonoBehaviour {

	public GameObject[] players;
	public GameObject enemyBlue;
	public GameObject enemyGreen;
	public GameObject powerUpInRacePanel;

	public GameObject playerLooseText;
	public GameObject enemyBlueLooseText;
	public GameObject enemyGreenLooseText;

	void Awake () 
	{
	}

	void Start ()
	{
		// The panel and all three texts start hidden, whatever state they have in the scene.
		powerUpInRacePanel.SetActive (false);

		playerLooseText.SetActive (false);
		enemyBlueLooseText.SetActive (false);
		enemyGreenLooseText.SetActive (false);
	}
	
	void Update ()
	{
		PlayerLooseALap ();
		EnemyBlueLooseALap ();
		EnemyGreenLooseALap ();
	}

	public void PlayerLooseALap()
	{

		for (int i = 0; i < players.Length; i++)
		{
			// Any one player exploding shows the single shared player text.
			if (players [i].GetComponent<PlayerHealth> ().explosion)
			{
				playerLooseText.SetActive (true);

				// Invoke finds the method by its name, so renaming ClosePlayerText means changing
				// this string too.
				Invoke ("ClosePlayerText", 2.0f);
			}	
		}

	}

	public void EnemyBlueLooseALap()
	{

		if (enemyBlue.GetComponent<EnemyHealth> ().explosion) 
		{
			enemyBlueLooseText.SetActive (true);

			Invoke ("CloseEnemyBlueText", 2.0f);
		}

	}

	public void EnemyGreenLooseALap()
	{

		if (enemyGreen.GetComponent<EnemyHealth> ().explosion)
		{
			enemyGreenLooseText.SetActive (true);

			Invoke ("CloseEnemyGreenText", 2.0f);
		}
	}

	void ClosePlayerText()
	{
		playerLooseText.SetActive (false);
	}

	void CloseEnemyBlueText()
	{
		enemyBlueLooseText.SetActive (false);
	}

	void CloseEnemyGreenText()
	{
		enemyGreenLooseText.SetActive (false);
	}


}
