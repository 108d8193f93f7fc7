// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), which no registry serves. It shows
// no real ad and reaches no server: an ad loads at once, showing or hiding it is one line on
// standard output, and an interstitial is closed at once, as if the player had closed it.
using System;

namespace GoogleMobileAds.Api
{
	public enum Gender { Unknown, Male, Female }

	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class Ad
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		protected readonly string unit;
		protected bool loaded;

		protected Ad(string adUnitId) { unit = adUnitId; }
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}
		public void Destroy() { loaded = false; }
		protected void Closed()
		{
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		readonly AdPosition position;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { this.position = position; }
		public void Show() { Console.WriteLine("ad: " + position + " banner shown"); }
		public void Hide() { Console.WriteLine("ad: " + position + " banner hidden"); }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			Console.WriteLine("ad: interstitial " + unit + " shown");
			Closed();
		}
	}
}
