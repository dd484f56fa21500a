/*
 * Switches the race view between two camera objects and keeps each pickup item's camera reference
 * on whichever one is showing. ChangeCamerasAction flips a toggle and sets the mode only once the
 * race has started. Update applies the mode every frame, and before the race starts it forces
 * main-camera mode.
 */
using UnityEngine;

public class ChangeCameras : MonoBehaviour {

	public enum CameraActive{MainCamera,AirCamera};
	public CameraActive cameraActive;
	public GameObject mainCamera;
	public GameObject airCamera;
	GameState gameState;
	public bool airCameraActive;
	public bool pickUpItemInScene;
	public PickupItemBase[] pickUpItemBaseArray;

	void Awake()
	{
		gameState = FindObjectOfType<GameState> ();
	}
	void Start()
	{
		pickUpItemBaseArray = FindObjectsOfType<PickupItemBase> ();
	}
	
	void Update()
	{
		if(gameState.raceStarted){
			switch(cameraActive)
			{
			case CameraActive.MainCamera:
				mainCamera.SetActive (true);
				airCamera.SetActive (false);
				if (pickUpItemInScene) 
				{
					for (int i = 0; i < pickUpItemBaseArray.Length; i++) 
					{
						// This is reassigned every frame, so the items found in Start follow the
						// active camera straight after a switch.
						pickUpItemBaseArray [i].cam = mainCamera.GetComponent<Camera> ();
					}
				}
				break;
			case CameraActive.AirCamera:
				mainCamera.SetActive (false);
				airCamera.SetActive (true);
				if (pickUpItemInScene) 
				{
					for (int i = 0; i < pickUpItemBaseArray.Length; i++) 
					{
						pickUpItemBaseArray [i].cam = airCamera.GetComponent<Camera> ();
					}
				}
				break;
			default:
				break;
			}	
		}else if (!gameState.raceStarted) 
		{
			cameraActive = CameraActive.MainCamera;
		}

	}

	public void ChangeCamerasAction(){
		airCameraActive = !airCameraActive;

		if(gameState.raceStarted){
			if (airCameraActive==true) {
				cameraActive = CameraActive.AirCamera;
			} else {
				cameraActive = CameraActive.MainCamera;
			}
		}
	}
}
