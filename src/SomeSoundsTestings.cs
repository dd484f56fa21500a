/*
 * Any collision blends the mixer to the flange snapshot and schedules a return to the no-flange
 * snapshot five seconds later. Each new collision pushes that deadline back.
 */
using UnityEngine;



public class SomeSoundsTestings : MonoBehaviour {

	public UnityEngine.Audio.AudioMixerSnapshot flange;
	public UnityEngine.Audio.AudioMixerSnapshot noFlange;
	public AudioSource playerASource;
	public bool startTimer;

	public float seconds = 5f; 

	void Awake()
	{
		playerASource = GetComponent<AudioSource> ();
	}

	void Start () 
	{
	}
	

	void Update () 
	{
		if(startTimer){
			if (Time.time >= seconds) {
				noFlange.TransitionTo (0.1f);
				startTimer = false;
			}
		}


	}

	public void OnCollisionEnter(Collision col)
	{
		flange.TransitionTo (0.1f);
	    seconds = Time.time + 5f;
		startTimer = true;
	}

}
