/*
 * Hands a power-up to whichever car enters this trigger. The inspector-chosen powerUps value is
 * mapped onto the player's ProjectileShooting state or the blue enemy's EnemyBlueProperties state.
 * Both component references are fetched once in Awake from fixed GameObjects, so the power-up
 * always goes to those two objects, not to whatever collider entered.
 */
using UnityEngine;

public class PickUpPowerUp : MonoBehaviour
{
    public enum PowerUps { NoPowerUps, Rocket, Trap, Nitro };
    public PowerUps powerUps = PowerUps.NoPowerUps;

    [Space(10)]

    public GameObject playerGO;
    public GameObject enemyBlueGO;


    [Space(10)]

    private ProjectileShooting projectileShooting; //playerGO Refrence
    private EnemyBlueProperties enemyBlueProperties; //enemyBlueGO Refrence

    void Awake()
    {
        // playerGO and enemyBlueGO must be assigned and must carry these components. Otherwise the
        // later assignments in OnTriggerEnter fail.
        projectileShooting = playerGO.GetComponent<ProjectileShooting>(); //Refrence To The playerGO's ProjectileShooting Script.
        enemyBlueProperties = enemyBlueGO.GetComponent<EnemyBlueProperties>(); //Refrence To The enemyBlueGO's EnemyBlueProperties Script.
    }


    void OnTriggerEnter(Collider other)
    {
        //if taged player
        if (other.tag == "Player")
        {
            // NoPowerUps falls to default and changes nothing. Tag checks are exact,
            // case-sensitive string comparisons.
            switch (powerUps)
            {
                case PowerUps.Rocket:
                    Debug.Log("ROCKET!!");
                    projectileShooting.powerUpObtained = ProjectileShooting.PowerObtained.HasProjectile; //To playerGO's Script.
                    break;
                case PowerUps.Trap:
                    projectileShooting.powerUpObtained = ProjectileShooting.PowerObtained.HasTrap; //To playerGO's Script.
                    break;
                case PowerUps.Nitro:
                    projectileShooting.powerUpObtained = ProjectileShooting.PowerObtained.HasBoost; //To playerGO's Script.
                    break;
                default:
                    break;
            }

        }


        //if taged Enemy
        if (other.tag == "EnemyBlue")
        {
            Debug.Log(other.tag);
            // This if is independent of the Player one. Its writes use EnemyBlueProperties' own
            // PowerUps enum, mapped name for name.
            switch (powerUps)
            {
                case PowerUps.Rocket:
                    enemyBlueProperties.powerUps = EnemyBlueProperties.PowerUps.Rocket;
                    break;
                case PowerUps.Trap:
                    enemyBlueProperties.powerUps = EnemyBlueProperties.PowerUps.Trap;
                    break;
                case PowerUps.Nitro:
                    enemyBlueProperties.powerUps = EnemyBlueProperties.PowerUps.Nitro;
                    break;
                default:
                    break;
            }

        }



    }



    void Start()
    {

    }

    void Update()
    {


    }


}
