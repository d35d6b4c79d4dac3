/*
 * Component holding a public inCar flag; its Start and Update are empty.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public bool inCar;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
