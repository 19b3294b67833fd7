// Stand-in for the Unity engine's math types, which is not rebuilt here: vectors, rotations, rects,
// colours and random numbers as the game's scripts use them.
using System;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) {
		this.x = x; this.y = y; this.z = z;
	}

	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 right { get { return new Vector3(1, 0, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public float sqrMagnitude { get { return x * x + y * y + z * z; } }
	public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
	public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator *(float d, Vector3 a) { return a * d; }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

	public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
	public static Vector3 Reflect(Vector3 direction, Vector3 normal) { return direction - 2 * Dot(direction, normal) * normal; }

	public override string ToString() {
		return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) {
		this.x = x; this.y = y;
	}
}

public struct Quaternion {
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) {
		this.x = x; this.y = y; this.z = z; this.w = w;
	}

	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}

	// Rotates about z, then x, then y, as the engine does.
	public static Quaternion Euler(float x, float y, float z) {
		return Axis(y, Vector3.up) * Axis(x, Vector3.right) * Axis(z, Vector3.forward);
	}

	static Quaternion Axis(float degrees, Vector3 axis) {
		double half = degrees * Math.PI / 360;
		float s = (float)Math.Sin(half);
		return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
	}

	public Vector3 eulerAngles {
		get {
			double ax = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
			double ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
			double az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
			return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
		}
	}

	static float Degrees(double radians) {
		return (float)((radians * 180 / Math.PI + 360) % 360);
	}

	// Looks along forward with world up, so the rotation has no roll.
	public static Quaternion LookRotation(Vector3 forward) {
		if (forward.sqrMagnitude < 1e-10f) return identity;
		Vector3 f = forward.normalized;
		return Euler((float)(-Math.Asin(f.y) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0);
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
		float wa = 1 - t, wb = t;
		if (dot < 0.9995f) {
			double angle = Math.Acos(dot), sin = Math.Sin(angle);
			wa = (float)(Math.Sin(wa * angle) / sin);
			wb = (float)(Math.Sin(wb * angle) / sin);
		}
		Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
		float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
	}

	public override string ToString() {
		return string.Format("({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w);
	}
}

public static class Mathf {
	public const float PI = (float)Math.PI;

	public static float Clamp01(float value) { return Math.Max(0f, Math.Min(1f, value)); }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	public static float Cos(float f) { return (float)Math.Cos(f); }
}

public static class Random {
	static System.Random random = new System.Random();

	public static void InitState(int seed) { random = new System.Random(seed); }
	public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
	/// <summary>
	/// The result here is always below max, unlike Unity, whose float Range can also return max
	/// itself.
	/// </summary>
	public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}

public struct Rect {
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height) {
		this.x = x; this.y = y; this.width = width; this.height = height;
	}

	public bool Contains(Vector2 point) {
		return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public override string ToString() {
		return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
	}
}

public struct Color {
	public float r, g, b, a;

	public Color(float r, float g, float b, float a = 1f) {
		this.r = r; this.g = g; this.b = b; this.a = a;
	}

	public static Color red { get { return new Color(1, 0, 0); } }
	public static Color green { get { return new Color(0, 1, 0); } }
	public static Color blue { get { return new Color(0, 0, 1); } }
	public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }

	public static Color Lerp(Color a, Color b, float t) {
		t = Mathf.Clamp01(t);
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}

	public override string ToString() {
		return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}
}
}
