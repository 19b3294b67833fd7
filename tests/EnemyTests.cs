/*
 * Drives the level-1 enemies with Play's helpers, where Load runs one frame and each frame is a
 * sixtieth of a second, then checks animations, positions, static flags and the Host log. The
 * marine attacks once FPSInputController.attack is set, after a one-second gap, while the
 * crocodile attacks once the player comes near.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Play {

	[Fact]
	public void MarineRunsAtThePlayerThenHitsHimFromCloseRange () {
		// 200 frames into the attack the marine is still in moveAnim between z 5 and 15, with
		// exactly one footstep logged.
		Load(1);
		FPSInputController.attack = true;
		Frames(200);
		GameObject marine = Object("Marine");
		Assert.True(marine.GetComponent<Animation>().IsPlaying("moveAnim"));
		Assert.Equal(1, Logged("sound: Marine plays zombieFootStep once"));
		Assert.InRange(marine.transform.position.z, 5f, 15f);
		FramesUntil(() => MarineTroopHitDownRun.isDrawBloodTexture1);
		Assert.True(Vector3.Distance(marine.transform.position, Vector3.zero) <= 5f);
		// Just over a second after the blood flag the cameras have swapped but health is
		// untouched; the damage, the red light and the attack sound all come within two seconds
		// more.
		Frames(61);
		Assert.True(Object("Marine Blood Camera").activeSelf);
		Assert.False(Object("Marine Camera").activeSelf);
		Assert.Equal(1000, GamePlay.playerHealth);
		Frames(120);
		Assert.True(GamePlay.playerHealth <= 0);
		Assert.True(Object("Marine Red Light 1").activeSelf);
		Assert.False(Object("Marine White Light 1").activeSelf);
		Assert.Contains("sound: One shot audio plays zombieAttack1", Host.log);
	}

	[Fact]
	public void MarineReloadsOnceAndEachHitTakesAThousandHealth () {
		Load(1);
		// At z 4 the marine starts within 5 units, so 62 frames, one past the AI's one-second
		// start, find it hit down and reloading.
		Object("Marine").transform.position = new Vector3(0, 0, 4);
		FPSInputController.attack = true;
		Frames(62);
		Assert.True(MarineTroopHitDownRun.isEnemyHitDown);
		Assert.True(Object("Marine").GetComponent<Animation>().IsPlaying("ReloadAnim"));
		Frames(120);
		Assert.False(MarineTroopHitDownRun.isEnemyHitDown);
		Assert.False(Object("Marine").GetComponent<Animation>().IsPlaying("ReloadAnim"));
		// The first hit takes health from 1000 straight to 0, and a further second brings no
		// second hit.
		FramesUntil(() => GamePlay.playerHealth < 1000);
		Assert.Equal(0, GamePlay.playerHealth);
		Frames(60);
		Assert.Equal(0, GamePlay.playerHealth);
		Assert.False(MarineTroopHitDownRun.isEnemyHitDown);
	}

	[Fact]
	public void ActivationDistanceSwapsPatrolForTheMarineAiOneSecondIntoAnAttack () {
		Load(1);
		PatrolJavaScript patrol = Object("Marine").GetComponent<PatrolJavaScript>();
		MarineTroopHitDownRun ai = Object("Marine").GetComponent<MarineTroopHitDownRun>();
		Assert.True(patrol.enabled && !ai.enabled);
		FPSInputController.attack = true;
		Frames(1);
		Assert.False(patrol.enabled || ai.enabled);
		Frames(60);
		Assert.True(ai.enabled);
		FPSInputController.attack = false;
		Frames(61);
		Assert.True(patrol.enabled && !ai.enabled);
	}

	[Fact]
	public void CodeActivationStartsTheAttackOnceThePlayerIsNear () {
		Load(1);
		Frames(10);
		Assert.False(Object("Crocodile").GetComponent<MarineTroopHitDownRun>().enabled);
		// Unlike the marine's flag, moving the player to z 20 swaps the crocodile's scripts within
		// one frame.
		Object("Player").transform.position = new Vector3(0, 0, 20);
		Frames(1);
		Assert.False(Object("Crocodile").GetComponent<PatrolJavaScript>().enabled);
		Assert.True(Object("Crocodile").GetComponent<MarineTroopHitDownRun>().enabled);
	}

	[Fact]
	public void PatrolWalksToAPointThenWaitsWithTheIdleClipAndSound () {
		Load(1);
		Transform crocodile = Object("Crocodile").transform;
		Assert.True(crocodile.GetComponent<Animation>().IsPlaying("walk"));
		Frames(60);
		Assert.InRange(crocodile.position.x, 1.9f, 2.1f);
		Frames(100);
		Assert.True(crocodile.GetComponent<Animation>().IsPlaying("idle"));
		Assert.Equal(1, Logged("sound: Crocodile plays clip"));
		float x = crocodile.position.x;
		Frames(110);
		Assert.Equal(x, crocodile.position.x);
	}

	[Fact]
	public void PatrolLoopsTheRouteStopsTheIdleSoundWhenSetAndStandsStillWhileDead2Plays () {
		PlayerPrefs.SetString("Sound Status", "True");
		Load(1);
		Transform crocodile = Object("Crocodile").transform;
		// At the second stop of the idle sound the crocodile is past x -4.9; six seconds later it
		// has turned back, and while Dead_2 plays it holds still.
		FramesUntil(() => Logged("sound: Crocodile stops") == 2);
		Assert.True(crocodile.position.x < -4.9f);
		float x = crocodile.position.x;
		Frames(60 * 6);
		Assert.True(crocodile.position.x > x);
		crocodile.GetComponent<Animation>().Play("Dead_2");
		x = crocodile.position.x;
		Frames(60);
		Assert.Equal(x, crocodile.position.x);
	}

	[Fact]
	public void AnimalHitPlaysAtAPointFromAnObjectRemovedWhenTheClipEnds () {
		Load(1);
		PatrolJavaScript patrol = Object("Crocodile").GetComponent<PatrolJavaScript>();
		patrol.PlayAudioClipAnimalHit(patrol.roar4LegsSound, new Vector3(1, 2, 3), 0.5f);
		GameObject hit = Object("Animal Hit");
		Assert.Equal(new Vector3(1, 2, 3), hit.transform.position);
		Assert.Equal(1, Logged("sound: Animal Hit plays roar4LegsSound"));
		// The object outlives 59 frames and is gone two frames later.
		Frames(59);
		Assert.Contains(hit, Host.objects);
		Frames(2);
		Assert.DoesNotContain(hit, Host.objects);
	}
}
