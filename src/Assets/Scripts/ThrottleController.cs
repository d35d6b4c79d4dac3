/*
 * Touch throttle whose val eases toward 1 while pressed and toward 0 after release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ThrottleController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public float val = 0f;
	bool touchStarted;

	void Start () {
	
	}
	
	void Update () {
		float delta = 30 * Time.deltaTime;
		
		// k = 0.9^(30·dt) closes 10% of the gap every 1/30 s at any frame rate; holding from 0
		// gives about 0.96 after one second.
		float k = Mathf.Pow(0.9f, delta);
		
		if (touchStarted) {
			val = k * val + (1 - k) * 1f;
		}
		else {
			val = k * val;
		}
	}

	#region IPointerDownHandler implementation
	
	public void OnPointerDown (PointerEventData data)
	{
		touchStarted = true;
	}
	
	#endregion

	#region IPointerUpHandler implementation
	
	public void OnPointerUp (PointerEventData data)
	{
		touchStarted = false;
	}
	
	#endregion
}
