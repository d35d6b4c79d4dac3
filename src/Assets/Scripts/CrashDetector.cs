/*
 * Takes one life from car whenever a collision with relative speed above 5 begins, unless its
 * first contact is on this object's parent.
 */
using UnityEngine;

public class CrashDetector : MonoBehaviour {
    public PlayerCar car;
    private int collisionForceLimit = 5;

    void Start () {
	    // Falls back to a PlayerCar on the same object.
	    if (car == null) {
            car = GetComponent<PlayerCar>();
        }
	}
	
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision) {
        if (collision.contacts.Length > 0) {
            if (collision.relativeVelocity.magnitude > collisionForceLimit) {
                if (collision.contacts[0].thisCollider.gameObject.transform == transform.parent) {
                    return;
                }

                if (car != null) {
                    car.lifes -= 1;
                }
            }
        }
    }
}
