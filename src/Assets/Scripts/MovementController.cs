/*
 * Drives an Animator's Speed and Direction floats, from the raw Unity axes when no
 * PlayerMoveController is set, otherwise from that controller's axes shaped and then eased each
 * frame.
 */
using UnityEngine;

public class MovementController : MonoBehaviour {
	public Animator animator;
	public PlayerMoveController input;

	float v;
	float h;

	void Start () {
	
	}
	
	void Update () {
		if (animator == null) return;

		if (input == null) {
			v = Input.GetAxis("Vertical");
			h = Input.GetAxis("Horizontal");
		}
		else {
			float axisY = input.axisY;
			float axisX = input.axisX;
			// Vertical input beyond ±0.3 snaps to full ±1; values between pass unchanged.
			if (axisY > 0.3f) axisY = 1;
			else if (axisY < -0.3f) axisY = -1;

			// Horizontal input has a ±0.2 dead zone, and the rest is shifted toward zero by 0.2,
			// so 0.5 becomes 0.3.
			if (axisX < 0.2f && axisX > -0.2f) axisX = 0;
			if (axisX > 0) axisX -= 0.2f;
			if (axisX < 0) axisX += 0.2f;

			// v and h move toward their targets at 2 units per second and snap once within 0.1, so
			// going from 0 to 1 takes about 0.45 s.
			float dt = 2f * Time.deltaTime;
			if (v < axisY) {
				if (v + dt < axisY) {
					v += dt;
				}
				else {
					v = axisY;
				}
			}
			else if (v - dt > axisY) {
				v -= dt;
			}
			else {
				v = axisY;
			}

			if (h < axisX) {
				if (h + dt < axisX) {
					h += dt;
				}
				else {
					h = axisX;
				}
			}
			else if (h - dt > axisX) {
				h -= dt;
			}
			else {
				h = axisX;
			}

			if (Mathf.Abs(axisY - v) < 0.1f) v = axisY;
			if (Mathf.Abs(axisX - h) < 0.1f) h = axisX;
		}
		animator.SetFloat("Speed", v);
		animator.SetFloat("Direction", h);
	}
}
