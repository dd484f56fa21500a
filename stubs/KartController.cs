// Replacement for the kart physics asset's KartController (not here): only what the game's scripts
// call. It drives the kart's Rigidbody; speeds are read back from it.
using UnityEngine;

public class KartController : MonoBehaviour
{
    public float thrust = 10f;

    const float turnSpeed = 90f;
    const float boostFactor = 2f;
    const float boostTime = 3f;
    const float penaltyFactor = 0.5f;
    const float penaltyTime = 0.1f;
    const float wiggleAngle = 20f;
    const float jumpTime = 0.6f;

    float thrustInput;
    bool thrustSet;
    float steeringInput;
    float boostUntil = -1f;
    float penaltyUntil = -1f;
    float spinLeft;
    float spinRate;
    float wiggleLength;
    float wiggleTimer;
    float wiggleOffset;
    float jumpHeight;
    float jumpTimer;
    float jumpOffset;
    Rigidbody body;

    public float Thrust
    {
        get { return thrustInput; }
        set { thrustInput = Mathf.Clamp(value, -1f, 1f); thrustSet = true; }
    }

    public float Steering
    {
        get { return steeringInput; }
        set { steeringInput = Mathf.Clamp(value, -1f, 1f); }
    }

    /// <summary>Forward speed in miles per hour, from the Rigidbody.</summary>
    public float currentMPH
    {
        get { return transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity).z * 2.23694f; }
    }

    public float MPH
    {
        get { return currentMPH; }
    }

    void Awake()
    {
        body = GetComponent<Rigidbody>();
    }

    public void SpeedBoost()
    {
        boostUntil = Time.time + boostTime;
    }

    /// <summary>Slower for a moment; calling it again renews it.</summary>
    public void SpeedPenalty()
    {
        penaltyUntil = Time.time + penaltyTime;
    }

    public void Spin(float seconds)
    {
        spinLeft = 360f;
        spinRate = 360f / seconds;
    }

    public void Wiggle(float seconds)
    {
        wiggleLength = seconds;
        wiggleTimer = 0f;
    }

    public void Jump(float height)
    {
        jumpHeight = height;
        jumpTimer = 0f;
    }

    void FixedUpdate()
    {
        float dt = Time.deltaTime;
        float drive = thrust * (Time.time < penaltyUntil ? penaltyFactor : 1f);
        body.AddForce(transform.forward * (Thrust * drive));
        // The boost adds (boostFactor - 1) times the drive: by Thrust for a kart driven through it,
        // all of thrust for one that another script drives and whose Thrust is never set.
        if (Time.time < boostUntil) body.AddForce(transform.forward * ((boostFactor - 1f) * (thrustSet ? Thrust : 1f) * drive));

        float speed = Vector3.Dot(body.velocity, transform.forward);
        if (Mathf.Abs(speed) > 0.1f) Turn(Steering * turnSpeed * dt * Mathf.Sign(speed));

        if (spinLeft > 0f)
        {
            float step = Mathf.Min(spinRate * dt, spinLeft);
            spinLeft -= step;
            Turn(step);
        }
        if (wiggleLength > 0f)
        {
            // Sways twice to each side and ends on the heading it had.
            wiggleTimer = Mathf.Min(wiggleTimer + dt, wiggleLength);
            float offset = wiggleTimer >= wiggleLength ? 0f : wiggleAngle * Mathf.Sin(wiggleTimer / wiggleLength * 4f * Mathf.PI);
            Turn(offset - wiggleOffset);
            wiggleOffset = offset;
            if (wiggleTimer >= wiggleLength) wiggleLength = 0f;
        }
        if (jumpHeight > 0f)
        {
            jumpTimer = Mathf.Min(jumpTimer + dt, jumpTime);
            float p = jumpTimer / jumpTime;
            float height = 4f * jumpHeight * p * (1f - p);
            transform.position += Vector3.up * (height - jumpOffset);
            jumpOffset = height;
            if (jumpTimer >= jumpTime) jumpHeight = 0f;
        }

        // Grip: the sideways part of the velocity is lost.
        Vector3 local = transform.InverseTransformDirection(body.velocity);
        local.x = 0f;
        body.velocity = transform.TransformDirection(local);
    }

    void Turn(float degrees)
    {
        transform.rotation = Quaternion.AngleAxis(degrees, Vector3.up) * transform.rotation;
    }
}
