/*
 * Menu scene script: on first launch it seeds saved progress, then sends Escape to a quit
 * confirmation and Play to the level select scene.
 */
using UnityEngine;

public class FirstScene : MonoBehaviour {
    public RectTransform confirmWindow;

	void Start () {
        int hasPlayedBefore = PlayerPrefs.GetInt("notFirstLaunch");

        // GetInt returns 0 when the key is missing, so this runs once; it unlocks one level and
        // sets the stars of levels 1 to 15 to zero.
        if (hasPlayedBefore == 0)
        {
            PlayerPrefs.SetInt("numUnlocked", 1);
            PlayerPrefs.SetInt("numScenes", 10);
            PlayerPrefs.SetInt("notFirstLaunch", 1);

            for (int i = 0; i < 15; i++)
            {
                PlayerPrefs.SetInt("numStars" + (i + 1), 0);
            }
        }

        HideConfirmWindow();
	}

    public void HideConfirmWindow() {
        confirmWindow.gameObject.SetActive(false);
    }
	
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (confirmWindow.gameObject.activeSelf == false)
            {
                confirmWindow.gameObject.SetActive(true);
            } else {
                Exit();
            }
        }
	}

    public void Play() {
        Application.LoadLevel("LevelSelectScene");
    }

    public void Exit()
    {
        Application.Quit();
    }
}
