/*
 * Drives the menu scene through Play.Say and compares each printed line with the expected menu
 * state: the windows and sound objects shown, the buttons enabled, the sound and the time scale.
 * Main is the line of a menu at rest. Sound lives in the static AudioListener.volume, so the
 * constructor, which xUnit runs for each test, turns sound back on.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	const string Main = "menu: showing [sound on button], enabled [play, more, rate, exit, sound on], sound on, time scale 1";

	public MenuTests() { AudioListener.volume = 1; }

	[Fact]
	public void OpeningTheMenuShowsTheLoadingAdAndResetsTheScore()
	{
		// Score 40 and ads 0 are set so the test can see that opening resets Score to 0 and raises
		// ads to 1, alongside the loading ad and landscape orientation.
		PlayerPrefs.SetInt("Score", 40);
		PlayerPrefs.SetInt("ads", 0);
		Screen.orientation = ScreenOrientation.Portrait;
		string output = Say("menu");
		Assert.Contains("ad asked for: loading", output);
		Assert.Equal(Main, LastLine(output));
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("ads"));
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
	}

	[Fact]
	public void SoundButtonsMuteOnlyWhenOnAndTurnSoundBack()
	{
		// When muted, the sound off button is shown and sound off is enabled. A second
		// triggerAudio changes nothing, and triggerAudio1 brings back Main.
		const string muted = "menu: showing [sound off button], enabled [play, more, rate, exit, sound off], sound muted, time scale 1";
		Assert.Equal(muted, LastLine(Say("menu", "click triggerAudio")));
		Assert.Equal(muted, LastLine(Say("click triggerAudio")));
		Assert.Equal(Main, LastLine(Say("click triggerAudio1")));
	}

	[Fact]
	public void PlayAsksForTheShop()
	{
		// Play asks for the Inapp scene, which the host does not build, so no scene is left open.
		string output = Say("menu", "click play");
		Assert.Contains("scene Inapp asked for", output);
		Assert.Equal("no scene open", LastLine(output));
	}

	[Fact]
	public void RateWindowLocksTheMainButtonsAndLaterMovesToTheQuitWindow()
	{
		// The rate window leaves only sound on enabled, and "later" swaps it for the quit window.
		Assert.Equal("menu: showing [rate window, sound on button], enabled [sound on], sound on, time scale 1", LastLine(Say("menu", "click ratewind1")));
		Assert.Contains("open URL market://details?id=" + allAds.PACKAGE_NAME + "\n", Say("click rateUrl"));
		Assert.Equal("menu: showing [quit window, sound on button], enabled [sound on], sound on, time scale 1", LastLine(Say("click later")));
	}

	[Fact]
	public void MoreGamesOpensTheMakersStorePage()
	{
		Assert.Contains("open URL market://details?id=" + allAds.MORE_APPS_URL + "\n", Say("menu", "click moregames"));
	}

	[Fact]
	public void QuitWindowStopsTimeAndNoClosesItAndYesQuits()
	{
		// exit shows the quit window and sets time scale to 0. Nopressed restores Main, time scale
		// 1 included.
		Assert.Equal("menu: showing [quit window, sound on button], enabled [sound on], sound on, time scale 0", LastLine(Say("menu", "click exit")));
		Assert.Equal(Main, LastLine(Say("click Nopressed")));
		Assert.Contains("the game quits", Say("click yespressed"));
	}

	[Fact]
	public void FacebookLinkOpensThePage()
	{
		Assert.Contains("open URL https://www.facebook.com/", Say("menu", "click fbLink"));
	}

	[Fact]
	public void BackOpensTheMenuAgain()
	{
		// back asks for "mainMenu", which Open matches ignoring case and prints as asked.
		string output = Say("menu", "click ratewind1", "click back");
		Assert.Contains("scene mainMenu opens", output);
		Assert.Equal(Main, LastLine(output));
	}

	[Fact]
	public void EscapeShowsTheRateWindowAndLettingGoOpensTheQuitWindow()
	{
		// A single escape shows the rate window while the key is held and the quit window on
		// release, with time scale 0.
		Assert.Equal("menu: showing [rate window, quit window, sound on button], enabled [sound on], sound on, time scale 0", LastLine(Say("menu", "escape")));
	}
}
