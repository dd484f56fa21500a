/*
 * Fires the single power-up an AI kart holds, using the child raycast detector to decide when.
 * Each frame, a projectile fires if a tagged target is ahead, a trap drops if one is behind, and a
 * boost is tried straight away. ShootAction spawns the prefab and its effect at the matching
 * socket, plays the sound and sets powerUpObtained back to NoPowerUps, so each pickup is used
 * once. ShootAction has no branch for NoPowerUps or WeatherChange, so calling it in those states
 * does nothing.
 */
using UnityEngine;

public class EnemyPowerUpsShooting : MonoBehaviour {

    public enum PowerObtained
    {
        NoPowerUps,
        HasProjectile,
        HasTrap,
        HasBoost,
        WeatherChange
    }
    public PowerObtained powerUpObtained;
    public GameObject projectile;
    public GameObject projectileFX;
    public AudioClip projectileFXSound;
    public GameObject trap;
    public GameObject trapFX;
    public AudioClip trapFXSound;
    public GameObject boostFX;
    public AudioClip boostFXSound;
    public Transform projectileSocket;
    public Transform trapSocket;
    public Transform boostSocket;
    public float boostFX_YOffSet = 0.5f;
    public float projectileSpeed = 100.0f;
    
    private KartController kartController;
    private EnemyRaycastDetection enemyRaycastDetection;

	// Use this for initialization
	void Awake () {
        enemyRaycastDetection = GetComponentInChildren<EnemyRaycastDetection>();
	    kartController = GetComponent<KartController>();
	}
	
	void Start () {

	}

    // Update is called once per frame
    void Update () {

        if (enemyRaycastDetection.detectedInFront && powerUpObtained == PowerObtained.HasProjectile)
        {

            ShootAction();
        }


        if (enemyRaycastDetection.detectedInBack && powerUpObtained == PowerObtained.HasTrap)
        {

            ShootAction();
        }

        // The boost is retried every frame while held, but ShootAction only uses it up once
        // currentMPH is above 10, so a kart at 10 or below keeps it.
        if (powerUpObtained == PowerObtained.HasBoost)
        {

            ShootAction();
        }

	
	}	
    public  void  ShootAction()
    {

        if (powerUpObtained == PowerObtained.HasProjectile)
        {

        GameObject clonedFX;
        GameObject clonePowerUp;
        // The force uses the kart's own forward rather than the socket's rotation. AddForce is
        // called once in its default force mode, so the projectile's resulting speed also depends
        // on its Rigidbody mass.
        Vector3 ProjectileSpeedForce = transform.forward * projectileSpeed;
        

     
        //PowerUp
            clonedFX = Instantiate(projectileFX, projectileSocket.transform.position, projectileSocket.transform.rotation);
            // Parenting makes the muzzle effect move with the socket as the kart drives on.
            clonedFX.transform.parent = projectileSocket.transform;
            clonePowerUp = Instantiate(projectile, projectileSocket.transform.position, projectileSocket.transform.rotation);
            clonePowerUp.GetComponent<Rigidbody>().AddForce(ProjectileSpeedForce);
        //SFx
            AudioSource.PlayClipAtPoint(projectileFXSound, transform.position);

            powerUpObtained = PowerObtained.NoPowerUps;
        }

       else  if (powerUpObtained == PowerObtained.HasTrap)
        {

            GameObject clonedFXTrap;


            //PowerUp
            clonedFXTrap = Instantiate(trapFX, trapSocket.transform.position, trapSocket.transform.rotation);
            clonedFXTrap.transform.parent = trapSocket.transform;
            // The trap is not parented, so it stays on the track where it was dropped.
            Instantiate(trap, trapSocket.transform.position, trapSocket.transform.rotation);
            //SFx
            AudioSource.PlayClipAtPoint(trapFXSound, transform.position);

            powerUpObtained = PowerObtained.NoPowerUps;
        }

        else if (powerUpObtained == PowerObtained.HasBoost && kartController.currentMPH >10)
        {

            //PowerUp
            kartController.SpeedBoost();

            // The effect spawns boostFX_YOffSet above the socket (0.5 units higher by default) and
            // uses the prefab's own rotation rather than the socket's.
            GameObject cloneboostFX = Instantiate(boostFX, new Vector3(boostSocket.transform.position.x, boostSocket.transform.position.y + boostFX_YOffSet, boostSocket.transform.position.z), boostFX.transform.rotation);
            // The effect is parented to the socket so it follows the kart during its 1.5 s
            // lifetime.
            cloneboostFX.transform.parent = boostSocket;
            //SFx
            AudioSource.PlayClipAtPoint(boostFXSound, transform.position);

            powerUpObtained = PowerObtained.NoPowerUps;

            Destroy(cloneboostFX, 1.5f);
        }

       
    }
}
