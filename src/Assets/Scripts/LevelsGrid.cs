/*
 * Sizes a 3x3 level grid to fit its RectTransform, using square cells of the smaller width- or
 * height-based size and half-spacing padding.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsGrid : MonoBehaviour {
	public GridLayoutGroup grid;
	void Start () {
		RectTransform rectTransform = grid.GetComponent<RectTransform>();
		float spacingHorizontal = rectTransform.rect.width * 0.1f;
		// Example: a width of 300 gives spacing 30 and cells of (300 - 90) / 3 = 70.
		float cellHorizontal = (rectTransform.rect.width - 3 * spacingHorizontal) / 3;
		float spacingVertical = rectTransform.rect.height * 0.1f;
		float cellVertical = (rectTransform.rect.height - 3 * spacingVertical) / 3;
		float size = Mathf.Min(cellHorizontal, cellVertical);
		
		spacingHorizontal = (rectTransform.rect.width - 3 * cellHorizontal) / 3;
		spacingVertical = (rectTransform.rect.height - 3 * cellVertical) / 3;
		
		grid.padding.left = (int)(spacingHorizontal / 2);
		grid.padding.top = (int)(spacingVertical / 2);
		grid.cellSize = new Vector2(size, size);
		grid.spacing = new Vector2(spacingHorizontal, spacingVertical);
	}
	
	void Update () {
	}
}
