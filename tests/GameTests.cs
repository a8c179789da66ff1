/*
 * Drives the menu, level-end and trigger scripts through Player command lines and checks where
 * elements sit, which are active, their texts, saved values and what reached the stub Play Games
 * service. Each test resets the scripts' static fields and the service's lists before building a
 * fresh Player, because static state outlives a test, while Player's constructor clears only the
 * engine's objects, timers and prefs. The helpers read state through Player.Find and
 * Player.Element, so a missing name fails the test with an ArgumentException. Every wait becomes
 * whole frames of a thirtieth of a second.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	Player player;

	// Each test starts as a new player process would, with the scripts' static values reset.
	public GameTests () {
		// These statics are not touched by Host.Clear, so without this a value set by an earlier
		// test, such as selectMenu 2, would change which page the next test opens on.
		MenuManager.selectMenu = 0;
		MenuManager.level_sel2 = 0;
		LevelComplete.new_total_Coins = 0;
		LevelComplete.new_Total_Score = 0;
		Loading.levelName = "";
		BikeControl.currentLevel = 0;
		BikeAnimation.isCrashed = false;
		PlayGameServices.signedIn = false;
		PlayGameServices.scores.Clear ();
		PlayGameServices.achievements.Clear ();
		player = new Player ();
	}

	void Do (params string[] lines) {
		foreach (string line in lines)
			player.Do (line);
	}

	bool OnScreen (string name) {
		Rect rect = player.Element (name).GetScreenRect ();
		// The whole rect must lie inside the 1280 by 800 screen, so a partly visible element
		// counts as off screen: a 128 pixel wide element at x 1200 ends at 1328 and gives false.
		return rect.x >= 0 && rect.y >= 0 && rect.x + rect.width <= Screen.width && rect.y + rect.height <= Screen.height;
	}

	bool Active (string name) {
		return player.Find (name).activeSelf;
	}

	string Text (string name) {
		return player.Find (name).GetComponent<GUIText> ().text;
	}

	[Fact]
	public void StartMenuSlidesIn () {
		// The count 12 gives every GUITexture[] field of the script, such as levels and locks,
		// twelve children; wait 1 runs 30 frames.
		Do ("open MenuManager 12", "wait 1");
		Assert.False (OnScreen ("start_Play"));
		Do ("wait 2");
		Assert.True (OnScreen ("start_Play"));
		Assert.True (OnScreen ("start_Leaderboard"));
	}

	[Fact]
	public void SettingsPageComesInSwitchesLayoutsAndGoesBack () {
		Do ("open MenuManager 12", "wait 3", "click start_Settings", "wait 3");
		Assert.True (OnScreen ("setting_Home"));
		Assert.False (OnScreen ("start_Play"));
		Do ("click setting_info_Btn");
		Assert.False (OnScreen ("setting_sound_on"));
		Do ("click setting_settings");
		Assert.True (OnScreen ("setting_sound_on"));
		Do ("click setting_Home", "wait 3");
		Assert.True (OnScreen ("start_Play"));
		Assert.False (OnScreen ("setting_Home"));
	}

	[Fact]
	public void PageButtonTappedDuringAPageChangeIsIgnored () {
		// Each click is a frame of its own, so the Store tap lands one frame after the Settings
		// tap, while that page change is still moving.
		Do ("open MenuManager 12", "wait 3", "click start_Settings", "click start_Store", "wait 4");
		Assert.True (OnScreen ("setting_Home"));
		Assert.False (OnScreen ("store_Home"));
	}

	[Fact]
	public void StorePageComesInAndGoesBack () {
		Do ("open MenuManager 12", "wait 3", "click start_Store", "wait 3.5");
		Assert.True (OnScreen ("store_Home"));
		Assert.False (OnScreen ("start_Play"));
		Do ("click store_Home", "wait 3");
		Assert.True (OnScreen ("start_Play"));
		Assert.False (OnScreen ("store_Home"));
	}

	[Fact]
	public void TappingAnOpenLevelChoosesItAndLoadsBikeSelection () {
		Do ("open MenuManager 12", "wait 3", "click start_Play", "wait 2");
		Assert.True (OnScreen ("levels[0]"));
		Assert.False (OnScreen ("start_Play"));
		Do ("click levels[0]");
		Assert.Equal (1, MenuManager.level_sel2);
		Assert.Equal ("BikeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelPagesTurnBetweenTheEndsAndHideTheArrowThere () {
		// Set before open, so the value is in place when the new screen's script first runs on the
		// next frame.
		Do ("set MenuManager.selectMenu 2", "open MenuManager 12", "wait 2");
		// The asserts below show four levels a page: levels[0] to [3], [4] to [7] and [8] to [11],
		// so two Right taps reach the last page.
		Assert.True (OnScreen ("levels[3]"));
		Assert.False (Active ("level_Left"));
		Do ("click level_Right", "wait 1");
		Assert.True (OnScreen ("levels[4]"));
		Assert.False (OnScreen ("levels[0]"));
		Assert.True (Active ("level_Left"));
		Do ("click level_Right", "wait 1");
		Assert.True (OnScreen ("levels[8]"));
		Assert.False (OnScreen ("levels[7]"));
		Assert.False (Active ("level_Right"));
		Do ("click level_Left", "wait 1");
		Assert.True (OnScreen ("levels[7]"));
		Assert.False (OnScreen ("levels[8]"));
		Do ("click level_Left", "wait 1");
		Assert.True (OnScreen ("levels[0]"));
		Assert.False (Active ("level_Left"));
	}

	[Fact]
	public void LocksFollowTheSavedUnlockAndALockedLevelIgnoresTaps () {
		// Written after the Player constructor cleared the prefs; with 1, locks[1] is hidden and
		// locks[2] shown, and level_sel2 counts from one, so tapping levels[1] gives 2.
		Host.Prefs["UnlockLevels"] = 1;
		Do ("set MenuManager.selectMenu 2", "open MenuManager 12", "wait 2");
		Assert.False (Active ("locks[1]"));
		Assert.True (Active ("locks[2]"));
		Do ("click levels[2]");
		Assert.Equal (0, MenuManager.level_sel2);
		Assert.Equal ("", Application.loadedLevelName);
		Do ("click levels[1]");
		Assert.Equal (2, MenuManager.level_sel2);
	}

	[Fact]
	public void LevelHomeGoesBackToTheStartPage () {
		Do ("set MenuManager.selectMenu 2", "open MenuManager 12", "wait 2", "click level_Home", "wait 3");
		Assert.True (OnScreen ("start_Play"));
		Assert.False (OnScreen ("levels[0]"));
		Assert.False (OnScreen ("level_Home"));
	}

	[Fact]
	public void LeaderboardAndAchievementsSignInWhenSignedOut () {
		Do ("open MenuManager 12", "wait 3", "click start_Leaderboard");
		Assert.True (PlayGameServices.isSignedIn ());
		// Signed out again so the Achievement button has to sign in by itself, not ride on the
		// Leaderboard tap.
		PlayGameServices.signedIn = false;
		Do ("click start_Achievement");
		Assert.True (PlayGameServices.isSignedIn ());
	}

	[Fact]
	public void LoadingFillsTheScreenAndLoadsTheLevel () {
		Do ("set Loading.levelName Level_3", "open Loading");
		GUITexture loading = player.Element ("loading");
		Do ("wait 0.1");
		// Rect has no Equals of its own, so the struct's default compares all four fields.
		Assert.Equal (new Rect (0, 0, 1280, 800), loading.GetScreenRect ());
		Assert.Equal ("Level_3", Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteSavesProgressAndShowsTheTotals () {
		Host.Prefs["Total_Coins"] = 1200;
		Host.Prefs["Total_Score"] = 1500;
		// Level 7 finished unlocks 8; coins 1200 + 130 = 1330 and score 1500 + 500 = 2000, and
		// with 8 unlocked GSConfig.checkAchievments grants the first two achievements, not the
		// third, which needs 12.
		Do ("set LevelComplete.new_total_Coins 130", "set BikeControl.currentLevel 7", "open LevelComplete", "wait 1");
		Assert.Equal (8, PlayerPrefs.GetInt ("UnlockLevels"));
		Assert.Equal (1330, PlayerPrefs.GetInt ("Total_Coins"));
		Assert.Equal (2000, PlayerPrefs.GetInt ("Total_Score"));
		Assert.Equal (2000, PlayGameServices.scores[GSConfig.LB_1]);
		// The totals are still hidden after one second and shown by 1.3 seconds.
		Assert.False (Active ("score"));
		Do ("wait 0.3");
		Assert.True (Active ("score") && Active ("totalCoins") && Active ("totalScore"));
		Assert.Equal (new[] { "500", "1330", "2000" }, new[] { Text ("score"), Text ("totalCoins"), Text ("totalScore") });
		Assert.Equal (new[] { GSConfig.ACH_1, GSConfig.ACH_2 }, PlayGameServices.achievements);
	}

	[Fact]
	public void LevelCompleteNeverLowersTheUnlockAndCountsCollectedCoinsOnce () {
		// A saved 9 above the finished level's 2 + 1 stays 9; the second open checks that the 30
		// collected coins are not added again.
		Host.Prefs["UnlockLevels"] = 9;
		LevelComplete.new_total_Coins = 30;
		Do ("set BikeControl.currentLevel 2", "open LevelComplete", "wait 0.1");
		Assert.Equal (9, PlayerPrefs.GetInt ("UnlockLevels"));
		Assert.Equal (30, PlayerPrefs.GetInt ("Total_Coins"));
		Assert.Equal (500, PlayerPrefs.GetInt ("Total_Score"));
		Do ("open LevelComplete", "wait 0.1");
		Assert.Equal (30, PlayerPrefs.GetInt ("Total_Coins"));
	}

	[Fact]
	public void LevelCompleteButtonsLoadTheirLevels () {
		// Next goes to the menu with selectMenu 2, the levels page, home with 0, and retry loads
		// Loading.levelName again.
		Do ("set Loading.levelName Level_2", "open LevelComplete", "wait 1.5", "click next");
		Assert.Equal (("MenuS_1", 2), (Application.loadedLevelName, MenuManager.selectMenu));
		Do ("open LevelComplete", "wait 1.5", "click home");
		Assert.Equal (("MenuS_1", 0), (Application.loadedLevelName, MenuManager.selectMenu));
		Do ("open LevelComplete", "wait 1.5", "click retry");
		Assert.Equal ("Level_2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelFailedShowsTheSavedTotalsAndItsButtonsRestoreTheGame () {
		Host.Prefs["Total_Coins"] = 1200;
		Host.Prefs["Total_Score"] = 1500;
		foreach (string button in new[] { "home", "retry" }) {
			// The paused state is set again on each pass because the first button restored it;
			// with timeScale 0 the stub's clock stands still during wait 0.1, so the texts checked
			// next cannot come from a timed Invoke.
			Time.timeScale = 0;
			AudioListener.volume = 0;
			BikeAnimation.isCrashed = true;
			Do ("set LevelComplete.new_total_Coins 30", "set Loading.levelName Level_4", "open LevelFailed", "wait 0.1");
			Assert.Equal (0, LevelComplete.new_total_Coins);
			Assert.Equal (new[] { "0", "1200", "1500" }, new[] { Text ("score"), Text ("coins"), Text ("totalScore") });
			Do ("click " + button);
			Assert.Equal ((1f, 1f, false), (Time.timeScale, AudioListener.volume, BikeAnimation.isCrashed));
			Assert.Equal (button == "home" ? "MenuS_1" : "Level_4", Application.loadedLevelName);
		}
	}

	[Fact]
	public void GameWinPlacesItsButtonsAndHomeLoadsTheMenu () {
		Do ("open GameWin", "wait 0.1");
		Assert.Equal (new Rect (416, 320, 128, 128), player.Element ("home").GetScreenRect ());
		Assert.Equal (new Rect (672, 320, 128, 128), player.Element ("moregames").GetScreenRect ());
		Do ("click home");
		Assert.Equal ("MenuS_1", Application.loadedLevelName);
	}

	[Fact]
	public void CoinsPayOnceToAPlayerAndAreDestroyed () {
		// Hitting Coin_100 twice must pay once; the three frames of wait 0.1 let a Destroy due at
		// the end of a frame take effect.
		Do ("put CoinScript Coin_100", "put CoinScript Coin_500", "hit Coin_100", "hit Coin_100", "hit Coin_500", "wait 0.1");
		Assert.Equal (110, LevelComplete.new_total_Coins);
		Assert.DoesNotContain (Host.Objects, o => o.name.StartsWith ("Coin"));
		// A collider tagged Enemy neither pays nor removes the coin.
		Do ("put CoinScript Coin_500", "hit Coin_500 Enemy", "wait 0.1");
		Assert.Equal (110, LevelComplete.new_total_Coins);
		Assert.Contains (Host.Objects, o => o.name == "Coin_500");
	}

	[Fact]
	public void DeadZoneLatchesOnAPlayerOnly () {
		Do ("put DeadTrigger DeadZone", "hit DeadZone Enemy");
		DeadTrigger zone = player.Find ("DeadZone").GetComponent<DeadTrigger> ();
		Assert.False (zone.trigger);
		// The Enemy hit after a Player hit must leave the latch set.
		Do ("hit DeadZone", "wait 1", "hit DeadZone Enemy");
		Assert.True (zone.trigger);
	}

	[Fact]
	public void MistypedCommandsAreSaidAndThePlayerGoesOn () {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		// Output is captured to count the printed lines and restored in finally, so a failing Do
		// cannot leave later tests writing into this buffer.
		Console.SetOut (output);
		try {
			Do ("jump", "open Nothing", "click nothing", "set MenuManager.selectMenu 1", "get MenuManager.selectMenu");
		} finally {
			Console.SetOut (console);
		}
		string[] lines = output.ToString ().Split (Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		// Set prints nothing and get prints one line, so the four lines are three error messages
		// and the read value.
		Assert.Equal (4, lines.Length);
		Assert.StartsWith ("No command jump", lines[0]);
		Assert.Contains ("no script Nothing", lines[1]);
		Assert.Contains ("no object nothing", lines[2]);
		Assert.Equal ("MenuManager.selectMenu = 1", lines[3]);
	}
}
