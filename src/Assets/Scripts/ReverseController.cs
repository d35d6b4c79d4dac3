/*
 * Switches the driving UI between forward and reverse: each Switch flips the flag, shows the
 * matching gas control and icon, and hides the other pair.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReverseController : MonoBehaviour {
	public Image imageForward, imageReverse;
	public bool reverse;
	public RectTransform forwardGas, reverseGas;
	void Start () {
	
	}
	
	void Update () {
		
	}

	public void Switch() {
		reverse = !reverse;
		if (reverse) {
			forwardGas.gameObject.SetActive(false);
			reverseGas.gameObject.SetActive(true);
			imageForward.gameObject.SetActive(false);
			imageReverse.gameObject.SetActive(true);
		}
		else {
			forwardGas.gameObject.SetActive(true);
			reverseGas.gameObject.SetActive(false);
			imageForward.gameObject.SetActive(true);
			imageReverse.gameObject.SetActive(false);
		}
	}
}
