/*
 * Tests the win and fail panels of levels 1 to 4: when each appears, the head shot, body shot and
 * kill counts it draws, and its buttons, "2" for the next level, "5" retry and "6" menu. The
 * asserts show these buttons reset the static counters and the flags that raised the panels.
 */
using UnityEngine;
using Xunit;

public class PanelTests : Play {

	/// <summary>
	/// Object throws when no object has the name, so each level this runs on must hold both a
	/// Marine and a Crocodile.
	/// </summary>
	static void DestroyEnemies () {
		UnityEngine.Object.Destroy(Object("Marine"));
		UnityEngine.Object.Destroy(Object("Crocodile"));
	}

	[Fact]
	public void LevelTwoFailedPanelShowsTheCountsAndRetryClearsTheFlag () {
		Load(2);
		Hit_Body.head_shot = 2;
		Hit_Body.bodyshot = 3;
		TimerClass.died = 1;
		GamePlay.mission_failed = true;
		// Setting mission_failed alone brings up the fail panel one frame later.
		Frames(1);
		Assert.False(Object("Player").activeSelf);
		Assert.True(Drew("You can't hunt Crocodile") && Drew("Head Shot:   2") && Drew("Kill:   1"));
		Click("5");
		Assert.False(GamePlay.mission_failed);
		Assert.Equal(2, Logged("level 2 loaded"));
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Hit_Body.head_shot, Hit_Body.bodyshot, TimerClass.died });
		GamePlay.mission_failed = true;
		Hit_Body.bodyshot = 3;
		Frames(1);
		Click("6");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, Hit_Body.bodyshot);
		Load(2);
		Assert.True(Object("Player").activeSelf);
		Assert.False(Drew("You can't hunt Crocodile"));
	}

	[Fact]
	public void MissionOneWinShowsTwoSecondsAfterTheLastEnemyGoes () {
		Load(1);
		Hit_Body.head_shot = 2;
		DestroyEnemies();
		// At 110 frames the player is already hidden but no panel is drawn; by 130 it is, matching
		// the two-second delay.
		Frames(110);
		Assert.False(Object("Player").activeSelf);
		Assert.False(Drew("You hunt Crocodile Sucessfully "));
		Frames(20);
		Assert.True(Drew("You hunt Crocodile Sucessfully ") && Drew("Head Shot:   2"));
		Frames(30);
		Assert.Equal(1, Logged("ad: interstitial shown"));
		Click("2");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MissionTwoWinShowsOnceNoEnemyIsLeft () {
		Load(2);
		Frames(10);
		Assert.False(Drew("You hunt both Crocodile"));
		DestroyEnemies();
		Frames(30);
		// Destroying the enemies counts no kill, so the panel shows "Kill:   0".
		Assert.True(Drew("You hunt both Crocodile") && Drew("Kill:   0"));
		Assert.Equal(1, Logged("ad: interstitial shown"));
		Click("2");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void MissionThreeWinShowsWhenAchievedAndNextAndMenuClearIt () {
		Load(3);
		TimerClass.achieved = true;
		Frames(30);
		// The win panel hides Player and shows the Other object.
		Assert.False(Object("Player").activeSelf);
		Assert.True(Object("Other").activeSelf);
		Assert.True(Drew("You hunt both Crocodile"));
		Assert.Equal(1, Logged("ad: interstitial shown"));
		Click("2");
		Assert.False(TimerClass.achieved);
		Assert.Equal(4, Application.loadedLevel);
		TimerClass.achieved = true;
		Load(3);
		Click("6");
		Assert.False(TimerClass.achieved);
	}

	[Fact]
	public void MissionFourWinShowsWhenAchievedAndRetryClearsIt () {
		Load(4);
		Timer_Class4.achieved = true;
		Frames(30);
		Assert.True(Object("Other").activeSelf);
		Assert.True(Drew("You hunt all Crocodile"));
		Assert.Equal(1, Logged("ad: interstitial shown"));
		Click("5");
		Assert.False(Timer_Class4.achieved);
		Assert.Equal(2, Logged("level 4 loaded"));
		Assert.True(Object("Player").activeSelf);
	}

	// Each panel button clears head shots, body shots and kills, set here to 2, 3 and 1.
	[Theory]
	[InlineData(1, "5")]
	[InlineData(1, "6")]
	[InlineData(2, "5")]
	[InlineData(3, "5")]
	[InlineData(4, "6")]
	public void EachPanelButtonResetsItsCounters (int level, string button) {
		Load(level);
		DestroyEnemies();
		// Both achieved flags are raised so that levels 3 and 4 show their panels too, and 130
		// frames cover level 1's two-second delay before its panel is drawn.
		TimerClass.achieved = Timer_Class4.achieved = true;
		Frames(130);
		// The counters are set after the panel is up, so the button's click is what clears them.
		Hit_Body.head_shot = 2;
		Hit_Body.bodyshot = 3;
		TimerClass.died = 1;
		Click(button);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Hit_Body.head_shot, Hit_Body.bodyshot, TimerClass.died });
	}
}
