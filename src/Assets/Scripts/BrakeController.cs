/*
 * Exposes brake as true while a UI pointer is held down on this element and false once it is
 * released.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BrakeController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	void Start () {
	
	}
	
	void Update () {
	}

    public void OnPointerDown(PointerEventData data) {
        brake = true;
    }

    public void OnPointerUp(PointerEventData data) {
        brake = false;
    }
    public bool brake;
}
