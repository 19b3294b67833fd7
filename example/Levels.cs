/*
 * Each builder creates a level's objects, adds their components and wires the fields that point
 * between them. Host.Load clears the previous level and sets the level index before it calls a
 * builder, so Mission can read Application.loadedLevel to choose which win components go on the
 * Panel. Mission and GameControllerLevel share Player and Enemies, and Enemies must come after
 * Player because every enemy's AI is given the player's transform. Every builder ends with
 * Placeholders, which fills only the fields that are still null, so any wiring it should not
 * overwrite has to come before it.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each level's objects in code, as its scene would, and registers the builders with the
/// engine stand-in by build index: 0 main menu, 1 to 4 the missions, 5 the GameController level.
/// </summary>
public static class Levels {

	public static void Register () {
		Host.levels[0] = MainMenuLevel;
		// Missions 1 to 4 all share one builder. An index with no entry here makes Host.Load throw
		// KeyNotFoundException from the dictionary indexer.
		for (int i = 1; i <= 4; i++) Host.levels[i] = Mission;
		Host.levels[5] = GameControllerLevel;
	}

	static void MainMenuLevel () {
		GUITexture fade = new GameObject("Fade").AddComponent<GUITexture>();
		GameObject menu = new GameObject("Menu");
		MainMenu mainMenu = menu.AddComponent<MainMenu>();
		mainMenu.music = menu.AddComponent<AudioSource>();
		// MainMenu is given the GUITexture on the separate Fade object, not a component on the
		// Menu object itself.
		mainMenu.guiTexture = fade;
		new GameObject("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
		Placeholders();
	}

	/// <summary>
	/// All four missions get the same player, ad object, HUD and enemies. Only the Panel's
	/// components differ by loadedLevel: 1 gets MissionOneWin, 2 gets MissionTwoWin and
	/// Level2_failed, 3 gets MissionThreeWin, and 4 gets M4.
	/// </summary>
	static void Mission () {
		GameObject player = Player();
		new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
		GameObject hud = new GameObject("HUD");
		hud.AddComponent<AudioSource>();
		GamePlay gamePlay = hud.AddComponent<GamePlay>();
		// These fields take the components that Player has just added to the player object, so
		// Player must run before this wiring.
		gamePlay.fpsController = player.GetComponent<FPSController>();
		gamePlay.fpsInputController = player.GetComponent<FPSInputController>();
		gamePlay.gunHandle = player.GetComponent<GunHanddle>();
		gamePlay.player = player;
		GameObject panel = new GameObject("Panel");
		panel.AddComponent<AudioSource>();
		if (Application.loadedLevel == 1) panel.AddComponent<MissionOneWin>().player = player;
		if (Application.loadedLevel == 2) {
			panel.AddComponent<MissionTwoWin>().player = player;
			panel.AddComponent<Level2_failed>().player = player;
		}
		if (Application.loadedLevel >= 3) {
			// Other is created inactive, and the mission 3 or mission 4 component is given it
			// through its other field.
			GameObject other = new GameObject("Other");
			other.SetActive(false);
			if (Application.loadedLevel == 3) {
				MissionThreeWin win = panel.AddComponent<MissionThreeWin>();
				win.player = player;
				win.other = other;
			} else {
				M4 win = panel.AddComponent<M4>();
				win.player = player;
				win.other = other;
			}
		}
		Enemies(player);
		Placeholders();
	}

	/// <summary>
	/// Level 5 has no ad object and no Panel. GameController gets two empty objects for its
	/// Disable_Control and Polygon fields.
	/// </summary>
	static void GameControllerLevel () {
		GameObject player = Player();
		GameObject hud = new GameObject("HUD");
		hud.AddComponent<AudioSource>();
		GameController controller = hud.AddComponent<GameController>();
		controller.Disable_Control = new GameObject("Disable_Control");
		controller.Polygon = new GameObject("Polygon");
		Enemies(player);
		Placeholders();
	}

	static GameObject Player () {
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Collider>();
		player.AddComponent<FPSController>();
		player.AddComponent<FPSInputController>();
		player.AddComponent<GunHanddle>();
		return player;
	}

	/// <summary>
	/// The Marine is placed at z 20 and the Crocodile at z 25, and each gets a different waking
	/// component, ActivationDistance or CodeActivation. Both waking components are pointed at the
	/// patrol and AI components that Enemy created on that same object.
	/// </summary>
	static void Enemies (GameObject player) {
		GameObject marine = Enemy("Marine", 20, player);
		ActivationDistance activation = marine.AddComponent<ActivationDistance>();
		activation.patroling = marine.GetComponent<PatrolJavaScript>();
		activation.marinactivate = marine.GetComponent<MarineTroopHitDownRun>();
		GameObject crocodile = Enemy("Crocodile", 25, player);
		CodeActivation code = crocodile.AddComponent<CodeActivation>();
		code.patrolScript = crocodile.GetComponent<PatrolJavaScript>();
		code.AIscript = crocodile.GetComponent<MarineTroopHitDownRun>();
		code.enemy = crocodile.transform;
	}

	/// <summary>
	/// The enemy is placed at (0, 0, distance), with its two patrol points 10 to either side at the
	/// same z. For the Marine the points are (10, 0, 20) and (-10, 0, 20).
	/// </summary>
	static GameObject Enemy (string name, float distance, GameObject player) {
		GameObject enemy = new GameObject(name);
		enemy.tag = "Enemy";
		enemy.transform.position = new Vector3(0, 0, distance);
		enemy.AddComponent<CapsuleCollider>();
		enemy.AddComponent<Animation>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<Rigidbody>();
		PatrolJavaScript patrol = enemy.AddComponent<PatrolJavaScript>();
		patrol.patrolPoints = new Transform[] { Point(name + " Point 1", 10, distance), Point(name + " Point 2", -10, distance) };
		patrol.patrolWalkAnimationList = new AnimationClip[] { new AnimationClip { name = "walk" } };
		patrol.patrolIdleAnimationList = new AnimationClip[] { new AnimationClip { name = "idle" } };
		MarineTroopHitDownRun ai = enemy.AddComponent<MarineTroopHitDownRun>();
		// The AI component starts disabled. Host sends Start and Update only to enabled
		// behaviours, so only patrolling runs until something enables the AI.
		ai.enabled = false;
		// The model and the distance check both use the enemy's own transform, and both player
		// fields use the player's transform.
		ai.model = ai.zombieForDist = enemy.transform;
		ai.player = ai.playerForDist = player.transform;
		// Each part name starts with the enemy's name, so names stay unique across the Marine and
		// the Crocodile. Program.Find returns the first object with an exact name match, so
		// duplicate names would hide later objects.
		ai.redlight = Part(name + " Red Light 1");
		ai.redlight2 = Part(name + " Red Light 2");
		ai.whitelight = Part(name + " White Light 1");
		ai.whitelight2 = Part(name + " White Light 2");
		ai.bloodcamera = new GameObject(name + " Blood Camera");
		ai.FapCamera = new GameObject(name + " Camera");
		return enemy;
	}

	static Transform Point (string name, float x, float z) {
		GameObject point = new GameObject(name);
		point.transform.position = new Vector3(x, 0, z);
		return point.transform;
	}

	static GameObject Part (string name) {
		GameObject light = new GameObject(name);
		light.AddComponent<Light>();
		return light;
	}

	// Every texture, skin and clip that the level leaves empty gets a blank placeholder named after
	// its field; a skin gets 15 custom styles named by their index, and a sound lasts one second.
	static void Placeholders () {
		// This walks every object made so far, which is why it must be each builder's last step.
		// Only public instance fields whose type is exactly Texture, AudioClip, AnimationClip or
		// GUISkin are filled, so a field typed as an array of clips, such as
		// patrolWalkAnimationList, is never touched here.
		foreach (Component component in Host.objects.SelectMany(o => o.GetComponents()))
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			if (field.GetValue(component) != null) continue;
			if (field.FieldType == typeof(Texture)) field.SetValue(component, new Texture { name = field.Name });
			if (field.FieldType == typeof(AudioClip)) field.SetValue(component, new AudioClip { name = field.Name, length = 1 });
			if (field.FieldType == typeof(AnimationClip)) field.SetValue(component, new AnimationClip { name = field.Name });
			// For example, a GUISkin field named skin gets a skin named "skin" whose customStyles
			// are named "0" to "14".
			if (field.FieldType == typeof(GUISkin))
				field.SetValue(component, new GUISkin { name = field.Name, customStyles = Enumerable.Range(0, 15).Select(i => new GUIStyle { name = i.ToString() }).ToArray() });
		}
	}
}
