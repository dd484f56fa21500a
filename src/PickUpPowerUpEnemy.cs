using UnityEngine;

/// <summary>
/// Trigger pickup that gives its power-up to enemies tagged EnemyBlue, EnemyGreen or EnemyRed.
/// </summary>
public class PickUpPowerUpEnemy : MonoBehaviour
{
    //Enummon To Make Powerups
    public enum PowerUps { NoPowerUps, Rocket, Trap, Nitro };
    public PowerUps powerUps = PowerUps.NoPowerUps;

    //Gettinf Array Of Enemy To Puts Thier Refernces Are In This Array.
    public GameObject[] enemies;

    //enemy Refrence
    private EnemyPowerUpsShooting enemyPowerUpsShooting; //enemies[x] Refrence

    void Awake()
    {

        // Each pass overwrites the same field, so only the last entry of enemies keeps its
        // reference; an empty array leaves it null.
        for (int i = 0; i < enemies.Length; i++)
        {
            //Refrence To The enemies[x]'s EnemyPowerUpsShooting Script.
            enemyPowerUpsShooting = enemies[i].GetComponent<EnemyPowerUpsShooting>();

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
        //if taged Enemy
        if (other.tag == "EnemyBlue" || other.tag == "EnemyGreen" || other.tag == "EnemyRed")
        {
            // The power-up goes to the script of the enemy that touched the trigger.
            enemyPowerUpsShooting = other.GetComponentInParent<EnemyPowerUpsShooting>();
            switch (powerUps)
            {
                case PowerUps.Rocket:
                    enemyPowerUpsShooting.powerUpObtained = EnemyPowerUpsShooting.PowerObtained.HasProjectile; //To enemies[x] Script.
                    break;
                case PowerUps.Trap:
                    enemyPowerUpsShooting.powerUpObtained = EnemyPowerUpsShooting.PowerObtained.HasTrap; //To enemies[x] Script.
                    break;
                case PowerUps.Nitro:
                    enemyPowerUpsShooting.powerUpObtained = EnemyPowerUpsShooting.PowerObtained.HasBoost; //To enemies[x] Script.
                    break;
                default:
                    break;
            }

        }



    }



}
