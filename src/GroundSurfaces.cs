using UnityEngine;

public class GroundSurfaces:MonoBehaviour {
    public enum GroundType {
        Road=1,Ground,Sand,Wet
    }
    public GroundType groundType=GroundType.Road;

    private KartController kartController;


    private void Awake() {
        kartController=GetComponent<KartController>();
    }
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        SurfaceDetections();
    }

    private void FixedUpdate() {
        // Detection runs per frame but the penalty is applied per physics step, so it uses
        // whatever type the latest frame set.
        PlayerSurfaceAttrubutes(groundType);
    }

    //casts a ray down and sets the ground type from the name of the object below
    private void SurfaceDetections() {
        Ray ray =new Ray(this.transform.position,-Vector3.up);
        RaycastHit hit;
        // When nothing is below, the last detected type is kept.
        if(Physics.Raycast(ray,out hit)) {
            // Matching is by exact object name, so a renamed or cloned object ("Road (1)") leaves
            // the previous ground type unchanged.
            if(hit.collider.gameObject.name=="Ground"|| hit.collider.gameObject.name=="GroundBrown") {
                groundType=GroundType.Ground;
            }
            if(hit.collider.gameObject.name=="Road") {
                groundType=GroundType.Road;
            }
        }
    }

    //player parameters at the moment
    private void PlayerSurfaceAttrubutes(GroundType groundTypeAT) {
        switch(groundTypeAT) {
            case GroundType.Road:
                break;
            case GroundType.Ground:
                // Only Ground slows the kart; Sand and Wet currently change nothing.
                kartController.SpeedPenalty();
                break;
            case GroundType.Sand:
                break;
            case GroundType.Wet:
                break;
        }
    }
}
