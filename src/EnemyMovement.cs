using UnityEngine;

/// <summary>
/// Placeholder component with empty callbacks; it has no effect on the enemy yet.
/// </summary>
public class EnemyMovement : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
