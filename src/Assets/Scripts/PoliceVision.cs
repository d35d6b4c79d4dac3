/*
 * Police car's vision trigger. The first Player-tagged car that is not already under chase gets
 * flagged and becomes the police car's target. Its child RCCCarCamera is switched to follow the
 * police car at a fixed distance and height, and this component is disabled.
 */
using UnityEngine;

public class PoliceVision : MonoBehaviour {
	public ChaseCar policeCar;

	void Start () {
		
	}
	
	void Update () {
		
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			PlayerCar playerCar = other.GetComponent<PlayerCar>();
			if (playerCar == null || playerCar.underChase) return;
			playerCar.underChase = true;
			policeCar.SetTarget(other.gameObject.transform);
			this.enabled = false;
			RCCCarCamera camera = other.GetComponentInChildren<RCCCarCamera>();
			if (camera != null) {
				camera.playerCar = policeCar.gameObject.transform;
				camera.playerRigid = policeCar.GetComponent<Rigidbody>();
				camera.distance = 7;
				camera.height = 3;
				camera.heightOffset = 2.5f;
			}
		}
	}

	void OnTriggerExit(Collider other) {
	
	}
}
