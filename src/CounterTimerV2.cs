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
			// Each number is written after its wait. With time 3, the screen is blank for a
			// second, then shows 3, then 2. The "1" is replaced by "Blast Off!" in the same frame
			// at 3 s.
			yield return new WaitForSeconds(1);
			timer.text = time.ToString();
			time--;	
		}
		timer.text = "Blast Off!";

	}




}
