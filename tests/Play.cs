using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the example: the engine reset with a PlayerPrefs file of the
/// tests' own, the game's static fields back to their first values, the levels registered.
/// </summary>
public abstract class Play {
	static readonly FieldInfo[] statics = typeof(GamePlay).Assembly.GetTypes().Where(t => t.Namespace == null)
		.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
	static readonly object[] first = statics.Select(f => f.GetValue(null)).ToArray();
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-PlayerPrefs.txt");

	protected Play () {
		for (int i = 0; i < statics.Length; i++) statics[i].SetValue(null, first[i]);
		File.Delete(prefs);
		Host.Reset(prefs);
		UnityEngine.Random.InitState(1);
		Levels.Register();
	}

	protected static void Load (int level) {
		Host.Load(level);
		Host.Frame();
	}

	protected static void Frames (int count) {
		for (int i = 0; i < count; i++) Host.Frame();
	}

	// Runs frames until done, for at most 100 seconds of game time.
	protected static void FramesUntil (System.Func<bool> done) {
		for (int i = 0; i < 6000 && !done(); i++) Host.Frame();
	}

	// Clicks the middle of the button drawn last frame with that style index or texture, then runs
	// one frame more, as the example's click does.
	protected static void Click (string button) {
		Rect r = Host.drawn.First(d => d.kind == "button" && (d.style == button || d.text == button)).rect;
		Host.Click(r.x + r.width / 2, r.y + r.height / 2);
		Frames(2);
	}

	protected static void Press (KeyCode key) {
		Host.Key(key);
		Frames(2);
	}

	protected static bool Drew (string textOrStyle) {
		return Host.drawn.Any(d => d.text == textOrStyle || d.style == textOrStyle);
	}

	protected static int Logged (string line) {
		return Host.log.Count(l => l == line);
	}

	protected static string Saved (string key) {
		return File.ReadAllLines(prefs).Select(l => l.Split('\t')).Where(p => p[0] == key).Select(p => p[1]).SingleOrDefault();
	}

	protected static GameObject Object (string name) {
		return Host.objects.First(o => o.name == name);
	}
}
