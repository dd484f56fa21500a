/*
 * Holds which of four power-up states an enemy currently has.
 */
using UnityEngine;

public class EnemyBlueProperties : MonoBehaviour {

	public enum PowerUps{NoPowerUps,Rocket,Trap,Nitro};
	public PowerUps powerUps;
	

	void Start () 
	{
		
		
	}
	

	void Update () 
	{
	
	
	}

}
