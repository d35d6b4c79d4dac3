/*
 * Keeps a camera trailing a target at a fixed offset in the target's local frame, easing its
 * position and rotation toward that pose every frame and physics step. Start adds a Rigidbody and
 * a small sphere collider so the camera can register collisions. A collision records the average
 * contact point and freezes the follow motion; the camera then only turns toward the target until
 * the target is at least the offset length away from that point.
 */
using UnityEngine;

public class CameraFollower : MonoBehaviour {
	void Start () {
        if (GetComponent<Camera>() == null) {
            Destroy(this);
            return;
        }

        // The length of the offset is the distance the target must reach from the contact point
        // before following resumes.
        dist = distance.magnitude;

        rb = GetComponent<Rigidbody>();
        if (rb == null) {
            rb = gameObject.AddComponent<Rigidbody>();
        }
        
        // Gravity is turned off so the added Rigidbody does not make the camera fall.
        rb.useGravity = false;
        rb.mass = 1;

        mCollider = GetComponent<Collider>();
        if (mCollider == null) {
            mCollider = gameObject.AddComponent<SphereCollider>();
        }
        
        (mCollider as SphereCollider).radius = 0.2f;
	}

    void FixedUpdate() {
        if (collide == true) {
            if ((target.position - point).magnitude >= dist) {
                collide = false;
            } else {
                transform.LookAt(target);
            }
        }

        if (collide == false) {
            // Frame-rate-dependent easing factor: at a 0.02 s step it is 1 - 1/1.2 ≈ 0.17 of the
            // remaining gap, so larger steps close more of it.
            float blend = 1 - 1 / (1 + 10 * Time.fixedDeltaTime);
            transform.position = Vector3.Slerp(transform.position, target.position + target.rotation * distance, blend);

            Quaternion rot = transform.rotation;
            transform.LookAt(target);

            // The rotation uses a weaker factor (≈0.06 at 0.02 s), so turning lags behind
            // movement.
            blend = 1 - 1 / (1 + 3 * Time.fixedDeltaTime);
            transform.rotation = Quaternion.Slerp(rot, transform.rotation, blend);
        }
    }

	void Update () {
        if (collide == true) {
            if ((target.position - point).magnitude >= dist) {
                collide = false;
            } else {
                transform.LookAt(target);
            }
        }

        if (collide == false) {
            float blend = 1 - 1 / (1 + 10 * Time.deltaTime);

            transform.position = Vector3.Slerp(transform.position, target.position + target.rotation * distance, blend);

            Quaternion rot = transform.rotation;
            transform.LookAt(target);

            blend = 1 - 1 / (1 + 3 * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(rot, transform.rotation, blend);
        }
	}

    void OnCollisionEnter(Collision collision) {
        point = Vector3.zero;
        foreach(ContactPoint c in collision.contacts) {
            point += c.point;
        }
        // Dividing the summed contact points by their count gives their average.
        point /= collision.contacts.Length;

        collide = true;
    }

    void OnCollisionExit(Collision collisionInfo) {
        collide = false;
    }

    public Transform target;
    public Vector3 distance;

    private float dist;
    private Collider mCollider;
    private Rigidbody rb;

    private Vector3 point;
    private bool collide = false;
}
