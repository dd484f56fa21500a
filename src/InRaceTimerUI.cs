/*
 * Copies the scene's StopWatch display string into this object's Text component every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class InRaceTimerUI : MonoBehaviour {

    private StopWatch stopWatch;

	void Awake ()
	{
        stopWatch = FindObjectOfType<StopWatch> ();
	}

	void Start ()
	{
	}
	
	void Update ()
	{
        gameObject.GetComponent<Text>().text = stopWatch.digitalDisplayTimeString;
	}

}
