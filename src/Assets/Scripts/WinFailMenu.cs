/*
 * Switches one result panel between win and fail. ShowWin shows the excellent view, the next-level
 * button and the earnings. ShowFail shows the fail view, hides that button and reports zero
 * earnings.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinFailMenu : MonoBehaviour {
	public RectTransform excellent, fail;
	public Image[] stars;
	public Button btnNext;
	public Sprite fullStar, emptyStar;
	public Text lblEarning, lblTotalEarnings;

	void Start () {
		
	}
	
	void Update () {
		
	}

	void SetEarnings(int earning, int totalEarnings) {
		// Example: 55 and 210 read "Earning: 55 $" and "Total Earnings: 210 $".
		lblEarning.text = "Earning: " + earning + " $";
		lblTotalEarnings.text = "Total Earnings: " + totalEarnings + " $";
	}

	public void ShowWin(int earning, int totalEarnings) {
		excellent.gameObject.SetActive(true);
		fail.gameObject.SetActive(false);
		this.gameObject.SetActive(true);
		btnNext.gameObject.SetActive(true);
		SetEarnings(earning, totalEarnings);
	}

	public void ShowFail(int totalEarnings) {
		excellent.gameObject.SetActive(false);
		fail.gameObject.SetActive(true);
		this.gameObject.SetActive(true);
		btnNext.gameObject.SetActive(false);
		SetEarnings(0, totalEarnings);
	}

	public void Hide() {
		this.gameObject.SetActive(false);
	}
}
