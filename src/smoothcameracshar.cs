using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Follow camera that trails the selected player's transform, with three view presets chosen by a
/// button.
/// </summary>
[AddComponentMenu ("Camera-Control/Smooth Follow")]
public class smoothcameracshar : MonoBehaviour {
	
	// The target we are following
	public Transform[] points;
	Transform target;

	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float adRot;
	int camclick;
	int selectedPlayer;
	// Use this for initialization
	void Start () 
	{
		adRot = 0.0f;
		camclick = 0;
		selectedPlayer = PlayerPrefs.GetInt ("selectedplayer");
		// selectedplayer must be a valid index into points, or this throws.
		target = points[selectedPlayer];
	}

	IEnumerator addCall()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject adMaster = GameObject.Find ("addMaster");
		GoogleMobileAdsDemoScript demo = adMaster.GetComponent<GoogleMobileAdsDemoScript> ();
		demo.HideBannerAds1 ();
		demo.HideBannerAds ();
	}
	void LateUpdate () {
		// Early out if we don't have a target
		if (!target)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		// adRot is added every frame, so a nonzero value keeps turning the camera around the
		// target.
		float currentRotationAngle = transform.eulerAngles.y + adRot;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Sets the camera distance behind the target, along the damped heading.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
	/// <summary>
	/// Cycles through views 1, 2 and 0: orbiting left and high, orbiting right and close, then the
	/// default still view behind the target.
	/// </summary>
	public void OnCamClick()
	{
		camclick++;
		if(camclick>2)
		{
			adRot = 0.0f;
			height = 5.0f;
			distance = 10.0f;
			camclick = 0;
		}else if(camclick==2)
		{
			adRot = 1.0f;
			height = 2.0f;
			distance = 5.0f;
		}else
		{
			adRot = -1.0f;
			height = 7.0f;
			distance = 10.0f;
		}
	}
}
