/*
 * Keeps a kart's power-up state and fires the held item on the "Fire1" button. The playerState
 * field selects the state, and setting changeState makes the next Update apply it through
 * SetPlayerState, which sets the three has-flags and canPickUp. Firing a projectile or trap, or
 * running out the boost timer, sets the state back to CarNormal and raises changeState, so the
 * flags clear on the following frame.
 */
using UnityEngine;

public class PlayerPropertiesANT : MonoBehaviour
{
    public enum PlayerState { CarDead, CarNormal, CarProjectile, CarTrap, CarBoost };
    public PlayerState playerState = PlayerState.CarNormal;

    public GameObject projectile;
    public GameObject projectileFX;
    public AudioClip projectileFXSound;

    public GameObject trap;
    public AudioClip trapFXSound;

    public GameObject boost;
    public GameObject boostFX;
    public AudioClip boostFXSound;

    public Transform projectileSocket;
    public Transform trapSocket;
    public Transform boostSocket;


    public bool hasProjectile;
    public bool hasTrap;
    public bool hasBoost;
    public bool changeState;
    public bool boostTimerActive;

    public float projectileSpeed = 100;
    public bool canPickUp = true;
    public float boostTimer = 3f;
    public float resetSpeed;
    public float resetBoostTimer = 3f;
    public float boostModifier = 1.5f;

    void Start()
    {

    }

    void Update()
    {
        // Applied before the firing checks, so a change raised later in one frame takes effect at
        // the start of the next.
        if (changeState)
            SetPlayerState();


        if (hasProjectile)
        {
            GameObject projectileClone;
            GameObject chargeCloneFX;
            // The force is the kart's forward times projectileSpeed, applied once as a push, while
            // the projectile spawns with the socket's rotation.
            Vector3 projectileForce = transform.forward * projectileSpeed;
            if (Input.GetButtonDown("Fire1"))
            {
                //Spawn muzzle flash
                chargeCloneFX = Instantiate(projectileFX, projectileSocket.transform.position,
                projectileSocket.transform.rotation);
                // Parenting the flash to the socket makes it follow the kart.
                chargeCloneFX.transform.parent = projectileSocket;

                //spawn projectile
                projectileClone = Instantiate(projectile, projectileSocket.transform.position, projectileSocket.transform.rotation);

                //running forward
                projectileClone.GetComponent<Rigidbody>().AddForce(projectileForce);
                AudioSource.PlayClipAtPoint(projectileFXSound, transform.position);
                playerState = PlayerState.CarNormal;
                changeState = true;
            }
        }

        if (hasTrap)
        {
            GameObject trapClone;
            Vector3 trapForce = transform.forward;
            // A trap spawns on press and again on release. If both happen in the same frame two
            // traps appear, but a release in a later frame does nothing, because the state change
            // clears hasTrap first.
            if (Input.GetButtonDown("Fire1"))
            {
                trapClone = Instantiate(trap, trapSocket.transform.position,
               transform.rotation);
                trapClone.GetComponent<Rigidbody>().AddForce(trapForce);
                AudioSource.PlayClipAtPoint(trapFXSound, transform.position);
                playerState = PlayerState.CarNormal;
                changeState = true;
            }

            if (Input.GetButtonUp("Fire1"))
            {
                trapClone = Instantiate(trap, trapSocket.transform.position,
               transform.rotation);
                trapClone.GetComponent<Rigidbody>().AddForce(trapForce);
                AudioSource.PlayClipAtPoint(trapFXSound, transform.position);
                playerState = PlayerState.CarNormal;
                changeState = true;
            }
        }

        // hasBoost stays true until the timer ends, so pressing Fire1 again during a boost spawns
        // more effects but does not restart the timer.
        if (hasBoost)
        {
            GameObject prefabBoostClone;

            if (Input.GetButtonDown("Fire1"))
            {
                prefabBoostClone = Instantiate(boost, boostSocket.transform.position,
                transform.rotation);

                prefabBoostClone.transform.parent = boostSocket;

                var boostFXClone = Instantiate(boostFX, boostSocket.transform.position,
                transform.rotation);
                boostFXClone.transform.parent = boostSocket;

                AudioSource.PlayClipAtPoint(boostFXSound, transform.position);

                // The countdown below begins in this same frame.
                boostTimerActive = true;
            }

            if (boostTimerActive)
            {


                // With boostTimer at 3, the boost lasts about 3 seconds of frames; the timer is
                // then refilled from resetBoostTimer for the next use.
                boostTimer -= Time.deltaTime;
                if (boostTimer <= 0)
                {
                    boostTimerActive = false;
                    boostTimer = resetBoostTimer;
                    playerState = PlayerState.CarNormal;
                    changeState = true;

                }
            }
        }
    }

    /// <summary>
    /// Only CarNormal reopens pickups; the three item states and CarDead all set canPickUp to
    /// false, and every case clears changeState.
    /// </summary>
    void SetPlayerState()
    {
        switch (playerState)
        {
            case PlayerState.CarNormal:
                hasProjectile = false;
                hasTrap = false;
                hasBoost = false;
                changeState = false;
                canPickUp = true;
                break;
            case PlayerState.CarProjectile:
                hasProjectile = true;
                hasTrap = false;
                hasBoost = false;
                changeState = false;
                canPickUp = false;
                break;
            case PlayerState.CarTrap:
                hasProjectile = false;
                hasTrap = true;
                hasBoost = false;
                changeState = false;
                canPickUp = false;

                break;
            case PlayerState.CarBoost:
                hasProjectile = false;
                hasTrap = false;
                hasBoost = true;
                changeState = false;
                canPickUp = false;
                break;

            case PlayerState.CarDead:
                hasProjectile = false;
                hasTrap = false;
                hasBoost = false;
                changeState = false;
                canPickUp = false;
                break;
        }
    }

}
