/*
 * Opens one of two configured URLs, for buttons wired to Go or Go2.
 */
using UnityEngine;

public class GoToURL : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}

    public void Go() {
        Application.OpenURL(url);
    }

    public void Go2() {
        Application.OpenURL(url2);
    }

    public string url;
    public string url2;
}
