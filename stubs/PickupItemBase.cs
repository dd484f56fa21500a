// Replacement for the kart asset's pick-up base class (not here): the camera a pick-up faces.
using UnityEngine;

public class PickupItemBase : MonoBehaviour
{
    public Camera cam;
}
