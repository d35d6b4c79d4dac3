/*
 * Registers Open as the video-finished callback, so a rewarded video started by OpenLevel and
 * watched to the end unlocks lvl2, then lvl3, saving the flag and loading Lvl.
 */
using UnityEngine;

public class OpenNextLevel : MonoBehaviour {
	void Start () {
        AdsController.Instance().onVideoFinished = Open;
	}
	
	void Update () {
	
	}

    public void OpenLevel() {
        AdsController.Instance().TryToShowVideoBanner();
    }

    public void Open() {
        if (PlayerPrefs.GetInt("lvl2") != 1) {
            PlayerPrefs.SetInt("lvl2", 1);
            Application.LoadLevel("Lvl");
            return;
        }

        if (PlayerPrefs.GetInt("lvl3") != 1) {
            PlayerPrefs.SetInt("lvl3", 1);
            Application.LoadLevel("Lvl");
            return;
        }
    }
}
