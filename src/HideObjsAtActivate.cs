using UnityEngine;

public class HideObjsAtActivate : MonoBehaviour {
    public GameObject[] gosToActive;
    // Start is called before the first frame update
    void Start() {
        // Every slot must be assigned, since a null entry throws and stops the remaining objects
        // from being hidden.
        for(int i = 0;i<gosToActive.Length;i++) {
            gosToActive[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
