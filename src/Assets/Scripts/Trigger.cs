/*
 * Base trigger that forwards Player-tagged colliders' objects to virtual EnterHandler and
 * ExitHandler for subclasses to override; the base handlers do nothing.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}

	public virtual void EnterHandler(GameObject obj) {
	
	}

	public virtual void ExitHandler(GameObject obj) {
		
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			EnterHandler(other.gameObject);
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.tag == "Player") {
			ExitHandler(other.gameObject);
		}
	}
}
