using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// Drives a kart along the child waypoints of waypointController and counts laps.
/// </summary>
public class SafetyCar : MonoBehaviour {

	public float resetAISpeed;
	public float resetAITurnSpeed;
	/// <summary>
	/// This is static, so all instances share it. The last Start to run sets it.
	/// </summary>
	public static bool raceStarted=false;
	public float aiSpeed = 10.0f;
	public float aiTurnSpeed = 2.0f;

	public GameObject waypointController;
	public List<Transform> waypoints;
	public int currentWaypoint = 0;
	public float currentSpeed;
	public Vector3 currentWaypointPosition;
	public bool grounded = false;
	public float inAirDistance;
	public float jumpDistance;
	public float jumpLimit;
	public float dampForce;
	public float jumpForce;
	public float heightLimit;
	public int currentLap;
	public bool raceStartedTest;

	public KartController kartController;



	void Awake(){
		kartController = GetComponent<KartController>();
	}




	void Start () {
		raceStarted = raceStartedTest;


		GetWaypoints ();

		// These copies keep the inspector speeds so they can be restored after they change.
		resetAISpeed = aiSpeed;
		resetAITurnSpeed = aiTurnSpeed;



	}

	void FixedUpdate(){

		kartController.thrust = aiSpeed;

		MoveTowardWaypoints ();
		Debug.DrawRay(transform.position, Vector3.down * inAirDistance);

		RaycastHit hit;
		// If the ray hits nothing, the distances keep their values from the last frame.
		if (Physics.Raycast (transform.position, Vector3.down, out hit)) {
			inAirDistance = hit.distance;
			jumpDistance = hit.distance;
		}

		if (inAirDistance >= heightLimit) {
			// Downward force grows with height. For example, 4 units with dampForce 10 pushes down
			// with 40.
			GetComponent<Rigidbody>().AddForce(0, -inAirDistance * dampForce, 0);
		}


	}

	void GetWaypoints () {
		// This includes the controller itself and all deeper children, in hierarchy order. The
		// controller is then dropped.
		Transform[] potentialWaypoints = waypointController.GetComponentsInChildren<Transform>();
		waypoints = new List<Transform>();

		foreach (Transform potentialWaypoint in potentialWaypoints) {
			if (potentialWaypoint != waypointController.transform) {
				waypoints.Add(potentialWaypoint);
			}
		}
	}

	void MoveTowardWaypoints () {

		// The waypoint is taken at the kart's own height, so steering never pitches the kart.
		float x = waypoints[currentWaypoint].position.x;
		float y = transform.position.y;
		float z = waypoints[currentWaypoint].position.z;
		Vector3 relativeWaypointPosition = transform.InverseTransformPoint(new Vector3(x,y,z));
		currentWaypointPosition = new Vector3 (waypoints [currentWaypoint].position.x, transform.position.y, waypoints [currentWaypoint].position.z);



		Quaternion rotation = Quaternion.LookRotation (currentWaypointPosition - transform.position);
		transform.rotation = Quaternion.RotateTowards (transform.rotation, rotation, aiTurnSpeed);


		GetComponent<Rigidbody>().AddRelativeForce (0, 0, aiSpeed);

		// The waypoint counts as reached within about 3.87 units (the square root of 15).
		if (relativeWaypointPosition.sqrMagnitude < 15) {

			currentWaypoint++;

			// A lap is counted on passing waypoint 0, including the first pass.
			if(currentWaypoint==1){
				currentLap++;
			}

			// Needs at least one waypoint. The index wraps to 0 after the last one.
			if (currentWaypoint >= waypoints.Count) {
				currentWaypoint = 0;
			}		}
		//Let's figure out how fast the ai is moving by determining how fast it's moving forwards
		currentSpeed = Mathf.Abs(transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity).z);

		//You can change these numbers to change how much drag or angular drag the ai has depending on speed
		float dragDecideOne = 2.5f;
		float dragDecideTwo = 1.0f;
		// Lerp clamps t, so speeds of 10 or more give the end values. At speed 5, angularDrag is
		// 1.75 and drag is 2.25.
		float angularDragDecider = Mathf.Lerp (dragDecideTwo, dragDecideOne, currentSpeed * .1f);

		float dragDeciderThree = 1f;
		float dragDeciderFour = 3.5f;
		float actualDragDecider = Mathf.Lerp (dragDeciderFour, dragDeciderThree, currentSpeed * .1f);


		//Let's apply the numbers we calculated from the code above to our angular drag and drag
		//Higher angular drag makes your ai not turn as well at high speed.
		GetComponent<Rigidbody>().angularDrag = angularDragDecider;
		GetComponent<Rigidbody>().drag  = actualDragDecider;
	}

	public void EnemyWigle (){
		kartController.Wiggle (2f);

	}
}
