/*
 * Shows an enter button while a Player stands in this trigger, and on EnterCar marks the player as
 * in the car, sends "Action" to the car object and swaps the on-foot menu for the in-car menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarEnter : Trigger {
	void Start () {
        getInButton.gameObject.SetActive(false);
        inTheCarMenu.gameObject.SetActive(false);
        notInCarMenu.gameObject.SetActive(true);
	}
	
	void Update () {
	
	}

    public void EnterCar() {
        if (car == null) {
            return;
        }

        if (player != null) {
            player.inCar = true;
        }

        car.SendMessage("Action", SendMessageOptions.DontRequireReceiver);

        getInButton.gameObject.SetActive(false);

        notInCarMenu.gameObject.SetActive(false);
        inTheCarMenu.gameObject.SetActive(true);
    }

    public override void EnterHandler(GameObject obj) {
        Player other = obj.GetComponent<Player>();
        if (other != null) {
            player = other;
            // The button is offered only to a player who is not already in a car.
            if (player.inCar == false) {
                getInButton.gameObject.SetActive(true);
            }
        }
    }

    public override void ExitHandler(GameObject obj) {
        if (obj.GetComponent<Player>() != null) {
            getInButton.gameObject.SetActive(false);
            player = null;
        }
    }

    public RCCEnterExitCar car;
    public Button getInButton;
    public PlayerMoveController playerMoveController;
    public RectTransform inTheCarMenu;
    public RectTransform notInCarMenu;

    private Player player;
}
