/*
 * Tests the level-1 HUD script: the health bar, the pause menu with resume "4", restart "5" and
 * menu "6", the blood overlay, the zoom slider, the game-over panel and the best score, which this
 * level saves under the lowercase key "bestscore" rather than level 5's "BestScore".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests : Play {

	[Fact]
	public void HudDrawsPauseShootZoomAndHealthAndFollowsSoundOn () {
		Load(1);
		Assert.True(Drew("texPause") && Drew("shootTex") && Drew("zoomTex") && Drew("clockFG") && Drew("clockBG"));
		float full = Host.drawn.First(d => d.text == "clockFG").rect.width;
		Assert.True(full > 0);
		// Health 500 of the starting 1000 halves the bar: the width read at full health is
		// compared with the new one to three decimal places.
		GamePlay.playerHealth = 500;
		Frames(1);
		Assert.Equal(full / 2, Host.drawn.First(d => d.text == "clockFG").rect.width, 3);
		Assert.Equal(1, AudioListener.volume);
		PlayerPrefs.SetString("SoundOn", "False");
		// The second load keeps the saved prefs, so it reads SoundOn as False and mutes the
		// listener.
		Load(1);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartAndMenuLeaveIt () {
		PlayerPrefs.SetString("SoundOn", "False");
		Load(1);
		GamePlay.score = 5;
		Click("texPause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drew("gamePause"));
		Assert.False(Object("Player").GetComponent<FPSController>().enabled);
		Assert.Equal(1, Logged("ad: interstitial shown"));
		Assert.Equal("5", Saved("bestscore"));
		Click("4");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Object("Player").GetComponent<GunHanddle>().enabled);
		Press(KeyCode.Escape);
		Assert.True(GamePlay.isPause);
		Click("5");
		Assert.Equal(2, Logged("level 1 loaded"));
		Assert.Equal(1, Time.timeScale);
		Press(KeyCode.Escape);
		Click("6");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void BloodCoversTheScreenUntilClearedAfterAThirdOfASecond () {
		Load(1);
		MarineTroopHitDownRun.isDrawBloodTexture1 = true;
		Frames(1);
		Assert.True(Drew("blood"));
		// 20 frames, a third of a second, clear the flag; the overlay is gone the frame after.
		Frames(20);
		Assert.False(MarineTroopHitDownRun.isDrawBloodTexture1);
		Frames(1);
		Assert.False(Drew("blood"));
	}

	[Fact]
	public void ZoomSliderSetsTheGunSliderValue () {
		Load(1);
		FPSInputController.slider = true;
		Frames(1);
		// The click goes to fixed screen coordinates on the slider drawn in the previous frame,
		// not to a button found by Click.
		Host.Click(750, 132);
		Frames(1);
		Assert.Equal(1.5f, Gun.SliderValue, 3);
	}

	[Fact]
	public void GameOverStopsTheControlsAndShowsTheFailedPanel () {
		Load(1);
		Hit_Body.head_shot = 2;
		Hit_Body.bodyshot = 3;
		TimerClass.died = 1;
		GamePlay.score = 7;
		GamePlay.playerHealth = 0;
		// 90 frames, a second and a half, after health reaches 0 the controls are off, the player
		// is hidden and the counts are drawn.
		Frames(90);
		Assert.False(Object("Player").GetComponent<FPSInputController>().enabled);
		Assert.False(Object("Player").activeSelf);
		Assert.Equal(1, Logged("ad: interstitial shown"));
		Assert.Equal("7", Saved("bestscore"));
		Assert.True(Drew("Head Shot:   2") && Drew("Body Shot:   3") && Drew("Kill:   1"));
		Click("5");
		Assert.Equal(2, Logged("level 1 loaded"));
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Hit_Body.head_shot, Hit_Body.bodyshot, TimerClass.died });
		GamePlay.playerHealth = 0;
		Hit_Body.bodyshot = 3;
		Frames(1);
		Click("6");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, Hit_Body.bodyshot);
	}

	[Fact]
	public void BestScoreIsKeptOnlyWhenNotLower () {
		PlayerPrefs.SetInt("bestscore", 10);
		Load(1);
		GamePlay.score = 7;
		GamePlay.playerHealth = 0;
		Frames(1);
		Assert.Equal(10, PlayerPrefs.GetInt("bestscore"));
		GamePlay.score = 10;
		Frames(1);
		Assert.Equal("10", Saved("bestscore"));
	}
}
