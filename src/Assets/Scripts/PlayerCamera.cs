/*
 * Chase camera for a CharacterController: LateUpdate places it distance behind the player and
 * eases yaw and height toward the player's heading, while Update widens the field of view with
 * speed and eases a roll angle from sideways velocity.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour {
    void Start() {
        if (!player) {
            return;
        }

        if (controller == null) {
            controller = player.GetComponent<CharacterController>();
        }

        cam = GetComponent<Camera>();
    }

    void Update() {
        if (!player) {
            return;
        }

        // Sideways speed times 2 is capped at 35 either way and eased in, so 10 units per second
        // sideways targets 20 degrees, which LateUpdate later clamps to 10 of roll.
        tiltAngle = Mathf.Lerp(tiltAngle, Mathf.Clamp(player.InverseTransformDirection(controller.velocity).x * 2f, -35f, 35f), Time.deltaTime * 2);

        if (!cam) {
            cam = GetComponent<Camera>();
        }

        // The FOV reaches maximumFOV at speed 50, since 50 * 3 / 150 = 1, and Lerp clamps any
        // higher speed.
        cam.fieldOfView = Mathf.Lerp(minimumFOV, maximumFOV, controller.velocity.magnitude * 3 / 150);
    }

    void LateUpdate() {
        if (!player || !controller) {
            return;
        }

        float velocity = controller.transform.InverseTransformDirection(controller.velocity).z * 3;

        float wantedRotationAngle = player.eulerAngles.y;
        float wantedHeight = player.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Reversing faster than about 0.67 units per second (here scaled by 3) turns the wanted
        // yaw by 180, so the camera swings in front of the car.
        if (velocity < -2f) {
            wantedRotationAngle = player.eulerAngles.y + 180f;
        }

        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);

        transform.position = player.position;
        transform.position -= currentRotation * Vector3.forward * distance;
        transform.position = new Vector3(transform.position.x, currentHeight + defaultHeight, transform.position.z);
        transform.LookAt(new Vector3(player.position.x, player.position.y + heightOffset, player.position.z));

        // Keeps the pitch and yaw from LookAt and replaces the roll with the clamped tilt.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Mathf.Clamp(tiltAngle, -10f, 10f));
    }

    public Transform player;
    public CharacterController controller;

    public float distance = 10f;
    public float height = 5f;
    public float heightOffset = 0.75f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;
    public float minimumFOV = 50f;
    public float maximumFOV = 70f;
    public float maximumTilt = 15f;

    private Camera cam;
    private float defaultHeight;
    private float tiltAngle;
}
