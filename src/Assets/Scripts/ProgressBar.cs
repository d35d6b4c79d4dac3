/*
 * Fills a UI bar by setting a mask's anchorMax to the value's fraction of the min..max range,
 * horizontally or vertically. Call SetMin and SetMax before SetVal, because SetVal clamps against
 * the current bounds, which default to 0 and 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour {
	public RectTransform mask;
	public RectTransform bg;
	public bool horizontal;
	float val;
	float max = 100;
	float min;
	RectTransform parentRT;

	void Awake() {
		// SetVal uses the mask parent's width, so it relies on Awake having run.
		parentRT = mask.parent.GetComponent<RectTransform>();
	}

	public void SetVal(float newVal) {
		if (newVal < min) newVal = min;
		if (newVal > max) newVal = max;
		val = newVal;
		// For min 0, max 10 and value 4 the scale is 0.4, so the anchors span 40% of the parent.
		float scale = (val - min) / (max - min);
		if (horizontal) {
			mask.anchorMax = new Vector2(scale, 1);
		}
		else {
			mask.anchorMax = new Vector2(0, scale);
		}
		mask.sizeDelta = new Vector2(0, 0);
		// Zeroing sizeDelta lets the anchors alone set the size; the shift then places the mask's
		// centre half the width gap left of the parent's centre, lining up left edges for centred
		// pivots.
		mask.localPosition = new Vector3(mask.rect.width * 0.5f - parentRT.rect.width * 0.5f, 0, 0);
	}

	public void SetMax(float newMax) {
		max = newMax;
	}

	public void SetMin(float newMin) {
		min = newMin;
	}

	void Start () {
		if (horizontal) {
			mask.sizeDelta = new Vector2(0, 0);
			mask.localPosition = new Vector3(0, 0, 0);
			bg.anchorMin = new Vector2(0, 0);
			bg.anchorMax = new Vector2(0, 1);
			bg.sizeDelta = new Vector2(GetComponent<RectTransform>().rect.width, 0);
			bg.localPosition = new Vector3(bg.rect.width * 0.5f - mask.rect.width * 0.5f, 0, 0);
		}
	}
	
	void Update () {
		
	}
}
