/*
 * Level-select tile showing a row of star images and a locked or unlocked state; Awake starts
 * every tile with zero stars and locked, and the scene later unlocks it and sets its stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIcon : MonoBehaviour {
	public Image[] stars;
	public Sprite fullStar, emptyStar;
	public Image lockImage;
	public Button button;
	public Text label;

	public string levelName;

	void Awake() {
		SetStars(0);
		Lock();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Clamps n into 0..stars.Length, then fills the first n stars and empties the rest; n = 5 with
	/// three stars shows three full.
	/// </summary>
	public void SetStars(int n) {
		if (n < 0) n = 0;
		if (n > stars.Length) n = stars.Length;
		for (int i = 0; i < n; i++) {
			stars[i].sprite = fullStar;
		}
		for (int i = n; i < stars.Length; i++) {
			stars[i].sprite = emptyStar;
		}
	}

	public void Lock() {
		label.gameObject.SetActive(false);
		lockImage.gameObject.SetActive(true);
		button.interactable = false;
	}

	public void UnLock() {
		label.gameObject.SetActive(true);
		lockImage.gameObject.SetActive(false);
		button.interactable = true;
	}
}
