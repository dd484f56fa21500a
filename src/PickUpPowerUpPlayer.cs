using UnityEngine;

/// <summary>
/// Trigger pickup that gives its power-up to objects tagged Player.
/// </summary>
public class PickUpPowerUpPlayer : MonoBehaviour
{
    //Enummon To Make Powerups
    public enum PowerUps { NoPowerUps, Rocket, Trap, Nitro };
    public PowerUps powerUps = PowerUps.NoPowerUps;

    //Gettinf Array Of Players To Puts Thier Refernces Are In This Array.
    public GameObject[] players;

    //Player Refrence
    private ProjectileShooting projectileShooting; //players[x] Refrence

    void Awake()
    {

        // Each pass overwrites the field, so only the last entry of players is kept; an empty
        // array leaves it null.
        for (int i = 0; i < players.Length; i++)
        {
            //Refrence To The players[x]'s ProjectileShooting Script.
            projectileShooting = players[i].GetComponent<ProjectileShooting>();

        }


    }

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        //if taged Player
        if (other.tag == "Player")
        {
            // The power-up goes to the script of the player that touched the trigger.
            projectileShooting = other.GetComponentInParent<ProjectileShooting>();
            switch (powerUps)
            {
                case PowerUps.Rocket:
                    projectileShooting.powerUpObtained = ProjectileShooting.PowerObtained.HasProjectile; //To players[x] Script.
                    break;
                case PowerUps.Trap:
                    projectileShooting.powerUpObtained = ProjectileShooting.PowerObtained.HasTrap; //To players[x] Script.
                    break;
                case PowerUps.Nitro:
                    projectileShooting.powerUpObtained = ProjectileShooting.PowerObtained.HasBoost; //To players[x] Script.
                    break;
                default:
                    break;
            }

        }



    }

  

}
