/*
 * Tests the level-0 menu: the prefs it saves on start, the settings dialog, play, the store and
 * share links, help, the quit prompt and the fading background. Buttons are found by style index
 * or texture name, so "1" is play, "8" settings and "0" quit.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play {

	[Fact]
	public void StartShowsTheBannerOnceAndSavesMusicAndSoundOn () {
		Load(0);
		Frames(60);
		Assert.Equal(1, Logged("ad: banner shown"));
		Assert.Equal("True", Saved("MusicOn"));
		Assert.Equal("True", Saved("SoundOn"));
	}

	[Fact]
	public void StartKeepsOnlyAnExactFalseAndMakesAnyOtherValueTrue () {
		// Only the exact string "False" survives start; the lowercase "false" is saved back as
		// "True", and music off leaves the listener at 0.
		PlayerPrefs.SetString("MusicOn", "False");
		PlayerPrefs.SetString("SoundOn", "false");
		Load(0);
		Assert.Equal("False", Saved("MusicOn"));
		Assert.Equal("True", Saved("SoundOn"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void SettingsDialogFlipsMusicAndSoundAndCloses () {
		Load(0);
		// While the dialog is open the play button "1" is not drawn.
		Click("8");
		Assert.True(Drew("soundDialogue"));
		Assert.False(Drew("1"));
		Click("music1");
		Assert.Equal("False", Saved("MusicOn"));
		Assert.Equal(0, AudioListener.volume);
		Click("demusic");
		Assert.Equal("True", Saved("MusicOn"));
		Assert.Equal(1, AudioListener.volume);
		Click("sound");
		Assert.Equal("False", Saved("SoundOn"));
		Assert.Equal(0, AudioListener.volume);
		Click("closeBtn");
		Assert.False(Drew("soundDialogue"));
		Assert.True(Drew("1"));
	}

	[Fact]
	public void PlayLoadsTheFirstMissionAndStartsTheActivityIndicator () {
		Load(0);
		Click("1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Logged("activity indicator: InversedSmall"));
	}

	[Fact]
	public void MoreGamesOpensTheStorePage () {
		Load(0);
		Click("4");
		Assert.Contains(Host.log, l => l.StartsWith("open URL: https://play.google.com/store/apps/developer"));
	}

	[Fact]
	public void ShareOpensTheShareUrl () {
		Load(0);
		Click("3");
		Assert.Contains(Host.log, l => l.StartsWith("open URL: http://www.facebook.com/sharer.php"));
	}

	[Fact]
	public void HelpShowsItsImageUntilAKeyIsPressed () {
		Load(0);
		Click("7");
		Assert.True(Drew("helpimage"));
		// Help only shows an image; it opens no URL.
		Assert.DoesNotContain(Host.log, l => l.StartsWith("open URL"));
		Press(KeyCode.Space);
		Assert.False(Drew("helpimage"));
	}

	[Fact]
	public void EscapeOpensTheQuitPromptWhereNoClosesAndYesQuits () {
		Load(0);
		Press(KeyCode.Escape);
		Assert.True(Drew("texQuit"));
		Assert.False(Drew("8"));
		Click("2");
		Assert.False(Drew("texQuit"));
		Assert.True(Drew("8"));
		Press(KeyCode.Escape);
		Click("0");
		Assert.True(Host.quit);
		Assert.Equal(1, Logged("quit"));
	}

	[Fact]
	public void BackgroundFadesThroughGreenBlueAndGreyEveryTenSeconds () {
		Load(0);
		MainMenu menu = Object("Menu").GetComponent<MainMenu>();
		GUITexture fade = Object("Fade").GetComponent<GUITexture>();
		// The phases are checked after 150, 120 and 120 frames: green, then blue, then grey.
		Frames(150);
		Assert.True(menu.green);
		Assert.True(fade.color.g > 0.5f && fade.color.r < 0.5f);
		float t = MainMenu.myTimer;
		// For a timer of 2.53 the text is "00:02:53": the whole seconds, then the hundredths as
		// (int)(253) % 100 = 53.
		Assert.Equal(string.Format("00:{0:00}:{1:00}", (int)t, (int)(t * 100) % 100), menu.textTime);
		Frames(120);
		Assert.True(menu.blue);
		Assert.False(menu.green);
		Frames(120);
		Assert.True(menu.black);
		Assert.True(fade.color.b < 0.9f);
		// After 220 frames more the timer is between 9.5 and 10 and the grey phase has ended.
		Frames(220);
		Assert.InRange(MainMenu.myTimer, 9.5f, 10f);
		Assert.False(menu.black);
	}
}
