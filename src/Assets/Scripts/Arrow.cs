/*
 * Turns this object toward target every frame and does nothing while target is null.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
        if (target == null) {
            return;
        }
        transform.LookAt(target);
	}

    public Transform target;
}
