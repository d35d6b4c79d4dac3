/*
 * Any collider entering this trigger ends the level through GameController.
 */
using UnityEngine;

public class Finisher : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}

    public void OnTriggerEnter(Collider other) {
        GameController.Instance().Finish();
    }
}
