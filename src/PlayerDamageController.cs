using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DamageController : MonoBehaviour
{
}
public class LooseLiveUIEvent : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

public class PlayerDamageController : MonoBehaviour
{
    public GameObject[] explosion;
    public AudioClip explosionFXSound;
    public GameObject deadExplosionSpawn;
    public int numfExplosions = 4;
    public float explosionYPosRecol = 1f;

    public bool damageApplied;

    /// <summary>
    /// Coroutine, so start it with StartCoroutine. After 0.5 s every explosion spawns in the same
    /// frame, raised explosionYPosRecol above the object.
    /// </summary>
    public IEnumerator Explosion()
    {
        yield return new WaitForSeconds(0.5f);

        // explosion needs at least numfExplosions prefabs (4 by default); a shorter array throws
        // on indexing.
        for (int i = 0; i < numfExplosions; i++)
        {

            var explosionPosition = new Vector3(this.gameObject.transform.position.x,
                this.gameObject.transform.position.y + explosionYPosRecol, this.gameObject.transform.position.z);

            Instantiate(explosion[i], explosionPosition, this.gameObject.transform.rotation);
            // The sound plays at the fixed world point (5, 1, 2), not at the kart.
            AudioSource.PlayClipAtPoint(explosionFXSound, new Vector3(5, 1, 2));
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
