/*
 * Switches the scene from the initial panel to the race: GoToRace shows the objects hidden at
 * Start, deactivates others and destroys the safety car three seconds later.
 */
using UnityEngine;

public class InitialPanelEvents : MonoBehaviour {

	public GameObject safetyCar;
	public Camera mainCamera;
	public GameObject[] objectsToHide;
	public GameObject[] objectsToDeactivate;

	void Awake ()
	{
		// Replaces any camera assigned in the inspector with Camera.main.
		mainCamera = Camera.main;
	}

	void Start ()
	{
		for (int i = 0; i < objectsToHide.Length; i++)
		{
			objectsToHide [i].SetActive (false);
		}
	}
	
	void Update ()
	{
	}

	public void GoToRace()
	{
		for (int i = 0; i < objectsToHide.Length; i++)
		{
			objectsToHide [i].SetActive (true);
		}

		for (int i = 0; i < objectsToDeactivate.Length; i++)
		{
			objectsToDeactivate [i].SetActive (false);
		}

		DestroyInitialSafetyCar ();
	
	}

	void DestroyInitialSafetyCar()
	{
		Destroy (safetyCar, 3.0f);
	}

}
