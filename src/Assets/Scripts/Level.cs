/*
 * Runs one level's route of checkpoints. Start resets every checkpoint and parking point, hides
 * all player cars, picks a random start checkpoint and places the first player car on it.
 * HandleVisit then advances the route each time a point is visited. numUsedCP counts the route
 * points handed out so far and is compared with difficulty to decide when the next target becomes
 * a parking point marked as the finish. The arrow is pointed at each new objective.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level : MonoBehaviour {
	public Arrow arrow;
	public GameObject[] playerСars;
	public GameObject[] npcСarPrefabs;
	public CheckPoint[] checkPoints;
	public CheckPoint[] parkingPoints;
	/// <summary>
	/// Indices into checkPoints already chosen, so random picks skip them.
	/// </summary>
	List<int> usedCheckPoints;
	public int difficulty = 0;
	int numUsedCP;
    
	void Start () {
		usedCheckPoints = new List<int>();

		for (int i = 0; i < checkPoints.Length; i++) {
			checkPoints[i].visited = false;
			checkPoints[i].active = false;
			checkPoints[i].isFinish = false;
			checkPoints[i].Off();
			checkPoints[i].visitHandler = gameObject;
		}

		for (int i = 0; i < parkingPoints.Length; i++) {
			parkingPoints[i].visited = false;
			parkingPoints[i].active = false;
			parkingPoints[i].isFinish = false;
			parkingPoints[i].Off();
			parkingPoints[i].visitHandler = gameObject;
		}

		for (int i = 0; i < playerСars.Length; i++) {
			playerСars[i].SetActive(false);
		}
		
		if (checkPoints.Length < 1) return;
		// difficulty is treated as at least 1; with 1, the start checkpoint itself is marked as
		// the finish.
		if (difficulty < 1) difficulty = 1;
		int startPointNumber = Random.Range(0, checkPoints.Length);
		while(usedCheckPoints.Contains(startPointNumber)) {
			startPointNumber = Random.Range(0, checkPoints.Length);
		}
		usedCheckPoints.Add(startPointNumber);
		numUsedCP++;
		if (numUsedCP >= difficulty || numUsedCP >= checkPoints.Length) {
			checkPoints[startPointNumber].isFinish = true;
		}
		checkPoints[startPointNumber].active = true;
		checkPoints[startPointNumber].objective = "Steal the car.";
		checkPoints[startPointNumber].On();
		GameObject playerCar = playerСars[0];
		playerCar.SetActive(true);
		playerCar.transform.position = checkPoints[startPointNumber].transform.position;
		playerCar.transform.rotation = checkPoints[startPointNumber].transform.rotation;
        
		arrow.target = checkPoints[startPointNumber].transform;
	}
	
	void Update () {
		
	}

	/// <summary>
	/// Called with the visited CheckPoint passed as an object; it is turned off and marked visited
	/// before the next target is chosen.
	/// </summary>
	public void HandleVisit(object _checkPoint) {
		CheckPoint cp = (CheckPoint)_checkPoint;
		cp.active = false;
		cp.visited = true;
		cp.Off();
		if (cp.isFinish) {
			GameController.Instance().Finish();
		}
		else {
			int nextTargetNumber = 0;
			CheckPoint nextTarget;
			numUsedCP++;
			// Example with difficulty 3 and five checkpoints: Start makes numUsedCP 1, and the
			// first visit makes it 2 and picks another checkpoint. The second visit makes it 3 and
			// picks a random parking point flagged isFinish, and visiting that point calls Finish.
			if (numUsedCP >= difficulty || numUsedCP >= checkPoints.Length) {
				nextTargetNumber = Random.Range(0, parkingPoints.Length);
				nextTarget = parkingPoints[nextTargetNumber];
				nextTarget.isFinish = true;
			}
			else {
				nextTargetNumber = Random.Range(0, checkPoints.Length);
				while(usedCheckPoints.Contains(nextTargetNumber)) {
					nextTargetNumber = Random.Range(0, checkPoints.Length);
				}
				usedCheckPoints.Add(nextTargetNumber);
				nextTarget = checkPoints[nextTargetNumber];
				nextTarget.isFinish = false;
			}
			nextTarget.active = true;
			nextTarget.On();
			arrow.target = nextTarget.transform;
		}
	}
}
