// Stand-in for the Unity player, which is not rebuilt here: it loads the levels that example/ registers,
// runs frames (Start, Update, Invoke and coroutines, LateUpdate, OnGUI), takes a click or a key for
// the next frame, and keeps what the last frame's GUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Drawn {
	public string kind, text, style;
	public Rect rect;
}

public static class Host {
	public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
	public static readonly List<GameObject> objects = new List<GameObject>();
	public static readonly List<Drawn> drawn = new List<Drawn>();
	public static readonly List<string> log = new List<string>();
	public static Action<string> onLog;
	public static bool quit;
	internal static int level, pendingLevel = -1;
	internal static Vector2? click;
	internal static KeyCode? key;
	static double clock;
	static List<MonoBehaviour> toAwake;
	static readonly List<Tuple<MonoBehaviour, double, string, IEnumerator>> pending = new List<Tuple<MonoBehaviour, double, string, IEnumerator>>();
	static readonly List<Tuple<Object, double>> doomed = new List<Tuple<Object, double>>();

	public static void Reset(string prefsFile) {
		objects.Clear(); drawn.Clear(); log.Clear(); pending.Clear(); doomed.Clear();
		level = 0; pendingLevel = -1; click = null; key = null; quit = false; clock = 0;
		Time.time = Time.deltaTime = Time.fixedTime = 0; Time.timeScale = 1;
		AudioListener.volume = 1; GUI.skin = null;
		PlayerPrefs.Reload(prefsFile);
	}

	public static void Log(string line) {
		log.Add(line);
		if (onLog != null) onLog(line);
	}

	// Builds level index as a scene load does: Awake runs once all its objects are made.
	public static void Load(int index) {
		foreach (GameObject o in objects) o.destroyed = true;
		objects.Clear(); pending.Clear(); doomed.Clear();
		level = index; pendingLevel = -1;
		Log("level " + index + " loaded");
		toAwake = new List<MonoBehaviour>();
		levels[index]();
		List<MonoBehaviour> awake = toAwake;
		toAwake = null;
		foreach (MonoBehaviour b in awake) Send(b, "Awake");
	}

	public static void Click(float x, float y) {
		click = new Vector2(x, y);
	}

	public static void Key(KeyCode pressed) {
		key = pressed;
	}

	public static void Frame() {
		// Each frame lasts a fixed sixtieth of a second scaled by timeScale, unlike Unity, where
		// deltaTime is the measured frame time.
		Time.deltaTime = Time.timeScale / 60f;
		clock += Time.deltaTime;
		Time.time = Time.fixedTime = (float)clock;
		foreach (MonoBehaviour b in Behaviours().Where(b => !b.started)) {
			b.started = true;
			Send(b, "Start");
		}
		// No FixedUpdate is sent in this stub, unlike Unity, which calls it at fixed time steps.
		SendToStarted("Update");
		foreach (var p in pending.Where(p => Due(p.Item2)).ToList()) {
			if (!pending.Remove(p) || p.Item1.gameObject.destroyed) continue;
			if (p.Item3 != null) Send(p.Item1, p.Item3);
			else if (p.Item1.gameObject.active) Step(p.Item1, p.Item4);
		}
		SendToStarted("LateUpdate");
		drawn.Clear();
		// OnGUI is sent once per frame here, unlike Unity, which sends it once per GUI event, at
		// least twice a frame.
		SendToStarted("OnGUI");
		click = null;
		key = null;
		foreach (var d in doomed.Where(d => Due(d.Item2)).ToList()) {
			doomed.Remove(d);
			GameObject o = d.Item1 as GameObject;
			if (o != null) objects.Remove(o);
			else ((Component)d.Item1).gameObject.components.Remove((Component)d.Item1);
			d.Item1.destroyed = true;
		}
		if (pendingLevel >= 0) Load(pendingLevel);
	}

	internal static IEnumerable<GameObject> Live() {
		return objects.Where(o => o.active && !o.destroyed).ToList();
	}

	static List<MonoBehaviour> Behaviours() {
		return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
	}

	static void SendToStarted(string message) {
		foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Send(b, message);
	}

	static bool Due(double at) {
		return at <= clock + 1e-6;
	}

	internal static void Awake(Component component) {
		MonoBehaviour b = component as MonoBehaviour;
		if (b == null) return;
		if (toAwake != null) toAwake.Add(b);
		else Send(b, "Awake");
	}

	internal static void Destroy(Object obj, float delay) {
		doomed.Add(Tuple.Create(obj, clock + delay));
	}

	internal static void Invoke(MonoBehaviour b, string method, float delay) {
		if (Method(b.GetType(), method) == null)
			Log("error: Trying to Invoke method: " + b.GetType().Name + "." + method + " couldn't be called.");
		else pending.Add(Tuple.Create(b, clock + delay, method, (IEnumerator)null));
	}

	// Tells whether a call of that method is waiting, and drops every such call when cancel is set.
	internal static bool Pending(MonoBehaviour b, string method, bool cancel) {
		bool waiting = pending.Any(p => p.Item1 == b && p.Item3 == method);
		if (cancel) pending.RemoveAll(p => p.Item1 == b && p.Item3 == method);
		return waiting;
	}

	// Runs a coroutine to its next yield; WaitForSeconds waits in scaled time, anything else a frame.
	internal static void Step(MonoBehaviour b, IEnumerator routine) {
		try {
			if (!routine.MoveNext()) return;
		} catch (Exception e) {
			Log("exception: " + e.GetType().Name + ": " + e.Message + " in " + b.GetType().Name + " coroutine");
			return;
		}
		WaitForSeconds wait = routine.Current as WaitForSeconds;
		pending.Add(Tuple.Create(b, clock + (wait != null ? wait.seconds : 0), (string)null, routine));
	}

	static MethodInfo Method(Type type, string name) {
		for (; type != null; type = type.BaseType) {
			MethodInfo m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m != null) return m;
		}
		return null;
	}

	static void Send(MonoBehaviour b, string message) {
		MethodInfo m = Method(b.GetType(), message);
		if (m == null) return;
		try {
			m.Invoke(b, null);
		} catch (TargetInvocationException e) {
			Log("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + message);
		}
	}

	internal static bool Draw(string kind, Rect rect, string text, GUIStyle style) {
		drawn.Add(new Drawn { kind = kind, rect = rect, text = text, style = style == null ? null : style.name });
		return click != null && rect.Contains(click.Value);
	}
}
}
