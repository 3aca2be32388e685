using UnityEngine;

/// <summary>
/// The car's driving model as the controllers see it: inputs, top speed, and the start pose that
/// GameManager sets for each track.
/// </summary>
public class Car : MonoBehaviour {

    public float throttle;
    public float steer;
    public float topSpeed = 50;

    public Vector3 startPosition;
    public Quaternion startRotation = Quaternion.identity;

    float shownSteer;

    public void Restart() {
        transform.position = startPosition;
        transform.rotation = startRotation;
        Pause();
        Debug.Log("Car.Restart : " + startPosition);
    }

    public void Pause() {
        rigidbody.velocity = Vector3.zero;
    }

    // Update is called once per frame
    void Update() {
        if (steer != shownSteer) {
            shownSteer = steer;
            Debug.Log("Car.steer : " + steer);
        }
    }
}
