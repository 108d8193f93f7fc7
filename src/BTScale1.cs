/*
 * Each frame, scales this RectTransform's base size by the smaller parent-to-reference ratio, so
 * the element fits without distortion.
 */
using UnityEngine;

public class BTScale1 : MonoBehaviour {

	public RectTransform parentsize ;
	public float realwidth;
	public float realheight;

	void Update () {
		// Example: a 2064×900 parent gives wr = 2 and hr = 1.5. bestr becomes 1.5, so a realwidth
		// of 100 becomes 150.
		float wr = parentsize.rect.width / 1032f ;
		float hr = parentsize.rect.height / 600f ;

		float bestr = 0 ;

		if(wr < hr){
			bestr = wr;
		}
		else{
			bestr = hr;
		}
		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (realwidth * bestr, realheight * bestr); 
	}
}
