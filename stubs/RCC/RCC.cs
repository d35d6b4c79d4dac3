// Stand-in for the Realistic Car Controller plug-in: a small working replacement holding only what the game calls.
using UnityEngine;

// A touch control's share of full input; the steering wheel writes it.
public class RCCUIController : MonoBehaviour {
    public float input;
}

// Follows playerCar from behind at distance and height, looking at it raised by heightOffset.
public class RCCCarCamera : MonoBehaviour {
    public Transform playerCar;
    public Rigidbody playerRigid;
    public float distance = 6;
    public float height = 2;
    public float heightOffset = 1;

    void LateUpdate() {
        if (playerCar == null) return;
        transform.position = playerCar.position - playerCar.forward * distance + Vector3.up * height;
        transform.LookAt(playerCar.position + Vector3.up * heightOffset);
    }
}

// The Action message seats the player in the car, where it rides along as the car's child; the next takes it out.
public class RCCEnterExitCar : MonoBehaviour {
    public GameObject player;
    bool playerInCar;

    void Action() {
        playerInCar = !playerInCar;
        player.transform.SetParent(playerInCar ? transform : null);
        player.transform.position = playerInCar ? transform.position : transform.position - transform.right * 2;
    }
}
