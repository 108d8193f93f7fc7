/*
 * Each frame, stretches this RectTransform to the parent's current width and height.
 */
using UnityEngine;

public class BGScale1 : MonoBehaviour {
	
	public RectTransform parentsize;
	void Update () {
		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2(parentsize.rect.width,parentsize.rect.height);
	}
}
