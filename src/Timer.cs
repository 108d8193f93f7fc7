/*
 * Runs a level countdown from 150 seconds and shows it each frame as minutes and seconds, with a
 * life bar read from saved preferences. When time runs out, it opens the win canvas or the
 * game-over canvas, depending on the static win flag, and freezes the game. Button handlers pause,
 * resume, load scenes, ask the ad object for interstitials, open the store page and flip the saved
 * sound setting.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer: MonoBehaviour {

	/// <summary>
	/// Static, so it is read and changed through the class; Start sets it back to 150 each time
	/// this component starts.
	/// </summary>
	public static float timer;
	string minsDisplay;
	string secsDisplay;
	public Text temp;
	public Canvas gameovr;
	public Canvas youwin;
	public Canvas pause;
	public static bool win;
	public Text local_score;
	public Text final_score;
	public RawImage soundImage;
	public Texture soundOn;
	public Texture soundOff;
	public Image life;
	int sound;
	// Use this for initialization
	void Start () {
		timer = 150;
		win = false;
		gameovr.enabled = false;
		pause.enabled = false;
		youwin.enabled = false;
		sound = PlayerPrefs.GetInt ("sound");
		if (sound == 1) {
			soundImage.texture = soundOn;
		} else {
			soundImage.texture = soundOff;
		}

	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (timer > 0)
		{
			minsDisplay = ((int)(timer/60)).ToString();
			secsDisplay = ((int)timer).ToString();
			// Seconds below ten get a leading zero: at 125.4 the minutes are 2, the remainder 5.4
			// is not above 10, so the display reads 2:05.
			if (timer - (int.Parse (minsDisplay)*60) > 10) {
				secsDisplay = ((int)timer - (int.Parse (minsDisplay)* 60) ).ToString();
			} else {
				secsDisplay = "0" + ((int)timer - (int.Parse (minsDisplay) * 60)).ToString();
			}
		}else if(timer < 0) 
		{
			timer = 0;
			if(win)
			{
				youwin.enabled = true;
				final_score.text = objectCollide.score.ToString();
			}else
			{
				gameovr.enabled = true;
			}
			// Freezes the game behind the end screen; the restart, menu, next and play buttons set
			// it back to 1.
			Time.timeScale = 0;
		}
		temp.text =  minsDisplay+":" + secsDisplay;
		int life_total = PlayerPrefs.GetInt ("lifeleft");
		// Five lives fill the bar, so 3 lives left gives a fill of 0.6.
		life.fillAmount = life_total/5f;
	}

	public void OnPauseClick()
	{
		Time.timeScale = 0;
		pause.enabled = true;
		Invoke ("AD_IShow", 1.2f);
	}
	void AD_IShow()
	{
		GameObject adMaster = GameObject.Find ("addMaster");
		GoogleMobileAdsDemoScript demo = adMaster.GetComponent<GoogleMobileAdsDemoScript> ();
		demo.showI ();
	}
	public void OnPlayClick()
	{
		Time.timeScale = 1;
		pause.enabled = false;
	}


	public void OnRestartClick()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Splash");
		Application.LoadLevel ("Loading");
	}

	public void OnMainmenuClick()
	{
		Time.timeScale = 1;
		pause.enabled = false;
		gameovr.enabled = false;
		// Invoked on the ad controller, which outlives this scene.
		GoogleMobileAdsDemoScript.Instance.Invoke ("showI", 1.2f);
		Application.LoadLevel ("Splash");

	}

	public void OnRateusClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rampagegame");

	}

	public void OnNextClick()
	{
	
			Time.timeScale = 1;
			Application.LoadLevel ("Splash");
			Application.LoadLevel ("level1");
			GoogleMobileAdsDemoScript.Instance.Invoke ("showI", 1.2f);
	

	}

	public void OnSoundClick()
	{
		sound = PlayerPrefs.GetInt ("sound");
		if (sound == 0) {
			PlayerPrefs.SetInt ("sound", 1);
			soundImage.texture = soundOn;
		}
		// This check reads the value fetched before the first change, so one click flips the
		// setting only once; a stored value other than 0 or 1 changes nothing.
		if (sound == 1) {
			PlayerPrefs.SetInt ("sound", 0);
			soundImage.texture = soundOff;
		}
	}

}
