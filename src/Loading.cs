using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {
	private AsyncOperation asy;
	public Image ProgressImage;

	// Use this for initialization
	void Start () {
		GameObject MasterControl = GameObject.Find("addMaster");
		GoogleMobileAdsDemoScript mc_script = MasterControl.GetComponent<GoogleMobileAdsDemoScript>();
		// Requires an object named addMaster in the scene; banners are hidden before loading
		// starts.
		mc_script.HideBannerAds ();
		asy = Application.LoadLevelAsync ("Main");
	}
	
	// Update is called once per frame
	void Update () {
		// Raw progress, not rescaled by 0.9 as in Loader.
		ProgressImage.fillAmount = asy.progress;
	}
}
