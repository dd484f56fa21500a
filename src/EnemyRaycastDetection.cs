/*
 * Casts one ray forward and one backward from the kart every frame. It raises detectedInFront or
 * detectedInBack when the first collider hit has one of the tags in tagsToDoSomething. Both flags
 * are cleared at the start of each Update, so they describe only the current frame, while the last
 * hit tags stay in the two string fields.
 */
using UnityEngine;

public class EnemyRaycastDetection : MonoBehaviour {

    public float distanceToTargetFront;
    public float distanceToTargetBack;
    public string targetFrontDetectedTag;
    public string targetBackDetectedTag;
    public  string[] tagsToDoSomething; 
    public bool detectedInFront;
    public bool detectedInBack;
    public float rayCastDistance = 10;

    void Start () {
	
	}

    // Update is called once per frame
    void Update () {
        // Raycast with a Ray and no distance argument has unlimited range, so rayCastDistance only
        // sets the length of the debug line, not how far detection reaches.
        Vector3 forward = transform.TransformDirection(Vector3.forward) * rayCastDistance;
        Vector3 inverseForward = transform.TransformDirection(Vector3.back) * rayCastDistance;
        // The rays point along the kart's own forward and back.
        Ray rayFront = new Ray(transform.position, forward);
        Ray rayBack = new Ray(transform.position, inverseForward);
        RaycastHit hitFront;
        RaycastHit hitBack;
        detectedInFront = false;
        detectedInBack = false;

        if (Physics.Raycast(rayFront, out hitFront))
        {
            targetFrontDetectedTag = hitFront.collider.gameObject.tag;
         

            // Any matching tag sets the flag; it is cleared again on the next frame without one.
            for (int i = 0; i < tagsToDoSomething.Length; i++)
            {
                if (targetFrontDetectedTag == tagsToDoSomething[i])
                {
                    detectedInFront = true;

                }
                else
                {

                }
            }

            Debug.DrawRay(transform.position, forward, Color.red);

        }

        if (Physics.Raycast(rayBack, out hitBack))
        {
            // Only the nearest collider counts, so a matching tag behind an object without a
            // matching tag is missed.
            targetBackDetectedTag = hitBack.collider.gameObject.tag;



            for (int i = 0; i < tagsToDoSomething.Length; i++)
            {
                if (targetBackDetectedTag == tagsToDoSomething[i])
                {
                    detectedInBack = true;

                }
                else
                {

                }
            }

            Debug.DrawRay(transform.position, inverseForward, Color.red);
        }
    }
}
