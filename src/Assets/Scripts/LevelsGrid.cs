using UnityEngine;
using UnityEngine.UI;

public class LevelsGrid : MonoBehaviour {
	public GridLayoutGroup grid;
	void Start () {
		RectTransform rectTransform = grid.GetComponent<RectTransform>();
		float maxHorizontal = rectTransform.rect.width * 0.1f;
		float variantHorizontal = (rectTransform.rect.width - 3 * maxHorizontal) / 3;
		float maxVertical = rectTransform.rect.height * 0.1f;
		float variantVertical = (rectTransform.rect.height - 3 * maxVertical) / 3;
		float size = Mathf.Min(variantHorizontal, variantVertical);
		
		maxHorizontal = (rectTransform.rect.width - 3 * variantHorizontal) / 3;
		maxVertical = (rectTransform.rect.height - 3 * variantVertical) / 3;
		
		grid.padding.left = (int)(maxHorizontal / 2);
		grid.padding.top = (int)(maxVertical / 2);
		grid.cellSize = new Vector2(size, size);
		grid.spacing = new Vector2(maxHorizontal, maxVertical);
	}
	
	void Update () {
	}
}
