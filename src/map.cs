/*
 * Drives a map choice screen. On start it reads sound, hides the banners 0.3 seconds later, and
 * hides adVid1 to adVid4: all four when mode is 0, otherwise each one whose PlayerPrefs key is
 * positive. Each of the four map handlers stores selectedmap 0 to 3, then loads level1 when mode
 * is 0 or the Loading scene otherwise. onVidClick writes Clicked 1 to 4 and, after a successful
 * request to google.com, calls showI on the addMaster script. checkAdClosed acts only on Clicked
 * values 11, 22, 33 or 44, saving 111 for that object and hiding it.
 */
using UnityEngine;
using System.Collections;

public class map : MonoBehaviour {
	private int sound;
	public GameObject adVid1;
	public GameObject adVid2;
	public GameObject adVid3;
	public GameObject adVid4;
	// Use this for initialization
	void Start () {
		sound = PlayerPrefs.GetInt ("sound");
		// addCall is found by name and runs 0.3 seconds after Start.
		Invoke ("addCall", 0.3f);
		int i = PlayerPrefs.GetInt ("mode");
		// Mode 0 hides all four objects no matter what their saved keys hold.
		if(i == 0){adVid1.SetActive(false);adVid2.SetActive(false);adVid3.SetActive(false);adVid4.SetActive(false);}
		i = PlayerPrefs.GetInt ("adVid1");
		// 111 for ad completed. do not display ad again when using loadlevel
		if(i > 0){adVid1.SetActive(false);}
		i = PlayerPrefs.GetInt ("adVid2");
		if(i > 0){adVid2.SetActive(false);}
		i = PlayerPrefs.GetInt ("adVid3");
		if(i > 0){adVid3.SetActive(false);}
		i = PlayerPrefs.GetInt ("adVid4");
		if(i > 0){adVid4.SetActive(false);}
	}

	void addCall()
	{
		GameObject MasterControl = GameObject.Find("addMaster");
		GoogleMobileAdsDemoScript mc_script = MasterControl.GetComponent<GoogleMobileAdsDemoScript>();
		mc_script.HideBannerAds1();
		mc_script.HideBannerAds();

	}
	// Update is called once per frame
	void Update () {
	
	}
	public void back()
	{
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		Application.LoadLevel ("choosemode1");
	}
	public void map1Click(){
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedmap", 0);
		// Mode 0 goes straight to level1. Any other value goes through the Loading scene, which
		// loads Main asynchronously.
		int i = PlayerPrefs.GetInt ("mode");
		if(i == 0){Application.LoadLevel ("level1");}
		else{
			Application.LoadLevel ("Loading");
		}
	}
	public void map2Click(){
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedmap", 1);
		int i = PlayerPrefs.GetInt ("mode");
		if(i == 0){Application.LoadLevel ("level1");}
		else{
			Application.LoadLevel ("Loading");
		}
	}
	public void map3Click(){
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedmap", 2);
		int i = PlayerPrefs.GetInt ("mode");
		if(i == 0){Application.LoadLevel ("level1");}
		else{
			Application.LoadLevel ("Loading");
		}
	}
	public void map4Click(){
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedmap", 3);
		int i = PlayerPrefs.GetInt ("mode");
		if(i == 0){Application.LoadLevel ("level1");}
		else{
			Application.LoadLevel ("Loading");
		}
	}
	/// <summary>
	/// Values outside 1 to 4 play the click sound and do nothing else.
	/// </summary>
	public void onVidClick(int i){
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		if (i == 1) {
			PlayerPrefs.SetInt("Clicked",1);
			// Started by name, so this string must match the coroutine method below.
			StartCoroutine("checkInternetForMap");
		}else if (i == 2) {
			PlayerPrefs.SetInt("Clicked",2);
			StartCoroutine("checkInternetForMap");
		}else if (i == 3) {
			PlayerPrefs.SetInt("Clicked",3);
			StartCoroutine("checkInternetForMap");
		}else if (i == 4) {
			PlayerPrefs.SetInt("Clicked",4);
			StartCoroutine("checkInternetForMap");
		}
	}
	public void checkAdClosed(){
		int i = PlayerPrefs.GetInt ("Clicked");
		// Saving 111 makes Start hide this object on later visits, since any positive key hides
		// it.
		if(i == 11){PlayerPrefs.SetInt("adVid1",111);adVid1.SetActive(false);}
		else if(i == 22){PlayerPrefs.SetInt("adVid2",111);adVid2.SetActive(false);}
		else if(i == 33){PlayerPrefs.SetInt("adVid3",111);adVid3.SetActive(false);}
		else if(i == 44){PlayerPrefs.SetInt("adVid4",111);adVid4.SetActive(false);}
	}

	/// <summary>
	/// A failed request leaves the screen as it is. A missing addMaster is checked here, unlike in
	/// addCall.
	/// </summary>
	IEnumerator checkInternetForMap() {
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error == null)
		{
			GameObject MasterControl = GameObject.Find("addMaster");
			if(MasterControl){
				GoogleMobileAdsDemoScript mc_script = MasterControl.GetComponent<GoogleMobileAdsDemoScript>();
				mc_script.showI();	
			}
		}
	}
}
