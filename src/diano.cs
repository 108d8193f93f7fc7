/*
 * Drives a character choice screen. On start it reads the sound flag, hides the banners 0.1
 * seconds later, and hides each of dadVid2 to dadVid4 whose PlayerPrefs key is already set. Each
 * button plays a click effect through soundMaster's BGSound when sound is 1, then stores a choice
 * in PlayerPrefs and loads a scene. onVidClick records the button in dClicked and, if a request to
 * google.com succeeds, calls showI on the addMaster script. checkAdClosed acts only when dClicked
 * holds 22, 33 or 44, values that onVidClick never writes.
 */
using UnityEngine;
using System.Collections;

public class diano : MonoBehaviour {
	/// <summary>
	/// Sound preference, read once at start. A value of 1 turns on the button click effects.
	/// </summary>
	private int sound;
	public GameObject dadVid1;
	public GameObject dadVid2;
	public GameObject dadVid3;
	public GameObject dadVid4;
	// Use this for initialization
	void Start () {
		GameObject MasterControl = GameObject.Find("addMaster");
		GoogleMobileAdsDemoScript mc_script = MasterControl.GetComponent<GoogleMobileAdsDemoScript>();
		sound = PlayerPrefs.GetInt ("sound");
		Invoke ("addCall", 0.1f);
		int i = PlayerPrefs.GetInt ("dadVid1");
		// 111 for ad completed. do not display ad again when using loadlevel
		i = PlayerPrefs.GetInt ("dadVid2");
		// Any positive stored value hides the object, not just 111, so a saved object stays hidden
		// when the scene is loaded again.
		if(i > 0){dadVid2.SetActive(false);}
		i = PlayerPrefs.GetInt ("dadVid3");
		if(i > 0){dadVid3.SetActive(false);}
		i = PlayerPrefs.GetInt ("dadVid4");
		if(i > 0){dadVid4.SetActive(false);}
	}

	/// <summary>
	/// Called by name through Invoke, so renaming it breaks the call in Start.
	/// </summary>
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
	public void OnTrex1Click()
	{
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		// The four character handlers differ only in this index, 0 to 3, before each loads
		// choosemode1.
		PlayerPrefs.SetInt ("selectedplayer", 0);
		Application.LoadLevel ("choosemode1");
	}
	public void OnTrex2Click()
	{
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedplayer", 1);
		Application.LoadLevel ("choosemode1");
	}
	public void OnRaptor1Click()
	{
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedplayer", 2);
		Application.LoadLevel ("choosemode1");
	}
	public void OnRaptor2Click()
	{
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		PlayerPrefs.SetInt ("selectedplayer", 3);
		Application.LoadLevel ("choosemode1");
	}
	public void back()
	{
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		Application.LoadLevel ("Splash");
	}
	/// <summary>
	/// Only 2, 3 and 4 store anything. Any other value still plays the click sound but stores
	/// nothing.
	/// </summary>
	public void onVidClick(int i){
		if (sound == 1) {
			GameObject MasterControl = GameObject.Find ("soundMaster");
			BGSound mc_script = MasterControl.GetComponent<BGSound> ();   
			mc_script.BTEffect();
		}
		if (i == 2) {
			PlayerPrefs.SetInt("dClicked",2);
			// Started by name, so this string must match the coroutine method's name.
			StartCoroutine("checkInternetForMap");
		}else if (i == 3) {
			PlayerPrefs.SetInt("dClicked",3);
			StartCoroutine("checkInternetForMap");
		}else if (i == 4) {
			PlayerPrefs.SetInt("dClicked",4);
			StartCoroutine("checkInternetForMap");
		}
	}
	public void checkAdClosed(){
		int i = PlayerPrefs.GetInt ("dClicked");
		// Saving 111 makes Start hide this object on later visits.
		if(i == 22){PlayerPrefs.SetInt("dadVid2",111);dadVid2.SetActive(false);}
		else if(i == 33){PlayerPrefs.SetInt("dadVid3",111);dadVid3.SetActive(false);}
		else if(i == 44){PlayerPrefs.SetInt("dadVid4",111);dadVid4.SetActive(false);}
	}

	/// <summary>
	/// A request to google.com serves as the online check. If it errors, or addMaster is absent,
	/// showI is not called.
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
