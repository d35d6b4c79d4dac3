/*
 * Counts timer seconds down on a ProgressBar ranged from 0 to the starting time. At zero it pauses
 * itself and calls GameOver; Pause and Play stop and resume the countdown.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public ProgressBar timerBar;
	public float timer;
	public float good;
	public float best;

	bool paused = false;

	// Use this for initialization
	void Start () {
		timerBar.SetMin(0);
		timerBar.SetMax(timer);
		timerBar.SetVal(timer);
	}
	
	// Update is called once per frame
	void Update () {
		if (paused) return;
		timer -= Time.deltaTime;
		if (timer <= 0) {
			// Pausing here keeps GameOver from being called again on the next frame.
			paused = true;
			timer = 0;
			GameController.Instance().GameOver();
		}
	}

	public void Pause() {
		paused = true;
	}

	public void Play() {
		paused = false;
	}

	void OnGUI() {
		timerBar.SetVal(timer);
	}
}
