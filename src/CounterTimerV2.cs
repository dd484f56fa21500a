using UnityEngine;
using System.Collections;
using UnityEngine.UI;



/// <summary>
/// Counts down from time, one number per second, then shows the start text.
/// </summary>
public class CounterTimerV2 : MonoBehaviour {

	public int time;
	public Text timer;
	
	
	void Start () 
	{
		StartCoroutine (countdown ());
	}
	
	
	IEnumerator countdown()
	{

		// A zero or negative time shows "Blast Off!" at once.
		while (time>0) 
		{
			// Each number is written before its wait. With time 3, it shows 3 at once, 2 after
			// one second, 1 after two and "Blast Off!" after three.
			timer.text = time.ToString();
			yield return new WaitForSeconds(1);
			time--;	
		}
		timer.text = "Blast Off!";

	}




}
