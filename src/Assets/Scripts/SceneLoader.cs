/*
 * Raises a loading panel above its siblings and loads a scene asynchronously, passing the
 * operation's progress to the progress bar each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour {
	public RectTransform loadMenu;
	public ProgressBar progress;

	void Awake() {
		
	}

	void Start () {
		loadMenu.gameObject.SetActive(false);
	}
	
	void Update () {
		
	}

	public void LoadScene(string name) {
		StartCoroutine(LoadSceneCoroutine(name));
		progress.SetMin(0);
		// A range of 0 to 1 matches the range of AsyncOperation.progress.
		progress.SetMax(1);
	}
	
	IEnumerator LoadSceneCoroutine(string name) {
		loadMenu.gameObject.SetActive(true);
		loadMenu.transform.SetAsLastSibling();

		AsyncOperation ao = Application.LoadLevelAsync(name);
		while (!ao.isDone) {
			progress.SetVal(ao.progress);
			yield return null;
		}
	}
}
