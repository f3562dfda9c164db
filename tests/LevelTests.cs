/*
 * Drives the level scene through Play.Say and checks the printed screen lines together with
 * Gameplayer's fields and PlayerPrefs. A command such as "wait 1.5" runs frames of the host's
 * step, so each expected timer, bar and panel is the state after that much game time. PlayerPrefs
 * and static fields carry over between tests, so a test sets the values its result depends on,
 * such as Totalscore.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	/// <summary>
	/// Each row names the level, the bike index and where that bike is expected to stand and face.
	/// Level N's start sits at x = 10(N - 1), so level 2 expects x 10.
	/// </summary>
	[Theory]
	[InlineData(2, 1, "bike1 at (10, 0, 5) heading 180")]
	[InlineData(7, 0, "bike0 at (60, 0, 5) heading 0")]
	[InlineData(6, 1, "bike1 at (50, 0, 5) heading 270")]
	public void OpeningALevelPlacesTheChosenBikeAndTheSpot(int level, int bike, string place)
	{
		PlayerPrefs.SetInt("Totalscore", 500);
		string line = LastLine(Say("level " + level + " " + bike));
		Assert.Contains("score 500, life 1, parking 0, showing [], " + place + ", free, control on, camera on bike" + bike, line);
		Gameplayer g = Level;
		// Exactly one level object is active, the one at index level - 1.
		Assert.Equal(new[] { level - 1 }, Enumerable.Range(0, 30).Where(i => g.levels[i].activeSelf));
		Assert.Equal(g.levelcompletepos[level - 1].position, g.parking.position);
	}

	[Fact]
	public void CountdownFailsTheRunUnderOneSecond()
	{
		Assert.Contains("timer 178,", Say("level 1", "wait 1.5"));
		// Running 179 more seconds ends the countdown. The failed run asks for the fail ad once
		// and freezes the bike at level 1's start.
		string output = Say("wait 179");
		Assert.Equal(1, Count(output, "ad asked for: fail"));
		Assert.Contains("timer 0, score", LastLine(output));
		Assert.Contains("showing [failed], bike0 at (0, 0, 5) heading 0, frozen, control off", LastLine(output));
		Assert.True(Gameplayer.timecheck);
	}

	[Fact]
	public void FifthCrashOnAFullBarFailsTheRun()
	{
		// A Wall hit leaves life full. Four hits of Enemy or TrafficCar bring it from 1 to 0.2,
		// which is 0.2 each, and the fifth brings it to 0 with the bike frozen and c at 5.
		Assert.Contains("life 1,", Say("level 1", "hit Wall"));
		Assert.Contains("life 0.2, parking 0, showing [], bike0 at (0, 0, 5) heading 0, free, control on", LastLine(Say("hit Enemy", "hit TrafficCar", "hit Enemy", "hit TrafficCar")));
		Assert.Contains("life 0, parking 0, showing [], bike0 at (0, 0, 5) heading 0, frozen, control off", LastLine(Say("hit Enemy")));
		Assert.Equal(5, Level.c);
		// The failed panel and the single fail ad come within half a second, while timecheck turns
		// true only 1.5 seconds later.
		string output = Say("wait 0.5");
		Assert.Equal(1, Count(output, "ad asked for: fail"));
		Assert.Contains("showing [failed]", output);
		Assert.False(Gameplayer.timecheck);
		Say("wait 1.5");
		Assert.True(Gameplayer.timecheck);
	}

	[Fact]
	public void ParkingFillsTheBarAndPaysTheTimeBonus()
	{
		PlayerPrefs.SetInt("Totalscore", 100);
		// Parking bike 1 freezes it and shows endpark. After 0.5 s the bar is at 0.05, and after
		// 0.4 s more it is full, endpark is hidden and a particle copy stands at the bike's place.
		Assert.Contains("parking 0, showing [endpark], bike1 at (0, 0, 5) heading 0, frozen, control off", Say("level 1 1", "park"));
		Assert.Contains("parking 0.05, showing [endpark]", LastLine(Say("wait 0.5")));
		Assert.EndsWith("parking 1, showing [], bike1 at (0, 0, 5) heading 0, frozen, control off, camera on bike1, particle at (0, 0, 5)", LastLine(Say("wait 0.4")));
		Assert.False(Level.parking1.activeSelf);
		string output = Say("wait 1.6");
		Assert.Equal(1, Count(output, "ad asked for: success"));
		// Starting from 100, a score of 1300 means a bonus of 1200, the top row of the next test's
		// table.
		Assert.Contains("score 1300, life 1, parking 1, showing [success]", LastLine(output));
		Assert.Equal("1300", Level.successTotalScore.text);
		Say("wait 1");
		Assert.True(Gameplayer.timecheck);
	}

	/// <summary>
	/// The rows bracket the bonus steps: 150 seconds left pays 1200 and 149.5 pays 1100, while 25
	/// pays 900 and 24.5 pays 850. Totalscore starts at 0, so the total equals the bonus.
	/// </summary>
	[Theory]
	[InlineData(150, 1200)]
	[InlineData(149.5f, 1100)]
	[InlineData(100, 1100)]
	[InlineData(50, 1000)]
	[InlineData(25, 900)]
	[InlineData(24.5f, 850)]
	public void BonusFollowsTheTimeLeft(float timeLeft, int bonus)
	{
		PlayerPrefs.SetInt("Totalscore", 0);
		Say("level 1", "park", "wait 1.2");
		Gameplayer.timecheck = true;
		// The time left is set after parking and 1.2 seconds, before the rest of the success
		// sequence runs.
		Level.MyTimer = timeLeft;
		Say("wait 2");
		Assert.Equal(bonus, PlayerPrefs.GetInt("Totalscore"));
	}

	[Fact]
	public void PauseStopsTheTimerAndResumeRunsIt()
	{
		// Pause freezes the bike and shows the paused panel. The timer read after 0.2 s stays the
		// same through a further second, and after Resume one second takes more than 0.9 off it.
		Assert.Contains("showing [paused], bike0 at (0, 0, 5) heading 0, frozen, control off", Say("level 1", "wait 1", "click pause"));
		Say("wait 0.2");
		float stopped = Level.MyTimer;
		Say("wait 1");
		Assert.Equal(stopped, Level.MyTimer);
		Assert.Contains("showing [], bike0 at (0, 0, 5) heading 0, free, control on", Say("click Resume"));
		Say("wait 1");
		Assert.True(Level.MyTimer < stopped - 0.9f);
	}

	[Fact]
	public void RestLevelStartsTheLevelAgain()
	{
		// After 5 seconds, RestLevel reopens the level scene with the timer back above 179.9.
		string output = Say("level 3", "wait 5", "click RestLevel");
		Assert.Contains("scene level opens", output);
		Assert.Contains("level 3: timer 179,", LastLine(output));
		Assert.True(Level.MyTimer > 179.9f);
	}

	[Fact]
	public void MainMenuButtonOpensTheMenu()
	{
		// mainmenu asks for the menu scene, whose screen line starts with "menu:".
		Assert.StartsWith("menu:", LastLine(Say("level 1", "click mainmenu")));
	}

	[Fact]
	public void RateUsOpensTheGamesStorePage()
	{
		// The newline after the id checks that the URL ends right there.
		Assert.Contains("open URL market://details?id=" + allAds.PACKAGE_NAME + "\n", Say("level 1", "click rateus"));
	}

	[Fact]
	public void NextLevelRecordsThreeStarsAndUnlocksTheNext()
	{
		// Level 4's result matches LevelCompleted with 3 stars. LevelSelection is not one of the
		// host's scenes, so nothing opens.
		string output = Say("level 4", "click NextLevel");
		Assert.Equal(3, PlayerPrefs.GetInt("Level4Stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level5Unlocked"));
		Assert.Contains("scene LevelSelection asked for", output);
	}
}
