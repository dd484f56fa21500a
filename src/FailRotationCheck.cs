/*
 * Each frame copies the x, y and z parts of the parent's world rotation quaternion and, when any
 * of them exceeds its limit, calls RestLives(3) on the parent's PlayerHealth.
 */
using UnityEngine;

public class FailRotationCheck : MonoBehaviour
{
    public float rotationX;
    public float rotationY;
    public float rotationZ;

    public float xRotationFailsAt = 5f;
    public float yRotationFailsAt = 5f;
    public float zRotationFailsAt = 5f;

    public GameObject parentGO;
    public PlayerHealth playerHealth;

    void Awake()
    {
        parentGO = this.gameObject.transform.parent.gameObject;

        playerHealth = parentGO.GetComponent<PlayerHealth>();

    }

    void Start()
    {

    }

    void Update()
    {
        rotationX = parentGO.transform.rotation.x;
        rotationY = parentGO.transform.rotation.y;
        rotationZ = parentGO.transform.rotation.z;


        // The check runs every frame while the condition holds, so RestLives is called again on
        // each of those frames.
        if (rotationX > xRotationFailsAt || rotationY > yRotationFailsAt || rotationZ > zRotationFailsAt)
        {

            playerHealth.RestLives(3);
        }

    }
}
