/*
 * Drives a four-wheel vehicle from on-screen steer, throttle, reverse and brake controls by
 * setting wheel collider torques and angles each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarController : MonoBehaviour {
	void Start () {
        rb = GetComponent<Rigidbody>();
        // Lowering the centre of mass 0.7 units helps keep the body from rolling over.
        rb.centerOfMass = new Vector3(0, -0.7f, 0);
	}
	
	void Update () {
        float currSpeed = Vector3.Dot(rb.velocity, transform.forward);

        // Drive force shrinks with speed: with motorForce 1000 at 10 units/s it is 5000 / 3 ≈
        // 1667.
        float force = motorForce * 5.0f / (1 + 0.2f * Mathf.Abs(currSpeed));

        // Speed is measured along the car's forward axis, so this cutoff applies only when moving
        // forward.
        if (currSpeed >= maxSpeed) {
            force = 0;
        }

        if (reverse.reverse == true) {
            force = -force;
        }

        float torque = throttle.val * force;
        float steer = controller.angle * steerForce;
        
        wheelFL.motorTorque = torque;
        wheelFR.motorTorque = torque;
        wheelRL.motorTorque = torque;
        wheelRR.motorTorque = torque;

        wheelFL.steerAngle = steer;
        wheelFR.steerAngle = steer;

        // Only the rear wheels get brake torque.
        if (brake.brake == true) {
            wheelRL.brakeTorque = brakeForce;
            wheelRR.brakeTorque = brakeForce;
        } else {
            wheelRL.brakeTorque = 0;
            wheelRR.brakeTorque = 0;
        }
	}

    public WheelCollider wheelFL;
    public WheelCollider wheelFR;
    public WheelCollider wheelRL;
    public WheelCollider wheelRR;

    public SteerController controller;
    public ThrottleController throttle;
    public ReverseController reverse;
    public BrakeController brake;

    public float motorForce = 1000;
    public float steerForce = 20;
    public float brakeForce = 50000;

    public float maxSpeed = 15;

    private Rigidbody rb;

    public Text lblSpeed;
    public Text lblForce;
}
