using UnityEngine;

/// <summary>
/// Camera that follows the car at distance behind it.
/// </summary>
public class SmoothFollow : MonoBehaviour {

    public float distance = 10.0f;

    public void ChangeDistance(float distance) {
        this.distance = distance;
    }
}
