/*
 * Rotates this object from touch drags, skipping the first touch while it lies in one of two
 * screen-corner zones. Drags turn it more slowly when the camera's field of view is exactly 30 or
 * 15.
 */
using UnityEngine;
using UnityEngine.UI;

public class rotateobject : MonoBehaviour
{
	float x = 0.0f;
	float y = 0.0f;
	public float sensitivityX = 5F;
	public float sensitivityY = 5F;

	public bool invertX;
	public bool invertY;
	public Camera maincamera;
	bool fire;

	void Update ()
	{
		float speed = 30.0f;
		float speed1 = 25.0f;
		
		Rect rightCorner = new Rect(Screen.width -200,Screen.height - 200, 200, 200);
		Rect leftCorner = new Rect(0, Screen.height - 500, 500, 500);
		// Screens at least 720 high use a 200-square right zone and a 500-square left zone;
		// smaller screens use 142 by 136 and 300 by 250.
		if (Screen.height >= 720) {
			rightCorner = new Rect (Screen.width - 200, Screen.height - 200, 200, 200);
			leftCorner = new Rect (0, Screen.height - 500, 500, 500);
		} else {
			leftCorner = new Rect (0, Screen.height - 250, 300, 250);
			rightCorner = new Rect (Screen.width - 142, Screen.height - 136, 142, 136);
		}
		if (Input.touchCount > 0)//if have one Touch
		{
			// The zones are measured from the top, as GUI positions are; a touch is measured from
			// the bottom.
			Vector2 touchPosition = new Vector2(Input.GetTouch(0).position.x, Screen.height - Input.GetTouch(0).position.y);
			if(Input.GetTouch(0).phase == TouchPhase.Moved && !rightCorner.Contains(touchPosition) && !leftCorner.Contains(touchPosition))//when this touch has moved
			{
				Vector2 posVelocity0 = Input.GetTouch(0).deltaPosition;
				if(maincamera.fieldOfView == 30 || maincamera.fieldOfView == 15)
				{
					speed = 10.0f;
					speed1 = 8.0f;
				}else
				{
					speed = 30.0f;
					speed1 = 25.0f;
				}

				// Drag distance times frame time times speed gives degrees: a 20-pixel sideways
				// drag over 0.02 s at speed 30 turns 12 degrees around the vertical axis, while
				// vertical drags turn around the x axis, negated.
				posVelocity0.y=posVelocity0.y*Time.deltaTime;
				posVelocity0.x=posVelocity0.x*Time.deltaTime;
				transform.Rotate(-posVelocity0.y*speed1,posVelocity0.x*speed,0.0f);//rotate the object
			}
		}
		// The second finger is not checked against the zones; it rotates the object while the
		// first finger is held or moving, adding to the first finger's turn in the same frame.
		if (Input.touchCount > 1)//if have two Touch
		{
			if(Input.GetTouch(0).phase == TouchPhase.Stationary || Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				if(Input.GetTouch(1).phase == TouchPhase.Moved)//2th touch
				{
					Vector2 posVelocity1 = Input.GetTouch(1).deltaPosition;
					if(maincamera.fieldOfView == 30 || maincamera.fieldOfView == 15)
					{
						speed = 10.0f;
						speed1 = 8.0f;
					}else
					{
						speed = 30.0f;
						speed1 = 25.0f;
					}
					posVelocity1.y=posVelocity1.y*Time.deltaTime;
					posVelocity1.x=posVelocity1.x*Time.deltaTime;
					transform.Rotate(-posVelocity1.y*speed1,posVelocity1.x*speed,0.0f);//rotate the object
				}
			}
		}
	}
}
