// Stand-in for the CN Controls on-screen joystick, which no registry serves, with the two fields
// this game added. While a finger is down, the first touch's movement is the stick: its x turns
// the body about the vertical axis and its y moves it forward.
using UnityEngine;

public class CNJoystick : MonoBehaviour {
	public GameObject bullObject;
	public Animator trexAnimation;

	void Update () {
		Vector2 stick = Input.touchCount > 0 ? Input.GetTouch (0).deltaPosition : new Vector2 ();
		bullObject.transform.Rotate (0, stick.x * Time.deltaTime, 0);
		bullObject.transform.Translate (Vector3.forward * (stick.y * Time.deltaTime));
		trexAnimation.SetInteger ("run", stick.x != 0 || stick.y != 0 ? 1 : 0);
	}
}
