/*
 * A thrown trap that spins and removes itself after destroyCountDownTime seconds. When it hits an
 * obstacle, off-road ground, the player or an object with one of enemiesTags, it spawns its damage
 * effect, deals damage through the health component found on the hit object's parents, and
 * destroys itself. Every destruction spawns destrucctionEffect for two seconds.
 */
using UnityEngine;

public class TrapPowerUp : MonoBehaviour
{
    public GameObject damageFX;

    public string[] enemiesTags;
    public int damage = 1;
    public float destroyCountDownTime = 10f;

    public GameObject destrucctionEffect;

    float destroyCrurrenTime;


    void Start()
    {

    }

    void Update()
    {
        // Torque is added every frame, so the spin builds up frame by frame.
        this.gameObject.GetComponent<Rigidbody>().AddTorque(0, 100, 0);

        DestroyAfterTime();

    }

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.gameObject.tag == "Obstacle" || other.collider.gameObject.tag == "OffRoad")
        {

            damageFX = Instantiate(damageFX, gameObject.transform.position,
                transform.rotation);

            Destroy(gameObject);
        }

        if (other.collider.gameObject.tag == "Player")
        {
            other.collider.gameObject.GetComponentInParent<PlayerHealth>().RestLives(damage);


            damageFX = Instantiate(damageFX, gameObject.transform.position,
                transform.rotation);

            Destroy(gameObject);
        }


        for (int i = 0; i < enemiesTags.Length; i++)
        {
            if (other.collider.gameObject.tag == enemiesTags[i])
            {
                other.collider.gameObject.GetComponentInParent<EnemyHealth>().RestLives(damage);


                damageFX = Instantiate(damageFX, gameObject.transform.position,
                    transform.rotation);

                Destroy(gameObject);
            }
        }

    }

    void DestroyAfterTime()
    {
        // This counts down the public field itself, so starting from 10 at 60 fps it reaches zero
        // after about 600 frames.
        destroyCrurrenTime = destroyCountDownTime -= Time.deltaTime;
        if (destroyCrurrenTime <= 0)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Runs for every destruction, whether by timeout or by a hit.
    /// </summary>
    void OnDestroy()
    {
        GameObject cloneDestructionEffect = Instantiate(
            destrucctionEffect, transform.position, Quaternion.identity);

        Destroy(cloneDestructionEffect, 2.0f);
    }
}
