using UnityEngine;
using System;

public class LIfebar : MonoBehaviour {

	private const int MAX_LIVES = 5;

	/// <summary>
	/// One life is refilled per three minute interval.
	/// </summary>
	static TimeSpan newLifeInterval = new TimeSpan (0, 3, 0);

	DateTime lostLifeTimeStamp;

	int livesLeft = 0;

	int amountOfIntervalsPassed = 0;

	void Start () {
		livesLeft = PlayerPrefs.GetInt ("lifeleft");
		restorelostlife ();
	}

	public void playOnStart() {
	}
		
	void restorelostlife() {
		// Expects a DateTime binary saved by lostLife; a missing value reads as 0, the earliest
		// time, so the lives fill up.
		Int64 lostTime = Convert.ToInt64(PlayerPrefs.GetString ("lifelosttime", "0"));
		lostLifeTimeStamp = DateTime.FromBinary(lostTime);
	}

	void Update () {
		if (livesLeft < MAX_LIVES) {
			TimeSpan elapsed = DateTime.Now - lostLifeTimeStamp;
			try {
				// Whole intervals only, e.g. 7 minutes gives 2.
				var passed = Math.Floor(elapsed.TotalSeconds / newLifeInterval.TotalSeconds);
				amountOfIntervalsPassed = Convert.ToInt32(passed);
			}

			catch (OverflowException) {
				livesLeft = MAX_LIVES;
			}

			// Whole intervals move into livesLeft, up to the cap, and the loss time moves on by as
			// many, so the saved count and time never give the same refill twice.
			if (amountOfIntervalsPassed + livesLeft >= MAX_LIVES)
				livesLeft = MAX_LIVES;
			else if (amountOfIntervalsPassed > 0) {
				livesLeft += amountOfIntervalsPassed;
				lostLifeTimeStamp = lostLifeTimeStamp.AddTicks (newLifeInterval.Ticks * amountOfIntervalsPassed);
				PlayerPrefs.SetString("lifelosttime", lostLifeTimeStamp.ToBinary ().ToString ());
				amountOfIntervalsPassed = 0;
			}

			//Update PlayerPrefs
			PlayerPrefs.SetInt("lifeleft",getAmountOfLives());
		}
	}
	[ContextMenu("Lose Life")]
	void lostLife() {
		Debug.Log (livesLeft);
		// Loses a life from the count with its refills, which Update has already moved in.
		livesLeft -= 1;
		amountOfIntervalsPassed = 0;
		Debug.Log (livesLeft);
		// Resets the refill clock, so any partly passed interval is lost.
		lostLifeTimeStamp = DateTime.Now;

		//Update PlayerPrefs
		PlayerPrefs.SetString("lifelosttime", DateTime.Now.ToBinary ().ToString ());
		PlayerPrefs.SetInt("lifeleft",getAmountOfLives());


		restorelostlife ();
	}
		
	public void decreaseLifebar() {
		lostLife ();
	}

	public int getAmountOfLives() {
		return Mathf.Min(livesLeft + amountOfIntervalsPassed, MAX_LIVES);
	}

}
