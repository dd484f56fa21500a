/*
 * Reacts when a trigger collider on a kart touches an object tagged "Obstacle". It pushes the
 * kart's parent Rigidbody, makes the kart wiggle or spin depending on speed, and spawns a small or
 * large effect at its own position. The enum field sets which side of the kart this collider
 * stands for, and only Front and Back add extra reactions before the shared one.
 */
using UnityEngine;

public class CollisionAffection : MonoBehaviour
{
    public enum ColliderPlaceOn
    {
        NoCol,
        Front,
        Back,
        Left,
        Right
    }

    public ColliderPlaceOn colliderPlaceOn;

    [Space(10f)]
    public GameObject big_ColFx_GO;
    public GameObject small_collFx_GO;
    public float yOffSetOfFX = 0.5f;

    Rigidbody kartRigidbody;
    KartController kartController;
    PlayerProperties playerProperties;

    /// <summary>
    /// Kart, body and properties are looked up on parents, so this script sits on a child collider
    /// object of the kart.
    /// </summary>
    void Awake()
    {
        kartController = GetComponentInParent<KartController>();
        kartRigidbody = GetComponentInParent<Rigidbody>();
        playerProperties = GetComponentInParent<PlayerProperties>();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// A Front or Back hit runs its side case and then the shared block below, so the kart gets two
    /// pushes and can get two wiggle or spin calls from one trigger.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        switch (colliderPlaceOn)
        {
            case ColliderPlaceOn.Front:
                if (other.gameObject.CompareTag("Obstacle"))
                {
                    Debug.Log("Front Collision!!");
                    kartRigidbody.AddRelativeForce(Vector3.forward * kartController.thrust);

                    // At exactly 20 MPH neither branch runs; speed is read from both
                    // PlayerProperties.mph and KartController.MPH.
                    if (playerProperties.mph > 0 && kartController.MPH < 20)
                    {
                        kartController.Wiggle(2);
                    }
                    else if (kartController.MPH > 20)
                    {
                        kartController.Spin(2);

                    }
                }
                break;
            case ColliderPlaceOn.Back:
                if (other.gameObject.CompareTag("Obstacle"))
                {
                    Debug.Log("Back Collision!!");
                    kartRigidbody.AddRelativeForce(Vector3.forward * kartController.thrust);
                    kartController.Wiggle(2);
                }
                break;
            case ColliderPlaceOn.Left:
                break;
            case ColliderPlaceOn.Right:
                break;
            default:
                break;
        }

        if (other.gameObject.CompareTag("Obstacle"))
        {
            Debug.Log("Collision!!");

            // The push is along the kart's local right axis, scaled by the kart's thrust value.
            kartRigidbody.AddRelativeForce(Vector3.right * kartController.thrust);

            if (playerProperties.mph > 0 && kartController.MPH < 20)
            {
                IntantiateCollisionFx(small_collFx_GO);
                kartController.Wiggle(2);

            }
            else if (kartController.MPH > 20)
            {
                IntantiateCollisionFx(big_ColFx_GO);
                kartController.Spin(2);

            }
        }
    }


    #region Instantiating CollisionFX Prefab
    /// <summary>
    /// Spawns the prefab yOffSetOfFX above this collider with no rotation; the instance is not
    /// destroyed here.
    /// </summary>
    void IntantiateCollisionFx(GameObject collisionFx_GO)
    {
        Instantiate(collisionFx_GO, new Vector3(this.transform.position.x,
            this.transform.position.y + yOffSetOfFX, this.transform.position.z), Quaternion.identity);
    }
    #endregion



}
