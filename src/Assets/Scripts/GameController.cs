/*
 * Runs a level's pause, finish and fail flow, and keeps progress in PlayerPrefs under "total"
 * (earnings) and "numUnlocked". Start unfreezes time, hides both menus and looks up the level
 * number. Update toggles pausing on Escape. Finish and GameOver freeze time, stop all audio and
 * show the result menu. Level order comes from the static levels map of scene name to number.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public Timer timer;
	public PlayerCar car;
	public WinFailMenu winFailMenu;
	public PauseMenu pauseMenu;
	/// <summary>
	/// Stays 0 when levels is null or lacks this scene's name.
	/// </summary>
	int levelNumber;
	public static Dictionary<string, int> levels;
    private static GameController instance;

    public static GameController Instance() {
        if (instance == null) {
            GameObject controller = new GameObject("GameController");
            instance = controller.AddComponent<GameController>();
        }
        return instance;
    }

    void Awake() {
        if (instance != null) {
            Destroy(this);
        }
        else {
            instance = this;
        }
    }

	void Start () {
		// Time scale carries over between scene loads, so each level has to unfreeze it itself.
		Time.timeScale = 1;
		winFailMenu.gameObject.SetActive(false);
		pauseMenu.gameObject.SetActive(false);
		if (levels != null && levels.ContainsKey(Application.loadedLevelName)) {
			levelNumber = levels[Application.loadedLevelName];
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Update still runs at time scale 0, so Escape keeps working while paused.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (pauseMenu.gameObject.activeSelf) {
				SelectLevelMenu();
			}
			else {
				Pause();
			}
		}
	}

	public void GameOver() {
		Time.timeScale = 0;
		var sounds = FindObjectsOfType<AudioSource>();
		foreach (var sound in sounds) {
			sound.Stop();
		}
		int totalEarnings = PlayerPrefs.GetInt("total");
		winFailMenu.gameObject.SetActive(true);
		winFailMenu.ShowFail(totalEarnings);
	}

	public void Finish() {
		Time.timeScale = 0;
		timer.Pause();
		winFailMenu.gameObject.SetActive(true);
		var sounds = FindObjectsOfType<AudioSource>();
		foreach (var sound in sounds) {
			sound.Stop();
		}
		// Example: a timer value of 25.7 and 3 lifes give 25 + 30 = 55.
		int currEarnings = (int)timer.timer + car.lifes * 10;
		int totalEarnings = PlayerPrefs.GetInt("total");
		totalEarnings += currEarnings;
		PlayerPrefs.SetInt("total", totalEarnings);
		winFailMenu.ShowWin(currEarnings, totalEarnings);
		OpenNextLevel(levelNumber + 1);
	}
	
	public void Restart() {
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void SelectLevelMenu() {
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelectScene");
	}

	public void PlayNext() {
		if (levels == null) return;
		int nextLevelNumber = levelNumber + 1;
		string nextLevelName = string.Empty;
		foreach (var level in levels) {
			if (level.Value == nextLevelNumber) {
				nextLevelName = level.Key;
			}
		}
		int unLocked = PlayerPrefs.GetInt("numUnlocked");
		// Loads only if numUnlocked exceeds the next number and some scene maps to it.
		if (unLocked > nextLevelNumber && nextLevelName != string.Empty) {
			Application.LoadLevel(nextLevelName);
		}
	}

	void OpenNextLevel(int l) {
		if (levels == null) return;
		int unLocked = PlayerPrefs.GetInt("numUnlocked");
		// Example: with 5 levels, numUnlocked 3 and l 3, numUnlocked becomes 4.
		if (unLocked <= l && l < levels.Count) {
			PlayerPrefs.SetInt("numUnlocked", unLocked + 1);
		}
	}

	public void Pause() {
		Time.timeScale = 0;
		pauseMenu.gameObject.SetActive(true);
	}

	public void Resume() {
		Time.timeScale = 1;
		pauseMenu.gameObject.SetActive(false);
	}
}
