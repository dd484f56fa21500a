/*
 * A pickup that turns to face the main camera each frame. When an object with the same tag as the
 * player field enters it, it sets the matching power-up on the ProjectileShooting found on that
 * object's parent and plays a sound.
 */
using UnityEngine;

public class PickUpObjPlayer : PickupItemBase
{
    public enum PowerUps
    {
        NoPowerUps,
        Rocket,
        Trap,
        Nitro
    }

    public PowerUps powerUps;

    [Space(5f)]
    public AudioClip pickUpAudioClip;

    [Space(10f)]
    public GameObject player;

    AudioSource source;
    ChangeCameras changeCameras;


    void Awake()
    {
        changeCameras = FindObjectOfType<ChangeCameras>();

        source = GetComponent<AudioSource>();
    }

    void Start()
    {
        cam = Camera.main;

    }

    void Update()
    {
        // Points the pickup's forward along the camera's backward direction, using the camera's
        // up, so it stays turned toward the view like a billboard.
        transform.LookAt(transform.position + cam.transform.rotation * Vector3.back,
                   cam.transform.rotation * Vector3.up);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == player.tag)
        {

            Debug.Log(other.gameObject.transform.parent.name);

            ProjectileShooting projectileShooting = other.gameObject.transform.parent.GetComponent<ProjectileShooting>();

            // A new pickup overwrites whatever power-up was held; NoPowerUps leaves it unchanged.
            switch (powerUps)
            {
                case PowerUps.Rocket:
                    projectileShooting.powerUpObtained = ProjectileShooting.PowerObtained.HasProjectile;
                    break;
                case PowerUps.Trap:
                    projectileShooting.powerUpObtained = ProjectileShooting.PowerObtained.HasTrap;
                    break;
                case PowerUps.Nitro:
                    projectileShooting.powerUpObtained = ProjectileShooting.PowerObtained.HasBoost;
                    break;
                default:
                    break;
            }

            AudioSource.PlayClipAtPoint(pickUpAudioClip, transform.position, 5f);
        }
    }
}
