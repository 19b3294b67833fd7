/*
 * Main resets Host with a preferences file under the user's local application data and routes
 * every log line to Print. It then registers the level builders, loads the main menu and reads one
 * command per line. Command splits a line into words and drives Host: only frames, click and key
 * advance frames, and the other commands act on the current state without running a frame. After
 * each command, Print(null) flushes the repeat count, so duplicate log lines are suppressed within
 * one command only. An exception thrown by a command is printed after "? " and the loop continues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The example host: starts the game at the main menu on an 800 x 480 screen and takes what a player
/// does as typed commands, one a line, until the input ends or the game quits.
/// </summary>
public static class Program {
	const string Help = "commands: frames N | click X Y | key NAME | show | inspect NAME | set Type.field VALUE | move NAME X Y Z | destroy NAME | hit NAME | load N | quit";
	static readonly HashSet<string> printed = new HashSet<string>();
	static int repeats;

	public static void Main () {
		// SpecialFolderOption.Create creates the local application data folder if it does not
		// exist, and PlayerPrefs.Save creates the Game subfolder when it writes.
		Host.Reset(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Game", "PlayerPrefs.txt"));
		Host.onLog = Print;
		Levels.Register();
		Console.WriteLine(Help);
		Host.Load(0);
		string line;
		// The loop stops at end of input, or once quit has been set, either by the quit command or
		// by Application.Quit.
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			try {
				Command(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) {
				Console.WriteLine("? " + e.Message);
			}
			Print(null);
		}
	}

	// A log line that one command prints again is counted, not printed; null ends the command.
	static void Print (string line) {
		if (line != null) {
			if (printed.Add(line)) Console.WriteLine(line);
			else repeats++;
			return;
		}
		if (repeats > 0) Console.WriteLine("(" + repeats + " repeated log lines not shown)");
		printed.Clear();
		repeats = 0;
	}

	static void Command (string[] word) {
		if (word.Length == 0) return;
		// Every word after the command is parsed as an invariant-culture float, and a non-number
		// becomes 0, so "click 10 abc" clicks at (10, 0). A missing argument makes number[0]
		// throw, and Main prints that exception.
		float[] number = word.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0).ToArray();
		// The name is all the words after the command, so multi-word names such as "Marine Point
		// 1" work for inspect, destroy and hit.
		string name = string.Join(" ", word.Skip(1));
		switch (word[0]) {
		case "frames": for (int i = 0; i < (int)number[0]; i++) Host.Frame(); break;
		// OnGUI sees the click in the first frame, and then the click is cleared. The second frame
		// runs any Invokes or coroutines that the press scheduled with no delay, and it also sends
		// Start to a level that the press loaded.
		case "click": Host.Click(number[0], number[1]); Host.Frame(); Host.Frame(); break;
		case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), word[1], true)); Host.Frame(); Host.Frame(); break;
		case "show": Show(); break;
		case "inspect": Inspect(Find(name)); break;
		case "set": Set(word[1], word[2]); break;
		case "move":
			int n = number.Length;
			// The last three numbers are the position and the words before them form the name. For
			// example, "move Marine Point 1 5 0 20" gives n = 6 and the name "Marine Point 1", and
			// places that object at (5, 0, 20).
			Find(string.Join(" ", word.Skip(1).Take(n - 3))).transform.position = new Vector3(number[n - 3], number[n - 2], number[n - 1]);
			break;
		case "destroy": UnityEngine.Object.Destroy(Find(name)); break;
		case "hit":
			PatrolJavaScript patrol = Find(name).GetComponent<PatrolJavaScript>();
			patrol.PlayAudioClipAnimalHit(patrol.roar4LegsSound, patrol.transform.position, 1);
			break;
		case "load": Host.Load((int)number[0]); break;
		case "quit": Host.quit = true; break;
		default: Console.WriteLine(Help); break;
		}
	}

	static GameObject Find (string name) {
		// This matches the exact name among Host.objects and takes the first hit. If nothing
		// matches, First throws InvalidOperationException, which Main prints.
		return Host.objects.First(o => o.name == name);
	}

	static void Show () {
		foreach (Drawn d in Host.drawn)
			Console.WriteLine(d.kind + (string.IsNullOrEmpty(d.text) ? "" : " \"" + d.text + "\"") + (d.style == null ? "" : " style " + d.style) + " " + d.rect);
		Console.WriteLine("level " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
	}

	static void Inspect (GameObject o) {
		Console.WriteLine(o.name + ": active " + o.activeSelf + ", position " + o.transform.position);
		foreach (Component c in o.GetComponents()) {
			Behaviour b = c as Behaviour;
			Console.WriteLine("  " + c.GetType().Name + (b == null ? "" : ": enabled " + b.enabled));
			// DeclaredOnly leaves out inherited fields. Static fields are read with a null target,
			// so shared flags such as FPSInputController.attack are listed under that component.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
				Console.WriteLine("    " + f.Name + " = " + Text(f.GetValue(f.IsStatic ? null : c)));
		}
	}

	static string Text (object value) {
		if (value == null) return "null";
		// A Unity object prints by its name, and falls back to ToString if the name is null.
		// Placeholders name their objects after their fields, so an unset clip shows as the
		// field's own name.
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name ?? value.ToString();
		// Strings are excluded here because they are IEnumerable of char. Arrays and lists print
		// element by element, recursively, inside brackets.
		if (value is IEnumerable && !(value is string)) return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Text)) + "]";
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}

	static void Set (string name, string value) {
		int dot = name.LastIndexOf('.');
		// Only public static fields can be set, looked up by the type's full name in the game's
		// assembly: for example, "set Gun.SliderValue 2" or "set TimerClass.achieved true". An
		// unknown type or field name gives null here, and the NullReferenceException that follows
		// is printed by Main.
		FieldInfo field = typeof(GamePlay).Assembly.GetType(name.Substring(0, dot)).GetField(name.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
		field.SetValue(null, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
		Console.WriteLine(name + " = " + Text(field.GetValue(null)));
	}
}
