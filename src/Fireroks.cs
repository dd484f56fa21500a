/*
 * Periodically flashes a set of particle effect objects: Start hides them all, Update counts down
 * each frame, and on reaching zero it shows them, restarts the countdown and hides them two
 * seconds later.
 */
using UnityEngine;

public class Fireroks:MonoBehaviour {
    public GameObject[] particlesFXs;

    public float currenCountDown;
    public float countDown = 5f;
    float resetCountDown;

    float firstFire=0.1f;

    private void Awake() {
        
    }
    // Start is called before the first frame update
    void Start() {
        resetCountDown=countDown;
        for(int i = 0;i<particlesFXs.Length;i++) {
            particlesFXs[i].SetActive(false);
        }

    }

    // Update is called once per frame
    void Update() {
        currenCountDown-=Time.deltaTime;

        if(currenCountDown<=0) {
            ActiveFires();
            currenCountDown=countDown;
            // The method is found by its name string, so renaming SetParticlesFXFalse stops this
            // call without a compile error; with the default countdown of 5, effects show for 2
            // seconds and stay hidden about 3.
            Invoke("SetParticlesFXFalse",2f);
        }
       
    }

    void SetParticlesFXFalse() {
        for(int i = 0;i<particlesFXs.Length;i++) {
            particlesFXs[i].SetActive(false);
        }
    }

    void ActiveFires() {
        for(int i = 0;i<particlesFXs.Length;i++) {
            particlesFXs[i].SetActive(true);
        }
    }
}
