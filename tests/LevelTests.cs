/*
 * Plays the Main level through the text commands that Play.Run hands to the program, then checks
 * the printed text, saved PlayerPrefs, Time.timeScale and objects found in the scene. Each test
 * gets a fresh engine from Play's constructor, seeds preferences with pref commands, usually loads
 * Splash before Main, then clicks, hits, places bombs or waits game seconds. Each Run result holds
 * only what that call printed, so a later Run sees just the new lines. The exact counts asserted
 * on objectCollide's static fields expect them to start every test at zero.
 */
using System;
using UnityEngine;
using Xunit;

// A level in Main: its start, the win and stars, smashing, bombs, smoke, the clock, the pause
// menu and the lives.
public class LevelTests : Play
{
	[Fact]
	public void LevelStartSetsUpTheChosenMissionAndDinosaur()
	{
		// Indices are zero-based: player 1 gives Trex2 and map 1 gives map2, while level 2 gives
		// the "Level : 02" label and the "Broke 170 wall" goal.
		string output = Run("pref selectedplayer 1", "pref selectedmap 1", "pref selectedlevel 2", "pref sound 1", "load Splash", "load Main", "show");
		Assert.Contains("sound: play music", output);
		Assert.DoesNotContain("Exception", output);
		Assert.Equal("Trex2", GameObject.FindWithTag("Dino").name);
		Assert.Contains("Trex2: run 0", output);
		Assert.DoesNotContain("Trex1:", output);
		Assert.NotNull(GameObject.Find("map2"));
		Assert.Null(GameObject.Find("map1"));
		Assert.Equal("Main Camera", GameObject.Find("soundMaster").transform.parent.gameObject.name);
		// A new install holds five lives (see the last test), and entering Main spends one,
		// leaving four.
		Assert.Equal(4, PlayerPrefs.GetInt("lifeleft"));
		Assert.Contains("panel: fill 1\nlvlname: text \"Level : 02 \"\nlvlmsg: text \"Broke 170 wall\"\nheading: texture heading2\nitem: texture item0\nbombs: text \"10\"", output);
		// The mission panel holds the game paused until OnokClick closes it and timeScale returns
		// to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain("panel:", Run("click OnokClick", "show"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MusicStopsWithSoundOff()
	{
		Assert.Contains("sound: stop music", Run("pref mode 1", "load Splash", "load Main"));
	}

	[Fact]
	public void NoLivesLeftSendsBackToTheLevelScreenOnce()
	{
		// A loss time of now, with no lifeleft key saved, is expected to leave no lives and no
		// refill due, so Main sends the player back to level1.
		PlayerPrefs.SetString("lifelosttime", DateTime.Now.ToBinary().ToString());
		string shown = Run("load Splash", "load Main", "show");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Contains("nolife: text \" No Lives Left \"", shown);
		// The message is expected on the first return only; opening level1 again does not show it.
		Assert.DoesNotContain("nolife", Run("load level1", "show"));
	}

	[Fact]
	public void MissionWinUnlocksTheNextLevelAndSavesStars()
	{
		// With no map chosen (map 0), level 6 uses the keys levelUnlock1 and level6star; 15
		// postbox hits with no waiting finish the mission at the top rating.
		Run("pref selectedlevel 6", "load Splash", "load Main", "click OnokClick", "hit postbox 15");
		// Prefs are saved within two seconds, but the win panel needs about one more second.
		Assert.DoesNotContain("youwin", Run("wait 2", "show"));
		// A stored 6 opens levels up to 7, as in the menu test where a stored 2 opens button3.
		Assert.Equal(6, PlayerPrefs.GetInt("levelUnlock1"));
		Assert.Equal(3, PlayerPrefs.GetInt("level6star"));
		string shown = Run("wait 1", "show");
		Assert.Contains("finalstar: texture star3", shown);
		// The final score 90 is 15 hits times the postbox's 6 points.
		Assert.Contains("youwin: shown\nfinalscore: text \"90\"", shown);
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData(131, 2, "star2")]
	[InlineData(141, 1, "star1")]
	public void StarsFollowTheTimeLeft(int seconds, int stars, string texture)
	{
		// Waiting 131 or 141 seconds before the same 15 hits lowers the rating to two or one star;
		// the rating is saved only after the two-second wait, so right after the hit the key still
		// reads 0.
		Run("pref selectedlevel 6", "load Splash", "load Main", "click OnokClick", "wait " + seconds, "hit postbox 15");
		Assert.Equal(0, PlayerPrefs.GetInt("level6star"));
		Assert.Contains("finalstar: texture " + texture, Run("wait 2", "show"));
		Assert.Equal(stars, PlayerPrefs.GetInt("level6star"));
	}

	[Fact]
	public void SlowerWinKeepsTheBetterRating()
	{
		// The seeded three-star rating stands for an earlier win; 14 hits do not finish the
		// mission, so nothing is unlocked until the 15th hit.
		Run("pref level6star 3", "pref selectedlevel 6", "load Splash", "load Main", "click OnokClick", "wait 130", "hit postbox 14", "wait 2");
		Assert.Equal(0, PlayerPrefs.GetInt("levelUnlock1"));
		Assert.Contains("finalstar: texture star2", Run("hit postbox", "wait 2", "show"));
		// The slower two-star win shows star2 but leaves the better saved rating of 3.
		Assert.Equal(3, PlayerPrefs.GetInt("level6star"));
	}

	[Fact]
	public void SmashingScoresTheObject()
	{
		// Mode 1 is the mode that mapsClick stores in the menu, so no mission panel pauses the
		// start; a tree scores 3, shown padded to "03".
		string shown = Run("pref mode 1", "load Splash", "load Main", "hit Tree", "show");
		Assert.Contains("scoreAdd plays Score_text_hide", shown);
		Assert.Contains("scoreAdd: text \"+3\"", shown);
		Assert.Contains("score: text \"03\"\nendscore: text \"03\"", shown);
		Assert.Contains("leaves(Clone):", shown);
		Assert.Equal(20, GameObject.FindWithTag("Tree2").GetComponent<Rigidbody>().mass);
		Assert.Equal(1, objectCollide.countTree);
	}

	[Theory]
	[InlineData("Wall", 1, "countWall", "concrete")]
	[InlineData("pipe", 1, "countpipe", "concrete")]
	[InlineData("streetLight", 4, "countstreetLight", "sparks")]
	[InlineData("waterpoint", 5, "countwaterpoint", "water")]
	[InlineData("Buckets", 1, null, "sparks")]
	[InlineData("fance", 2, "countfance", "sparks")]
	[InlineData("fanceM", 2, "countfanceM", "sparks")]
	[InlineData("Tanker", 5, "counttanker", "sparks")]
	[InlineData("entrygate", 7, "countentrygate", "sparks")]
	[InlineData("blaster", 10, "countblaster", "blast")]
	[InlineData("busstop", 9, "countbusstop", "sparks")]
	[InlineData("umbrella", 8, "countumbrella", "sparks")]
	[InlineData("postbox", 6, "countpostbox", "sparks")]
	public void EachKindScoresItsPointsOnce(string tag, int points, string count, string effect)
	{
		// The count field is read by reflection from its name; Buckets has none to check.
		string shown = Run("pref mode 1", "load Splash", "load Main", "hit " + tag, "show");
		Assert.Contains("scoreAdd: text \"+" + points + "\"", shown);
		Assert.Contains(effect + "(Clone):", shown);
		// The struck object is expected to be retagged Finish and carry a Rigidbody.
		Assert.NotNull(GameObject.FindWithTag("Finish").GetComponent<Rigidbody>());
		if (count != null) Assert.Equal(1, typeof(objectCollide).GetField(count).GetValue(null));
		// Sending a second collision with the same Finish object through the Player's scripts must
		// add nothing, so the score stays at one hit's points.
		GameObject.FindWithTag("Player").SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindWithTag("Finish") });
		Assert.Equal(points, objectCollide.score);
	}

	[Fact]
	public void BombDropsExplodesAndScoresItsTrigger()
	{
		// One click spends a bomb from 10 to 9; its sound comes two seconds later and the blast at
		// five, with the score text blank until about one second after that.
		string output = Run("pref mode 1", "pref sound 1", "load Splash", "load Main", "click OnbombClick", "place postbox 2", "show");
		Assert.Contains("bombs: text \"9\"", output);
		Assert.Contains("bomb(Clone): at (-1, 2, 2)", output);
		Assert.Contains("sound: play bombsound", Run("wait 2"));
		string exploded = Run("wait 3", "show");
		Assert.Contains("explosion(Clone): at (-1, 2, 2)", exploded);
		Assert.Contains("boom(Clone): at (0, 3, 2)", exploded);
		Assert.Null(GameObject.Find("bombbody"));
		Assert.Contains("\nscore: text \"\"", Run("wait 0.9", "show"));
		Assert.Contains("scoreAdd: text \"+12\"", Run("wait 0.1", "show"));
		// 12 is two postbox hits at 6 points each, matching countpostbox 2.
		Assert.Equal(12, objectCollide.score);
		Assert.Equal(2, objectCollide.countpostbox);
	}

	[Fact]
	public void BombsRunOutAtZero()
	{
		Run("pref mode 1", "load Splash", "load Main");
		// Eleven clicks with ten bombs: the count stops at 0 and the eleventh click adds no bomb.
		for (int i = 0; i < 11; i++) Run("click OnbombClick");
		Assert.Contains("bombs: text \"0\"", Run("show"));
		Assert.Equal(10, UnityEngine.Object.FindObjectsOfType<BombBlast>().Length);
	}

	[Fact]
	public void TreesInTheBlastScoreOnceAndStopLeafing()
	{
		// A tree caught in the blast scores 3 once and becomes Finish; one second later two
		// DestroyParticle scripts are expected.
		Run("pref mode 1", "load Splash", "load Main", "click OnbombClick", "place Tree", "wait 6");
		Assert.Equal(3, objectCollide.score);
		Assert.Equal(1, objectCollide.countTree);
		Assert.NotNull(GameObject.FindWithTag("Finish"));
		Run("wait 1");
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<DestroyParticle>().Length);
	}

	[Fact]
	public void SmokeRisesAtTheBombPoint()
	{
		// Smoke p1 appears between 29.9 and 30.1 seconds, p2 not yet by 69.9, and p3 and p4 by
		// 150.1.
		Assert.DoesNotContain("p1(Clone)", Run("pref mode 1", "load Splash", "load Main", "wait 29.9", "show"));
		Assert.Contains("p1(Clone): at (0, 3, 2)", Run("wait 0.2", "show"));
		Assert.DoesNotContain("p2(Clone)", Run("wait 39.8", "show"));
		string shown = Run("wait 80.2", "show");
		Assert.Contains("p3(Clone)", shown);
		Assert.Contains("p4(Clone)", shown);
	}

	[Fact]
	public void ClockCountsDownToGameOver()
	{
		string shown = Run("pref mode 1", "load Splash", "load Main", "wait 85", "show");
		Assert.Contains("clock: text \"1:04\"", shown);
		// 0.8 matches four of five lives, one spent on entering Main.
		Assert.Contains("lifebar: fill 0.8", shown);
		shown = Run("wait 65", "show");
		Assert.Contains("clock: text \"0:00\"", shown);
		// After 150 seconds in all the clock reads 0:00 and the game pauses on game over.
		Assert.Contains("gameover: shown", shown);
		Assert.DoesNotContain("youwin", shown);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseMenuButtons()
	{
		Run("pref mode 1", "load Splash", "load Main");
		Assert.Contains("pause: shown", Run("click OnPauseClick", "wait 2", "show"));
		Assert.DoesNotContain("pause: shown", Run("click OnPlayClick", "show"));
		// Resuming shows an interstitial after a further 1.2 seconds.
		Assert.Contains("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown", Run("wait 1.2"));
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.rampagegame", Run("click OnRateusClick"));
		// Each OnSoundClick flips the sound pref between 1 and 0 along with its icon.
		Assert.Contains("soundicon: texture soundon", Run("click OnSoundClick", "show"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Contains("soundicon: texture soundoff", Run("click OnSoundClick", "show"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Run("click OnRestartClick");
		Assert.Equal("Loading", Application.loadedLevelName);
		Run("load Main", "click OnMainmenuClick");
		Assert.Equal("Splash", Application.loadedLevelName);
		Run("load Main", "click OnNextClick");
		Assert.Equal("level1", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 3)]
	[InlineData(4, 5)]
	public void LivesComeBackEveryWholeThreeMinutesUpToFive(int left, int expected)
	{
		// Seven minutes since the loss hold two whole three-minute periods, so 1 becomes 3 and 4
		// is capped at 5.
		PlayerPrefs.SetInt("lifeleft", left);
		PlayerPrefs.SetString("lifelosttime", DateTime.Now.AddMinutes(-7).ToBinary().ToString());
		Run("load Splash");
		Assert.Equal(expected, PlayerPrefs.GetInt("lifeleft"));
		// A new life bar, as after a restart, gives no refill twice, and a loss keeps the refills.
		UnityEngine.Object.Destroy(GameObject.Find("soundMaster"));
		Run("load Splash");
		Assert.Equal(expected, PlayerPrefs.GetInt("lifeleft"));
		Run("pref mode 1", "load Main");
		// Entering Main then spends one of the refilled lives.
		Assert.Equal(expected - 1, PlayerPrefs.GetInt("lifeleft"));
	}

	[Fact]
	public void NewInstallStartsWithFiveLivesAndALossResetsTheClock()
	{
		// With no prefs saved at all, Splash must start without an exception.
		string output = Run("load Splash");
		Assert.DoesNotContain("Exception", output);
		Assert.Equal(5, PlayerPrefs.GetInt("lifeleft"));
		Run("pref mode 1", "load Splash", "load Main", "wait 0.02");
		Assert.Equal(4, PlayerPrefs.GetInt("lifeleft"));
		long lost = Convert.ToInt64(PlayerPrefs.GetString("lifelosttime", ""));
		// Losing a life in Main rewrites the loss time, stored as DateTime.ToBinary text, to the
		// present.
		Assert.True(DateTime.Now - DateTime.FromBinary(lost) < TimeSpan.FromMinutes(1));
	}
}
