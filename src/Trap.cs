using UnityEngine;

public class Trap : MonoBehaviour
{
    public GameObject damageFX;

    public int damage = 1;


    void Start()
    {
    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy" || other.tag == "Player")
        {
            // Damage reaches the object through SendMessage as RestLives; objects without it just
            // ignore it.
            other.GetComponent<Collider>().SendMessage("RestLives", damage, SendMessageOptions.DontRequireReceiver);

            damageFX = Instantiate(damageFX, gameObject.transform.position,
                transform.rotation);

            // The trap is used up by the first Player or Enemy it touches.
            Destroy(gameObject);
        }
    }
}
