/*
 * Node in a doubly linked path of waypoints, hidden at Start, that gives a position and a facing
 * near itself from a parameter t in -1..1. Both methods read next and prev, so a node needs both
 * links before they are called.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour {
	public WayPoint next, prev;

	// Use this for initialization
	void Start () {
		Renderer r = GetComponent<Renderer>();
		if (r != null) r.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

	public Vector3 GetPosition(float t) {
		if (t < -1) t = -1;
		if (t > 1) t = 1;
		// Positive t interpolates toward next, so 0.5 is the midpoint to it; negative t blends
		// between prev and this node, with -t as the weight toward this node.
		if (t == 0) return this.transform.position;
		if (t > 0) 
			return Vector3.Lerp(this.transform.position, next.transform.position, t);
		else 
			return Vector3.Lerp(prev.transform.position, this.transform.position, -t);
	}

	public Quaternion GetRotation(float t) {
		Vector3 nextVector = next.transform.position - this.transform.position;
		Vector3 prevVector = this.transform.position - prev.transform.position;
		Vector3 fullVector = next.transform.position - prev.transform.position;
		
		nextVector.Normalize();
		prevVector.Normalize();
		fullVector.Normalize();
		
		Vector3 direction;
		// t = 0 faces along the prev-to-next chord, and other values blend the chord with the
		// outgoing or incoming segment; Vector3.Lerp clamps its weight to 0..1, so t is not
		// clamped here.
		if (t == 0) direction = fullVector;
		else if (t > 0) 
			direction = Vector3.Lerp(fullVector, nextVector, t);
		else 
			direction = Vector3.Lerp(prevVector, fullVector, -t);
		
		return Quaternion.LookRotation(direction, Vector3.up);
	}
}
