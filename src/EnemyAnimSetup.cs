using UnityEngine;
using Kart;

/// <summary>
/// Passes AI speed and signed turn angle to the racer's Animator.
/// </summary>
public class EnemyAnimSetup : MonoBehaviour {

	public bool spinning;
	Vector2 framePosition;
	Vector2 frameSize;
	Vector2 frameOffset;
	int i;

	//Hold a variable for the car's velocity
	private float carVelocity;

	//A Vector3 variable for this script to read from our AIKartController script
	private Vector3 currentWaypoint;

	//Holds a bool to see if the car is turning
	private bool turning;

	//A variable to hold the animator
	public Animator anim;
	public AIKartController aiKartController;


	void Awake () {

		//Get Character Animation Controller
		anim = GetComponentInChildren<Animator>();
		aiKartController = GetComponent<AIKartController> ();
	}

	void Update () {

		//Handle our animations every frame
		HandleAnimation();
	}

	void HandleAnimation () {

		//Find the current animation and update it
		FindAnimation();
	}

	/// <summary>
	/// Returns a signed angle in radians. The sign is positive when toVector lies to the right of
	/// fromVector around upVector. Mathf.Sign(0) is 1, so a target straight ahead or behind counts
	/// as positive. For example, a target 90° to the right gives about 1.571.
	/// </summary>
	float FindAngle(Vector3 fromVector, Vector3 toVector, Vector3 upVector) {

		//If the vector the angle is being calculated to is 0...
		if(toVector == Vector3.zero)

			//The angle between the 2 vectors is 0
			return 0f;

		//Create a float to store the angle between the 2 vectors
		float angle = Vector3.Angle(fromVector , toVector);

		//Find the cross product of the 2 vectors (this will point up if the velocity is to the right of forward, down if the velocity is to the left of forward)
		Vector3 normal = Vector3.Cross(fromVector, toVector);

		//Store the angle in the up vector's direction
		angle *= Mathf.Sign(Vector3.Dot(normal, upVector));

		//Conver the angle to radians
		angle *= Mathf.Deg2Rad;

		//Return the angle in radians
		return angle;
	}


	void FindAnimation () {

		//Set the carVelocity variable to the velocity of the car from the AIKartController script
		carVelocity = aiKartController.currentSpeed;

		//Set the currentWaypoint variable to the current waypoint position from the AIKartController script
		currentWaypoint = aiKartController.currentWaypointPosition;

		//Find the angle to turn
		float angle = FindAngle(transform.forward, currentWaypoint - transform.position, transform.up);

		//Set the speed float so that the animator knows how fast the car is going
		anim.SetFloat("Speed", aiKartController.currentSpeed);

		//Set the direction float so that the animator knows which direction the car is going
		anim.SetFloat("Direction", angle);
	}

}
