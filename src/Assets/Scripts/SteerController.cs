/*
 * On-screen steering wheel. While a pointer is held, it adds up the signed angle the pointer
 * sweeps around the wheel's origin, clamps it to ±range degrees, rotates the wheel image, and
 * writes the normalised amount into the right or left RCCUIController. After release, the angle
 * decays back toward zero.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SteerController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	bool touchStarted;
	PointerEventData pointer;
	Vector2 controllerOrigin = new Vector2();
	public float range = 180;
	public float angle;
	Vector2 lastVector;
	RectTransform rt;

	public RCCUIController left, right;

	void Start () {
		rt = GetComponent<RectTransform>();
		if (rt == null) {
			Destroy(this);
			return;
		}
		controllerOrigin = rt.position;
	}
	
	void Update () {
		float delta = 30 * Time.deltaTime;
		if (touchStarted) {
			Vector2 newVector = pointer.position - controllerOrigin;
			if (newVector.magnitude > 0.01f) {
				newVector.Normalize();
				// The z of Cross(new, last) is the sine of this frame's sweep, positive for
				// clockwise motion; Asin turns it into radians, limited to ±π/2 per frame.
				float turn = Vector3.Dot(new Vector3(0, 0, 1), Vector3.Cross(new Vector3(newVector.x, newVector.y, 0), 
				                                                        new Vector3(lastVector.x, lastVector.y, 0)));
				turn = Mathf.Asin(turn);
				angle += turn;
				lastVector = newVector;
			}
		}
		else {
			// Without a touch the angle shrinks by a factor of 0.8 every 1/30 s, independent of
			// frame rate.
			float k = Mathf.Pow(0.8f, delta);
			angle = k * angle;
		}
		
		if (angle > Mathf.PI * range / 180)
			angle = Mathf.PI * range / 180;
		if (angle < -Mathf.PI * range / 180)
			angle = -Mathf.PI * range / 180;

		rt.rotation = Quaternion.Euler(0, 0, -angle * 180 / Mathf.PI);

		if (angle > 0) {
			left.input = 0;
			// With range 180, an angle of π/2 gives right.input 0.5, and the left input is held at
			// 0.
			right.input = angle / (Mathf.PI * range / 180);
		}
		else {
			right.input = 0;
			left.input = -angle / (Mathf.PI * range / 180);
		}
	}

	#region IPointerDownHandler implementation
	public void OnPointerDown (PointerEventData data)
	{
		touchStarted = true;
		pointer = data;
		lastVector = pointer.position - controllerOrigin;
		// A press within 0.01 of the origin gives no direction, so it starts no drag.
		if (lastVector.magnitude < 0.01f) {
			touchStarted = false;
		}
		else {
			lastVector.Normalize();
		}
	}
	#endregion

	#region IPointerUpHandler implementation
	public void OnPointerUp (PointerEventData data)
	{
		touchStarted = false;
	}
	#endregion
}
