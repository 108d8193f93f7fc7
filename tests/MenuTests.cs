/*
 * Walks the screens before a level (sound holder, ad controller, dinosaur, mode, map and level
 * pickers, loaders) through Play.Run commands, checking printed sound and ad lines, saved
 * PlayerPrefs and Application.loadedLevelName after each click. Run leaves the online check
 * unanswered, so it fails; Online makes Play's local proxy answer 200 OK, so video unlocks can go
 * through. Several checks use short waits because banners hide or show, and keys change, only a
 * frame or more after a scene loads. A key value of 111 marks an unlocked dinosaur or map, and
 * picks are saved as zero-based indices.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The screens before a level: sound and ads, dinosaur, mode, map and level pickers, loading.
public class MenuTests : Play
{
	[Fact]
	public void SoundHolderLivesOnAndPlays()
	{
		Run("load Splash");
		GameObject first = GameObject.Find("soundMaster");
		// The sound holder made in Splash must survive later scene loads as the same object, with
		// only one BGSound.
		string output = Run("load choosediano1", "click bgPlay", "click bgStop", "click BTEffect");
		Assert.Same(first, GameObject.Find("soundMaster"));
		Assert.Single(Object.FindObjectsOfType<BGSound>());
		Assert.Contains("sound: play music\nsound: stop music\nsound: play click\n", output);
	}

	[Fact]
	public void AdControllerShowsHidesAndReloads()
	{
		string start = Run("load Splash");
		// Split on a text found twice gives three parts, so Length - 1 counts the occurrences.
		Assert.Equal(2, start.Split("HandleAdLoaded").Length - 1);
		Assert.Equal(2, start.Split("HandleInterstitialLoaded").Length - 1);
		string output = Run("load choosemode1", "click showB", "click HideBannerAds", "click showB1", "click HideBannerAds1", "click showIV");
		// Moving to another scene must keep just one ad controller.
		Assert.Single(Object.FindObjectsOfType<GoogleMobileAdsDemoScript>());
		Assert.Contains("ad: Bottom banner shown\nad: Bottom banner hidden\nad: Top banner shown\nad: Top banner hidden\n", output);
		// Closing the interstitial is expected to log its events and then load a new one.
		Assert.Contains("ad: interstitial YOUR_INTERSTITIAL_VIDEO_AD_UNIT_ID shown\nHandleInterstitialOpened event received\nHandleInterstitialClosing event received\nHandleInterstitialLoaded event received.\nHandleInterstitialLoaded event received.\n", output);
	}

	[Fact]
	public void DinosaurPickIsStoredAndOpensModes()
	{
		string output = Run("pref sound 1", "load choosediano1");
		// Banners are hidden only after a short wait, not on the load itself.
		Assert.DoesNotContain("banner hidden", output);
		Assert.Contains("ad: Top banner hidden\nad: Bottom banner hidden", Run("wait 0.1"));
		Assert.Contains("OnRaptor1Click is locked", Run("click OnRaptor1Click"));
		Assert.Equal("choosediano1", Application.loadedLevelName);
		Assert.Contains("scene: choosemode1", Run("click OnTrex1Click"));
		// Raptor1 opens once dadVid3 holds 111, and its pick is saved as player 2.
		Assert.Contains("sound: play click", Run("pref dadVid3 111", "load choosediano1", "click OnRaptor1Click"));
		Assert.Equal(2, PlayerPrefs.GetInt("selectedplayer"));
		Assert.Equal("choosemode1", Application.loadedLevelName);
		Run("load choosediano1", "click back");
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockedDinosaursStayUnlocked()
	{
		// Only dadVid3's lock overlay is expected to go; dadVid1 stays shown even with its key
		// set.
		string shown = Run("pref dadVid1 111", "pref dadVid3 111", "load choosediano1", "show");
		Assert.Contains("dadVid1:", shown);
		Assert.Contains("dadVid2:", shown);
		Assert.DoesNotContain("dadVid3:", shown);
		Assert.Contains("dadVid4:", shown);
	}

	[Fact]
	public void AdUnlocksAMapOnline()
	{
		// Online, the video button shows an interstitial and within 0.02 seconds saves 111 for map
		// 2, hiding its overlay.
		string output = Online("pref mode 1", "load choosemap1", "click onVidClick 2", "wait 0.02", "show");
		Assert.Contains("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", output);
		Assert.Equal(111, PlayerPrefs.GetInt("adVid2"));
		Assert.DoesNotContain("adVid2:", output);
		Assert.Contains("adVid1:", output);
		// Outside missions an unlocked map opens Loading rather than the level screen.
		Run("click map2Click");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void AdUnlocksADinosaurOnline()
	{
		string output = Online("load choosediano1", "click onVidClick 4", "wait 0.02", "show");
		Assert.Equal(111, PlayerPrefs.GetInt("dadVid4"));
		Assert.DoesNotContain("dadVid4:", output);
		Assert.Contains("dadVid3:", output);
	}

	[Fact]
	public void OfflineNothingIsUnlocked()
	{
		// Offline, no interstitial is shown and the key stays 0.
		string output = Run("pref mode 1", "load choosemap1", "click onVidClick 1", "wait 0.02", "show");
		Assert.DoesNotContain("interstitial", output);
		Assert.Equal(0, PlayerPrefs.GetInt("adVid1"));
		Assert.Contains("adVid1:", output);
	}

	[Fact]
	public void ModePickIsStoredAndOpensMaps()
	{
		Assert.Contains("ad: Bottom banner shown", Run("load choosemode1", "wait 0.5"));
		Run("click mapsClick");
		// mapsClick saves mode 1 and missionClick mode 0; both open the map screen.
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.Equal("choosemap1", Application.loadedLevelName);
		Run("load choosemode1", "click missionClick");
		Assert.Equal(0, PlayerPrefs.GetInt("mode"));
		Assert.Equal("choosemap1", Application.loadedLevelName);
		Run("load choosemode1", "click back");
		Assert.Equal("choosediano1", Application.loadedLevelName);
	}

	[Fact]
	public void MapPickOpensLoadingOutsideMissions()
	{
		// adVid3 at 111 unlocks the third map, saved as index 2.
		string shown = Run("pref mode 1", "pref adVid3 111", "load choosemap1", "show");
		Assert.Contains("adVid1:", shown);
		Assert.DoesNotContain("adVid3:", shown);
		Assert.Contains("ad: Top banner hidden\nad: Bottom banner hidden", Run("wait 0.3"));
		Assert.Contains("map1Click is locked", Run("click map1Click"));
		Run("click map3Click");
		Assert.Equal(2, PlayerPrefs.GetInt("selectedmap"));
		Assert.Equal("Loading", Application.loadedLevelName);
		Run("load choosemap1", "click back");
		Assert.Equal("choosemode1", Application.loadedLevelName);
	}

	[Fact]
	public void MissionsHideOverlaysAndOpenLevels()
	{
		// In mission mode no lock overlays show, and a map pick opens the level screen.
		Assert.DoesNotContain("adVid", Run("pref mode 0", "load choosemap1", "show"));
		Run("click map2Click");
		Assert.Equal(1, PlayerPrefs.GetInt("selectedmap"));
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelScreenOpensUnlockedLevels()
	{
		// An unlock value of 2 opens buttons up to 3 and locks 4 on; each star key picks that
		// level's image.
		string shown = Run("pref levelUnlock1 2", "pref level2star 2", "pref lifeleft 3", "load level1", "show");
		Assert.Contains("life: text \" Lifes left : 3\"", shown);
		Assert.Contains("button3: open\n", shown);
		Assert.DoesNotContain("lock3:", shown);
		Assert.Contains("button4: locked\nlock4: texture lock\n", shown);
		Assert.Contains("imgstar1: texture nostar\n", shown);
		Assert.Contains("imgstar2: texture star2\n", shown);
		Assert.DoesNotContain("nolife", shown);
		Assert.Contains("ad: Bottom banner shown", Run("wait 0.5"));
		Assert.Contains("level4 is locked", Run("click level4"));
		Assert.Equal("level1", Application.loadedLevelName);
		Run("click level3");
		Assert.Equal(3, PlayerPrefs.GetInt("selectedlevel"));
		Assert.Equal("Loading", Application.loadedLevelName);
		Run("load level1", "click back");
		Assert.Equal("choosemap1", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, "levelUnlock2", "level13star")]
	[InlineData(2, "levelUnlock3", "level23star")]
	public void LevelScreenReadsTheChosenMapsKeys(int map, string unlock, string star)
	{
		PlayerPrefs.SetInt("selectedmap", map);
		PlayerPrefs.SetInt(unlock, 4);
		PlayerPrefs.SetInt(star, 1);
		PlayerPrefs.SetInt("level3star", 3);
		string shown = Run("load level1", "show");
		Assert.Contains("button5: open\nimgstar5", shown);
		Assert.Contains("button6: locked\nlock6", shown);
		Assert.Contains("imgstar3: texture star1\n", shown);
	}

	[Fact]
	public void LoadingShowsProgressIntoMain()
	{
		// Loading shows 0.3 at 0.06 seconds and switches to Main between 0.16 and 0.18 seconds.
		string output = Run("load Loading", "wait 0.06", "show");
		Assert.Contains("ad: Bottom banner hidden", output);
		Assert.Contains("bar: fill 0.3\n", output);
		Run("wait 0.1");
		Assert.Equal("Loading", Application.loadedLevelName);
		Run("wait 0.02");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void LoaderActivatesMainAfterReachingNineTenths()
	{
		// The bar reaches 1 by 0.26 seconds, and Main replaces splash1 only a further 0.02 seconds
		// later.
		Assert.Contains("bar: fill 0.44\n", Run("load splash1", "wait 0.08", "show"));
		Assert.Contains("bar: fill 1\n", Run("wait 0.18", "show"));
		Assert.Equal("splash1", Application.loadedLevelName);
		Run("wait 0.02");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonOpensSplash1()
	{
		Run("load Splash", "click meinmenu");
		Assert.Equal("splash1", Application.loadedLevelName);
	}
}
