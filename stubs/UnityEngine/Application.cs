// Stand-in for the Unity engine's application, time, log and saved preferences, which are not
// rebuilt here: the device calls are logged, and PlayerPrefs are kept in a file.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

public static class Time {
	public static float time, deltaTime, fixedTime;
	public static float fixedDeltaTime = 0.02f;
	public static float timeScale = 1f;
}

public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

public static class Application {
	public static int loadedLevel { get { return Host.level; } }
	/// <summary>
	/// The platform is always Android in this stub, unlike Unity, which reports the platform the
	/// player actually runs on.
	/// </summary>
	public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

	// The level is loaded at the end of the frame.
	public static void LoadLevel(int index) {
		Host.pendingLevel = index;
	}

	public static void OpenURL(string url) {
		Debug.Log("open URL: " + url);
	}

	public static void Quit() {
		Debug.Log("quit");
		Host.quit = true;
	}
}

public enum AndroidActivityIndicatorStyle { Large = 0, InversedSmall = 3 }

public static class Handheld {
	static AndroidActivityIndicatorStyle style;

	public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value) {
		style = value;
	}

	public static void StartActivityIndicator() {
		Debug.Log("activity indicator: " + style);
	}
}

public static class Debug {
	public static void Log(object message) {
		Host.Log(message == null ? "Null" : message.ToString());
	}

	/// <summary>
	/// Draws nothing in this stub, and DrawRay likewise draws nothing. In the Unity editor, both
	/// draw a line in the Scene view.
	/// </summary>
	public static void DrawLine(Vector3 start, Vector3 end, Color color) {
	}

	public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
	}
}

public class WaitForSeconds {
	internal readonly float seconds;

	public WaitForSeconds(float seconds) {
		this.seconds = seconds;
	}
}

public static class PlayerPrefs {
	internal static string path;
	static Dictionary<string, string> values;

	static Dictionary<string, string> Values {
		get {
			if (values == null)
				values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			return values;
		}
	}

	internal static void Reload(string file) {
		path = file;
		values = null;
	}

	public static string GetString(string key) {
		string value;
		return Values.TryGetValue(key, out value) ? value : string.Empty;
	}

	public static int GetInt(string key) {
		int value;
		return int.TryParse(GetString(key), out value) ? value : 0;
	}

	public static void SetString(string key, string value) {
		Values[key] = value;
	}

	public static void SetInt(string key, int value) {
		Values[key] = value.ToString();
	}

	public static void Save() {
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
		File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
	}
}
}
