/*
 * A trigger volume that reports the player reaching it: while the player's inCar flag matches this
 * one's, every enter and stay event calls Visit, which marks it visited and sends HandleVisit to
 * visitHandler. On shows the objective label for 3 seconds, and Off hides both the checkpoint and
 * the label.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(Rigidbody))]
public class CheckPoint : MonoBehaviour {
    public bool inCar = false;
    public bool visited = false;
    public bool active = false;

    public bool isFinish = false;

    public GameObject visitHandler;

    public string objective;
    public Text lblObjective;
    private float timer;

	void Start () {
        Collider c = GetComponent<Collider>();
        // A trigger with a kinematic, gravity-free body detects the player without being pushed or
        // falling.
        c.isTrigger = true;

        Rigidbody r = GetComponent<Rigidbody>();
        r.useGravity = false;
        r.isKinematic = true;
	}

    void Update() {
        if (timer > 0) {
            lblObjective.gameObject.SetActive(true);
            timer -= Time.deltaTime;
        } else {
            lblObjective.gameObject.SetActive(false);
        }
    }

    public void Visit() {
        visited = true;
        visitHandler.SendMessage("HandleVisit", this, SendMessageOptions.DontRequireReceiver);
    }

    public void On() {
        timer = 3;

        gameObject.SetActive(true);

        lblObjective.gameObject.SetActive(true);

        lblObjective.text = "Objective: " + objective;
    }

    public void Off() {
        gameObject.SetActive(false);

        lblObjective.gameObject.SetActive(false);
    }

    void OnTriggerEnter(Collider other) {
        Player player = other.GetComponent<Player>();
        if (player == null) {
            return;
        }
        if (player.inCar == inCar) {
            Visit();
        }
    }

    void OnTriggerStay(Collider other) {
        Player player = other.GetComponent<Player>();

        if (player == null) {
            return;
        }

        // This repeats on each physics step the player stays inside, so HandleVisit can arrive
        // many times.
        if (player.inCar == inCar) {
            Visit();
        }
    }

    void OnTriggerExit(Collider other) {
    }
}
