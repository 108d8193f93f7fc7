using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bombsound : MonoBehaviour {
	public AudioClip audio;
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so sound plays only when it was saved as 1.
		int SOUND = PlayerPrefs.GetInt ("sound");
		if (SOUND == 1) {
			StartCoroutine (forsound ());
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator forsound(){
		// The two second delay comes before the clip plays at this position.
		yield return new WaitForSeconds (2f); 
		AudioSource.PlayClipAtPoint (audio, transform.position);
	}
}
