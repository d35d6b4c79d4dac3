/*
 * Turns a press on an on-screen joystick into axisX and axisY in the range -1 to 1. While the
 * press is held, Update reads the pointer's offset from the control's start position, scales it by
 * the radius and moves the knob to match. On release, the knob recenters and both axes reset to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerMoveController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public RectTransform joystick;

	public float axisX = 0f, axisY = 0f;
	
	bool touchStarted;
	PointerEventData pointer;
	Vector2 controllerOrigin;

	RectTransform rt;

	float radius;
	
	// Use this for initialization
	void Start () {
		rt = GetComponent<RectTransform>();
		if (rt == null) {
			Destroy(this);
			return;
		}
		controllerOrigin = rt.position;
		radius = rt.rect.height * 0.5f; 
	}
	
	// Update is called once per frame
	void Update () {
		if (touchStarted) {
			Vector2 dir = pointer.position - controllerOrigin;
			float mag = dir.magnitude;
			// An offset of 0.01 or less keeps the previous axis values.
			if (mag > 0.01f) {
				dir.Normalize();
				// Example: with a radius of 50, an offset of 25 gives length 0.5, and 100 is
				// clamped to length 1.
				if (mag > radius) mag = radius;
				dir *= mag / radius;
				axisX = dir.x;
				axisY = dir.y;
				joystick.position = new Vector3(controllerOrigin.x + axisX * radius,
				                                controllerOrigin.y + axisY * radius, 0);
			}
		}
		else {
			joystick.position = rt.position;
			axisX = 0;
			axisY = 0;
		}
	}

	#region IPointerDownHandler implementation
	public void OnPointerDown (PointerEventData data)
	{
		touchStarted = true;
		pointer = data;
	}
	#endregion

	#region IPointerUpHandler implementation

	public void OnPointerUp (PointerEventData data)
	{
		touchStarted = false;
	}
	#endregion
}
