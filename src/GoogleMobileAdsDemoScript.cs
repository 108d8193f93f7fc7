using System;
using GoogleMobileAds.Api;
using UnityEngine;

// A view controller that happens to be Google Mobile Ads delegates and shows a number of
// banner and full screen ads.
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	/// <summary>
	/// Single persistent ad controller. Scenes find it by the name "addMaster", and duplicates
	/// destroy themselves.
	/// </summary>
	private static GoogleMobileAdsDemoScript instance = null;
	public static GoogleMobileAdsDemoScript Instance{
		get{return instance;}
	}
	
	void Awake(){
		if(instance != null && instance != this){
			Destroy(this.gameObject);
			return;
		}
		else{
			instance = this;
		}
		DontDestroyOnLoad (this.gameObject);
	}

    void Start() 
	{
        // Every ad is requested once at start, and later scenes only show or hide these instances.
        RequestBanner();
        RequestBannertop();
		RequestInterstitial ();
		RequestInterstitialVideo ();
    }

	/// <summary>
	/// This always returns true, whether or not the banner has loaded.
	/// </summary>
	public bool showB(){
		bannerView.Show();
		return true;
	}
	public void HideBannerAds(){
		bannerView.Hide();
	}

	public bool showB1(){
		bannerView1.Show();
		return true;
	}
	public void HideBannerAds1(){
		bannerView1.Hide();
	}
    // Shows a full screen interstitial ad.
  
	public void showI(){
		ShowInterstitial ();
	}

	public void showIV(){
		ShowInterstitialVideo ();
	}

	public void showStartUpIntertial(){
	
	}

	private BannerView bannerView;
	private BannerView bannerView1;
	
	private InterstitialAd interstitial;
	private InterstitialAd interstitialVideo;

	private void RequestInterstitialVideo(){
	string unitId = "YOUR_INTERSTITIAL_VIDEO_AD_UNIT_ID";
	
	// Create an interstitial.
	interstitialVideo = new InterstitialAd (unitId);
	
	// Register for ad events.
	interstitialVideo.AdLoaded += HandleInterstitialLoaded;
	interstitialVideo.AdFailedToLoad += HandleInterstitialFailedToLoad;
	interstitialVideo.AdOpened += HandleInterstitialOpened;
	interstitialVideo.AdClosing += HandleInterstitialClosing;
	interstitialVideo.AdClosed += HandleInterstitialClosed;
	interstitialVideo.AdLeftApplication += HandleInterstitialLeftApplication;
	
	// Load an interstitial ad.
	interstitialVideo.LoadAd(createAdRequest());
}
	
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		// Bottom smart banner. The top one below uses the same unit id.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}
	private void RequestBannertop()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		bannerView1 = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		
		// Register for ad events.
		bannerView1.AdLoaded += HandleAdLoaded;
		bannerView1.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView1.AdOpened += HandleAdOpened;
		bannerView1.AdClosing += HandleAdClosing;
		bannerView1.AdClosed += HandleAdClosed;
		bannerView1.AdLeftApplication += HandleAdLeftApplication;
		
		// Load a banner ad.
		bannerView1.LoadAd(createAdRequest());
	}
	private void RequestInterstitial()
	{
		string unitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		// Create an interstitial.
		interstitial = new InterstitialAd(unitId);
		
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	
	// Returns an ad request with custom ad   targeting.
	private AdRequest createAdRequest()
	{
		// Each request is built the same way, with the simulator and one listed device marked as
		// test devices.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}
	private void ShowInterstitial()
	{
		// Show is called only when the ad has loaded. Otherwise a log line is the only effect.
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}

	private void ShowInterstitialVideo()
	{
		if (interstitialVideo.IsLoaded()) {
			interstitialVideo.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}
	// Called when an ad request has successfully loaded.
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	// Called when an ad request failed to load.
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	// Called when an ad is clicked.
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	// Called when the ad is closing.
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	// Called when the user returned from the app after an ad click.
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	// Called when the ad click caused the user to leave the application.
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	// Called when an interstitial ad request has successfully loaded.
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	// Called when an interstitial ad request failed to load.
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	// Called when an interstitial ad is clicked.
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	// Called when the interstitial ad is closing.
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
		// Clicked values 1 to 4 are rewritten to 11 to 44 before calling the map screen. This
		// marks the close as handled, so a repeat closing event does nothing. Values of 5 or more
		// are skipped.
		int clicked = PlayerPrefs.GetInt ("Clicked");
		if (clicked < 5) {
			GameObject mainCamera = GameObject.Find ("Main Camera");
			// A scene without an object named "Main Camera" skips the callback entirely.
			if (mainCamera){
				map mapScreen = mainCamera.GetComponent<map> ();
				if(clicked == 1){
					PlayerPrefs.SetInt ("Clicked", 11);
					mapScreen.checkAdClosed();
				}
				else if(clicked == 2){
					PlayerPrefs.SetInt ("Clicked", 22);
					mapScreen.checkAdClosed();
				}
				else if(clicked == 3){
					PlayerPrefs.SetInt ("Clicked", 33);
					mapScreen.checkAdClosed();
				}
				else if(clicked ==4){
					PlayerPrefs.SetInt ("Clicked", 44);
					mapScreen.checkAdClosed();
				}
			}
		}
		// For dClicked only 2, 3 and 4 are handled, and a value of 1 is left unchanged.
		int dClicked = PlayerPrefs.GetInt ("dClicked");
		if (dClicked < 5) {
			GameObject mainCamera = GameObject.Find ("Main Camera");
			if (mainCamera){
				diano dinoScreen = mainCamera.GetComponent<diano> ();
				if(dClicked == 2){
					PlayerPrefs.SetInt ("dClicked", 22);
					dinoScreen.checkAdClosed();
				}
				else if(dClicked == 3){
					PlayerPrefs.SetInt ("dClicked", 33);
					dinoScreen.checkAdClosed();
				}
				else if(dClicked == 4){
					PlayerPrefs.SetInt ("dClicked", 44);
					dinoScreen.checkAdClosed();
				}
			}
		}
		// Both interstitials are destroyed and requested again, even when only one was shown.
		interstitial.Destroy();
		//To reload another ad anyway
		interstitialVideo.Destroy ();
		RequestInterstitial();
		RequestInterstitialVideo ();
		
	}
	
	// Called when the interstitial ad is closed.
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
		// Closing has already reloaded both ads. A closing event followed by a closed event
		// therefore reloads them twice.
		interstitial.Destroy();
		interstitialVideo.Destroy ();
		RequestInterstitial();
		RequestInterstitialVideo ();
	}
	
	// Called when the ad click caused the user to leave the application.
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
		// Leaving the app also discards and re-requests both interstitials.
		interstitial.Destroy();
		interstitialVideo.Destroy ();
		RequestInterstitial();
		RequestInterstitialVideo ();
	}
}
