/*
 * Spawns spinFxGO at the position and rotation of any collider named exactly "Pickups_Bomb" that
 * enters this trigger.
 */
using UnityEngine;

public class SpinEffect : MonoBehaviour
{
    //Fx Game Object
    public GameObject spinFxGO;
    public float yOffset = 0.5f;



    void Awake()
    {


    }

    void Start()
    {

    }

    void Update()
    {

    }


    void OnTriggerEnter(Collider other)
    {

        //If touched Object is for instence Pickups_Bomb
        if (other.gameObject.name == "Pickups_Bomb")
        {
            // The log reads the parent's name, so this object needs a parent transform.
            Debug.Log("Spin!!" + gameObject.transform.parent.name);
            Instantiate(spinFxGO, other.gameObject.transform.position, other.transform.rotation);
        }


    }



}
