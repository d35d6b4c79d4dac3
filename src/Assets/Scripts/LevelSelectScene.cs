/*
 * Builds the level-select screen from the LevelIcon children of the grid. It locks them all,
 * unlocks as many as the saved numUnlocked count, shows their saved stars, and fills
 * GameController.levels with name-to-index entries. StartLevel loads a level by its icon index.
 * OpenNextLevel raises the saved count from a video-finished callback and then rebuilds the
 * screen.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelectScene : MonoBehaviour {
	public LevelsGrid levelsGrid;
	public SceneLoader loader;
	LevelIcon[] levels;

	public Image levelImage;
	public Sprite[] images;

	public bool openAllLevels;

	void Start () {
		Init();
	}

	public void Init() {
		levels = levelsGrid.GetComponentsInChildren<LevelIcon>();
		int n = levels.Length;
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved count nothing is
		// unlocked unless openAllLevels is set.
		int numUnlocked = PlayerPrefs.GetInt("numUnlocked");
		if (openAllLevels) {
			numUnlocked = n;
		}
		for (int i = 0; i < n; i++) {
			levels[i].Lock();
		}
		for (int i = 0; i < numUnlocked && i < n; i++) {
			levels[i].UnLock();
			// Star keys are 1-based: the first icon reads numStars1.
			int numStars = PlayerPrefs.GetInt("numStars" + (i + 1));
			levels[i].SetStars(numStars);
		}
		if (GameController.levels == null) {
			GameController.levels = new Dictionary<string, int>();
		}
		GameController.levels.Clear();
		for (int i = 0; i < n; i++) {
			// If two icons share a level name, the first icon's index is kept.
			if (!GameController.levels.ContainsKey(levels[i].levelName)) {
				GameController.levels.Add(levels[i].levelName, i);
			}
		}

		if (images.Length > 0) {
			int randomImage = Random.Range(0, images.Length);
			levelImage.sprite = images[randomImage];
		}
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("FirstScene");
		}
	}

	public void StartLevel(int l) {
		if (l < 0 || l >= levels.Length) return;
		if (l > 0 && l < images.Length) {
			levelImage.sprite = images[l];
		}
		string levelName = levels[l].levelName;
		loader.LoadScene(levelName);
	}

	void DoOpen() {
		int numUnlocked = PlayerPrefs.GetInt("numUnlocked");
		numUnlocked++;
		PlayerPrefs.SetInt("numUnlocked", numUnlocked);
		Init();
	}

	public void OpenNextLevel() {
		// DoOpen is stored as the video-finished callback, so the unlock count rises when the ad
		// controller invokes it.
		AdsController.Instance().onVideoFinished = new AdsController.OnVideoFinished(DoOpen);
		AdsController.Instance().TryToShowVideoBanner();
	}
}
