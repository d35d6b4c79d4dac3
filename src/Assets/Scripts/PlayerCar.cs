/*
 * Shows the car's remaining lifes on a ProgressBar ranged from 0 to the starting count, and calls
 * GameOver on every frame while lifes is zero or below.
 */
using UnityEngine;

public class PlayerCar : MonoBehaviour {
	public int lifes = 10;
	public ProgressBar lifeBar;

	public bool underChase;

	void Start () {
		lifeBar.SetMin(0);
		lifeBar.SetMax(lifes);
		lifeBar.SetVal(lifes);
	}
	
	void Update () {
		if (lifes <= 0) {
			lifes = 0;
			GameController.Instance().GameOver();
		}
	}

	void OnGUI() {
		lifeBar.SetVal(lifes);
	}
}
