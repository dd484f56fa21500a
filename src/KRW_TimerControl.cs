using UnityEngine;

public class KRW_TimerControl:MonoBehaviour {

    public StopWatch stopWatch;
    private void Awake() {
        stopWatch=FindObjectOfType<StopWatch>();
    }
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Anything colliding with this object is destroyed, whatever it is.
    /// </summary>
    private void OnCollisionEnter(Collision other) {
        Destroy(other.gameObject);
    }

}
