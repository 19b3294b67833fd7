// Stand-in for the Unity engine's immediate-mode GUI, screen and input, which is not rebuilt here:
// each call is recorded for the frame, and a button answers the click that Host gives.
namespace UnityEngine {

public class Texture : Object {
}

public class GUIStyle {
	public string name;
	public int fontSize;
	public float fixedWidth, fixedHeight;
}

public class GUISkin : Object {
	public GUIStyle[] customStyles = new GUIStyle[0];
	public GUIStyle button = new GUIStyle();
	public GUIStyle horizontalSlider = new GUIStyle();
	public GUIStyle horizontalSliderThumb = new GUIStyle();
}

public class GUITexture : Behaviour {
	public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public Rect pixelInset;
}

public static class GUI {
	public static GUISkin skin;
	public static int depth;

	public static void DrawTexture(Rect position, Texture image) {
		Host.Draw("texture", position, image ? image.name : null, null);
	}

	public static void Label(Rect position, string text, GUIStyle style) {
		Host.Draw("label", position, text, style);
	}

	public static bool Button(Rect position, Texture image, GUIStyle style = null) {
		return Host.Draw("button", position, image ? image.name : null, style);
	}

	public static bool Button(Rect position, string text, GUIStyle style) {
		return Host.Draw("button", position, text, style);
	}

	public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) {
		if (!Host.Draw("slider", position, value.ToString(), null)) return value;
		return topValue + (Host.click.Value.y - position.y) / position.height * (bottomValue - topValue);
	}
}

public static class GUILayout {
	public static bool Button(Texture image) {
		// Always returns false and draws nothing in this stub, unlike Unity, which draws a button
		// and returns true on the frame it is clicked.
		return false;
	}
}

public static class Screen {
	public static int width = 800;
	public static int height = 480;
}

public enum KeyCode {
	None, Backspace, Tab, Return, Escape, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
}

public static class Input {
	public static bool anyKey { get { return Host.key != null; } }

	public static bool GetKeyDown(KeyCode key) {
		return Host.key == key;
	}
}
}
