/*
 * Moves a walking character on a random wander, turning toward a new heading every interval until
 * the player touches it. It then stops, plays a death animation and a sound, and is removed 2.5
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WanderMale : MonoBehaviour {
	public AudioClip audio;
	public float speed  = 0.3f;
	public float directionChangeInterval   = 1;
	public float maxHeadingChange = 30;

	float heading;
	Vector3 targetRotation;
	bool go;

	void Awake()
	{
		heading = Random.Range(0, 360);
		transform.eulerAngles = new Vector3(0, heading, 0);
		GetComponent<Animation>().Play ("walk");
		go = true;
		StartCoroutine(NewHeading());
	}

	void Update () 
	{
		if(go){
			transform.eulerAngles = Vector3.Slerp(transform.eulerAngles, targetRotation, Time.deltaTime * directionChangeInterval);
			transform.Translate(Vector3.forward * speed * Time.deltaTime);}

	}

	IEnumerator NewHeading()
	{
		while (go) {
			NewHeadingRoutine();
			yield return new WaitForSeconds(directionChangeInterval);
		}
	}
	void NewHeadingRoutine()
	{
		// The new heading stays within maxHeadingChange of the old one, clamped to 0–360: with the
		// default 30, a heading of 10 gives a range of 0 to 40.
		float floor = Mathf.Clamp(heading - maxHeadingChange, 0, 360);
		float ceil  = Mathf.Clamp(heading + maxHeadingChange, 0, 360);
		heading = Random.Range(floor, ceil);
		targetRotation = new Vector3(0, heading, 0);
	}
	void OnTriggerEnter(Collider col)
	{
	if(col.gameObject.tag=="Player")
	{
			// Clearing go stops movement and ends the heading loop after its current wait.
			go = false;
			GetComponent<Animation> ().Play ("death");
			int sound = PlayerPrefs.GetInt ("sound");
			if (sound == 1) {
				AudioSource.PlayClipAtPoint (audio, this.transform.position);
			}
			StartCoroutine (destroying());
	}
	}
	IEnumerator destroying()
	{
		yield return new WaitForSeconds(2.5f);
		Destroy (this.gameObject);
	}
}
