using UnityEngine;

public class PickUpObject : PickupItemBase
{
    public enum PowerUps
    {
        NoPowerUps,
        Rocket,
        Trap,
        Nitro
    }

    /// <summary>
    /// Set in the Inspector; each value except NoPowerUps maps to one PowerObtained value on the
    /// collecting car.
    /// </summary>
    public PowerUps powerUps;

    [Space(5)]
    public AudioClip pickUpAudioClip;

    [Space(10)]
    public GameObject[] players;

    [Space(5)]
    public GameObject[] enemies;

    AudioSource source;

    ChangeCameras changeCameras;
    /// <summary>
    /// Finds the camera switcher and the local AudioSource once, before Update relies on them.
    /// </summary>
    private void Awake()
    {
        changeCameras = FindObjectOfType<ChangeCameras>();
        source = GetComponent<AudioSource>();
    }

    private void Start()
    {
        cam = Camera.main;
    }

    private void Update()
    {
        // Picks the camera again every frame, so the billboard follows whichever view
        // ChangeCameras reports as active.
        if (changeCameras.cameraActive == ChangeCameras.CameraActive.AirCamera)
        {
            cam = changeCameras.airCamera.GetComponent<Camera>();
        }
        else
        {
            cam = changeCameras.mainCamera.GetComponent<Camera>();
        }
        // Turns the object's forward to the camera's backward direction, using the camera's up, so
        // it stays parallel to the view plane rather than turning toward the camera's position.
        transform.LookAt(transform.position + cam.transform.rotation * Vector3.back,
                   cam.transform.rotation * Vector3.up);
    }
  

    private void OnTriggerEnter(Collider other)
    {
        for (int i = 0; i < players.Length; i++)
        {
            // Each matching entry sets the power-up slot again and replays the clip, so duplicate
            // names repeat both.
            if (other.gameObject.transform.parent.name == players[i].gameObject.name)
            {
                Debug.Log(other.gameObject.transform.parent.name); 
                ProjectileShooting projectileShooting = other.gameObject.transform.parent.GetComponent<ProjectileShooting>();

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

                    // NoPowerUps leaves the current slot unchanged, but the pickup sound below
                    // still plays.
                    default:
                        break;
                }
                
                AudioSource.PlayClipAtPoint(pickUpAudioClip, transform.position, 5f);
            }

           
        }

        for (int i = 0; i < enemies.Length; i++)
        {
            if (other.gameObject.transform.parent.name == enemies[i].gameObject.name)
            {
                EnemyPowerUpsShooting enemyPowerUpsShooting = other.gameObject.transform.parent.GetComponent<EnemyPowerUpsShooting>();

                switch (powerUps)
                {
                    case PowerUps.Rocket:
                        enemyPowerUpsShooting.powerUpObtained = EnemyPowerUpsShooting.PowerObtained.HasProjectile;
                        break;

                    case PowerUps.Trap:
                        enemyPowerUpsShooting.powerUpObtained = EnemyPowerUpsShooting.PowerObtained.HasTrap;
                        break;

                    case PowerUps.Nitro:
                        enemyPowerUpsShooting.powerUpObtained = EnemyPowerUpsShooting.PowerObtained.HasBoost;
                        break;

                    default:
                        break;
                }
                
                AudioSource.PlayClipAtPoint(pickUpAudioClip, transform.position, 5f);
            }
        }

        // Reached on every trigger entry, whether or not a player or enemy matched, so any
        // collider hides the pickup and schedules Show five seconds later.
        Hide();
        Invoke("Show", 5);

    }

    void Hide()
    {
        gameObject.SetActive(false);
    }

    void Show()
    {
        gameObject.SetActive(true);
    }
}
