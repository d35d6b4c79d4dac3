/*
 * Makes its object a trigger sensor by ensuring a trigger SphereCollider of radius 1 and a
 * kinematic, gravity-free Rigidbody, adding either when missing, so trigger events fire without
 * physics moving it.
 */
using UnityEngine;

public class Sensor : MonoBehaviour {
	void Start () {
		SphereCollider c = this.gameObject.GetComponent<SphereCollider>();
		if (c == null) {
			c = this.gameObject.AddComponent<SphereCollider>();
		}
		c.isTrigger = true;
		c.radius = 1; 

		Rigidbody r = this.gameObject.GetComponent<Rigidbody>();
		if (r == null) {
			r = this.gameObject.AddComponent<Rigidbody>();
		}
		r.useGravity = false;
		r.isKinematic = true;
	}
	
	void Update () {
	
	}
}
