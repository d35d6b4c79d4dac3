/*
 * Shows frames per second from an exponential average of frame time that weights each new frame at
 * 5%.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSCounter : MonoBehaviour {
    public Text lblFPS;
    
	void Start () {
        
	}

    private float delta = 1.0f;

    void Update() {
        delta = delta * 0.95f + Time.deltaTime * 0.05f;

        lblFPS.text = ((int)(1 / delta)).ToString();
    }
}
