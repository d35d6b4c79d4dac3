/*
 * Stops the linked CarAI while a Player is inside this trigger and lets it move again when the
 * Player leaves; other objects are ignored.
 */
using UnityEngine;

public class NPCCarTrigger : Trigger {
	void Start () {
	
	}
	
	void Update () {
	
	}

    public override void EnterHandler(GameObject obj) {
        Player player = obj.GetComponent<Player>();
        if (player == null) {
            return;
        }
        car.canMove = false;
    }

    public override void ExitHandler(GameObject obj) {
        Player player = obj.GetComponent<Player>();
        if (player == null) {
            return;
        }
        car.canMove = true;
    }

    public CarAI car;
}
