using UnityEngine;

/// <summary>
/// Plays a one-shot clip when the player hits this object, but only while the sound setting is on.
/// </summary>
public class Objectsound : MonoBehaviour {

	public AudioClip audio;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Player")
		{
			// A missing "sound" key reads as 0, so it stays silent until the toggle has stored 1.
			int sound = PlayerPrefs.GetInt ("sound");
			if (sound == 1) {
				AudioSource.PlayClipAtPoint (audio, this.transform.position);
			}
		}
	}
}
