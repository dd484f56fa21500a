/*
 * Holds the one power-up a kart carries and uses it when ShootAction is called. It either spawns a
 * projectile and pushes it forward, drops a trap at its socket, or gives a speed boost with a
 * short effect. Each branch resets the held power-up to NoPowerUps after use, so one pickup gives
 * one use; the boost branch only does so when the kart is fast enough.
 */
using UnityEngine;

public class ProjectileShooting : MonoBehaviour
{
    public enum PowerObtained
    {
        NoPowerUps,
        HasProjectile,
        HasTrap,
        HasBoost,
        WeatherChange
    };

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

    PlayerProperties playerProperties;
    KartController kartController;

    public float projectileSpeed = 100;



    void Awake()
    {
        playerProperties = GetComponent<PlayerProperties>();
        kartController = GetComponent<KartController>();
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void ShootAction()
    {
        if (powerUpObtained == PowerObtained.HasProjectile)
        {

            GameObject projectileClone;
            GameObject chargeCloneFX;
            // The push uses this kart's forward axis, while spawning uses the socket's position
            // and rotation.
            Vector3 projectileForce = this.transform.forward * projectileSpeed;

            //Spawn muzzle flash
            chargeCloneFX = Instantiate(projectileFX, projectileSocket.transform.position,
            projectileSocket.transform.rotation);
            chargeCloneFX.transform.parent = projectileSocket;

            //spawn projectile
            projectileClone = Instantiate(projectile, projectileSocket.transform.position, projectileSocket.transform.rotation);

            //running forward
            projectileClone.GetComponent<Rigidbody>().AddForce(projectileForce);
            AudioSource.PlayClipAtPoint(projectileFXSound, transform.position);
            powerUpObtained = PowerObtained.NoPowerUps;

        }
        else
        if (powerUpObtained == PowerObtained.HasTrap)
        {
            var muzzleTrap = Instantiate(trapFX, trapSocket.transform.position,
            trapSocket.transform.rotation);
            muzzleTrap.transform.parent = trapSocket;

            // The trap gets no force, so it stays where the socket was.
            Instantiate(trap, trapSocket.transform.position,
            trapSocket.transform.rotation);
            AudioSource.PlayClipAtPoint(trapFXSound, transform.position);

            powerUpObtained = PowerObtained.NoPowerUps;
        }
        else
        if (powerUpObtained == PowerObtained.HasBoost)
        {
            // At 10 mph or below nothing happens, and the boost stays held for a later call.
            if (kartController.currentMPH > 10)
            {
                kartController.SpeedBoost();

                // The effect keeps the prefab's own rotation, sits boostFX_YOffSet above the
                // socket, and is parented so it moves with the kart.
                var boostFXClone = Instantiate(boostFX, new Vector3(boostSocket.transform.position.x,
                boostSocket.transform.position.y + boostFX_YOffSet, boostSocket.transform.position.z), boostFX.transform.rotation);
                boostFXClone.transform.parent = boostSocket;

                AudioSource.PlayClipAtPoint(boostFXSound, transform.position);

                powerUpObtained = PowerObtained.NoPowerUps;

                // The effect object is removed after 1.5 seconds.
                Destroy(boostFXClone, 1.5f);
            }
        }
    }
}
