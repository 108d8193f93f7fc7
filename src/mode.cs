/*
 * Shows the bottom banner half a second after start. Its handlers play the click sound when the
 * saved sound setting is 1. They then either return to the choosediano1 scene or store a mode
 * value and open the map-choice scene.
 */
using UnityEngine;
using System.Collections;

public class mode : MonoBehaviour {
	private int sound;

	void Start(){
		sound = PlayerPrefs.GetInt ("sound");
		StartCoroutine (addCall ());
	}
	IEnumerator addCall(){
		yield return new WaitForSeconds (.5f);
		GameObject adMaster = GameObject.Find ("addMaster");
		GoogleMobileAdsDemoScript demo = adMaster.GetComponent<GoogleMobileAdsDemoScript> ();
		demo.showB ();
	}
	void Update () {
	
	}
	public void back(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		Application.LoadLevel ("choosediano1");
	}
	public void missionClick(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		// Mission stores mode 0 and Maps stores mode 1, and both open the same map scene, so mode
		// is the only difference.
		PlayerPrefs.SetInt ("mode", 0);
		Application.LoadLevel ("choosemap1");
	}
	public void mapsClick(){
		if(sound == 1){
			GameObject forSound = GameObject.Find("soundMaster");
			BGSound volume = forSound.GetComponent<BGSound>();
			volume.BTEffect();
		}
		PlayerPrefs.SetInt ("mode", 1);
		Application.LoadLevel ("choosemap1");
	}
}
