using UnityEngine;

public class EnemyProperties : MonoBehaviour {

    [Space(10)]
    public float mph;
    
    private KartController kartController;

	// Use this for initialization
	void Awake () {
	    kartController = GetComponent<KartController>();
	}
	
	void Start () {
	
	}

    // Update is called once per frame
    void Update () {

        // Copied every frame, so it shows last frame's speed until this Update runs.
        mph = kartController.currentMPH;
	}
    
}
