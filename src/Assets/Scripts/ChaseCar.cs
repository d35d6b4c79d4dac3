/*
 * Keeps this object 7 units behind the target at its own height, facing the target by yaw only,
 * and takes one life from the target's PlayerCar every 3 seconds it stays below 0.5 speed.
 */
using UnityEngine;

public class ChaseCar : MonoBehaviour {
	void Start () {
	
	}

    /// <summary>
    /// Null is ignored and any previous target is kept; a missing Rigidbody or PlayerCar only turns
    /// off the life penalty.
    /// </summary>
    public void SetTarget(Transform t) {
        if (t == null) {
            return;
        }

        target = t;
        rb = t.GetComponent<Rigidbody>();
        car = t.GetComponent<PlayerCar>();
    }
	
	void Update () {
        if (timer > 0) {
            timer -= Time.deltaTime;
        }

        if (target != null) {
            Vector3 pos = target.position - target.forward * 7;
            Vector3 rot = new Vector3();

            pos.y = transform.position.y;

            transform.position = pos;

            transform.LookAt(target);

            rot = transform.rotation.eulerAngles;
            rot.x = 0;
            rot.z = 0;

            transform.rotation = Quaternion.Euler(rot);

            if (rb == null || car == null) {
                return;
            }

            float vel = rb.velocity.magnitude;

            if (vel < 0.5f) {
                if (timer <= 0) {
                    car.lifes -= 1;
                    timer = 3;
                }
            }
        }
	}

    private Transform target;
    private Rigidbody rb;
    private PlayerCar car;

    private float timer = 0f;
}
