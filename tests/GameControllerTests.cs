/*
 * Tests the level-5 HUD controller: the enemy count, health and score text, the pause menu, game
 * over and the best score. Buttons are found by style index, so "11" pauses, "13" resumes, "12"
 * reloads the level and "14" goes to level 0.
 */
using UnityEngine;
using Xunit;

public class GameControllerTests : Play {

	[Fact]
	public void HudCountsTheEnemiesAndShowsHealthAndScores () {
		PlayerPrefs.SetInt("BestScore", 9);
		Load(5);
		Assert.True(Drew("Enemies Remaining: 2") && Drew("Health") && Drew("clockFG1"));
		Assert.True(Drew("Score: 0") && Drew("Best Score: 9"));
		// Two frames after the marine is destroyed the drawn count has dropped from 2 to 1.
		UnityEngine.Object.Destroy(Object("Marine"));
		Frames(2);
		Assert.True(Drew("Enemies Remaining: 1"));
	}

	[Fact]
	public void PauseStopsTimeAndAudioAndHidesTheControls () {
		PlayerPrefs.SetString("SoundOn", "False");
		Load(5);
		Click("11");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Object("HUD").GetComponent<AudioSource>().enabled);
		Assert.False(Object("Disable_Control").activeSelf || Object("Polygon").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		Click("13");
		Assert.Equal(1, Time.timeScale);
		// Resuming restores time scale 1 but leaves the listener silent, since SoundOn was saved
		// as False.
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Object("HUD").GetComponent<AudioSource>().enabled);
		Assert.True(Object("Disable_Control").activeSelf && Object("Polygon").activeSelf);
		Press(KeyCode.Escape);
		Assert.True(GameController.isPause);
		Click("14");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PauseRaisesThePausePrefOnlyOncePerRun () {
		Load(5);
		Click("11");
		Click("12");
		Assert.Equal(2, Logged("level 5 loaded"));
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
		// After the reload a second pause leaves Pause at 0 and shows no second ad.
		Click("11");
		Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
		Assert.Equal(1, Logged("PauseAd Show"));
	}

	[Fact]
	public void GameOverStopsTimeKeepsTheBestScoreAndRetryReloads () {
		Load(5);
		GameController.Score = 4;
		GameController.playerHealth = 0;
		Frames(1);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drew("gameOver"));
		Assert.Equal("4", Saved("BestScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		Click("12");
		Assert.Equal(2, Logged("level 5 loaded"));
		Assert.Equal(1, Time.timeScale);
		// A second death in the same run sets no GameOver pref and shows no second death ad.
		GameController.playerHealth = 0;
		Frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
		Assert.Equal(1, Logged("DeathAd Show"));
		Click("14");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GameOverKeepsTheBestScoreOnlyWhenNotLower () {
		PlayerPrefs.SetInt("BestScore", 10);
		Load(5);
		GameController.Score = 7;
		GameController.playerHealth = 0;
		Frames(1);
		Assert.Equal(10, PlayerPrefs.GetInt("BestScore"));
		// An equal score counts as not lower, so it is saved as 10.
		GameController.Score = 10;
		Frames(1);
		Assert.Equal("10", Saved("BestScore"));
	}
}
