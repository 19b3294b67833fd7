// Stand-in for the Unity engine's audio, animation, physics and light components, which are not
// rebuilt here: sounds are logged, animation states are kept by clip name, and a collider is a
// sphere of radius 0.5 around its object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class AudioClip : Object {
	public float length;
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume = 1f;
	public float minDistance = 1f;

	public void Play() {
		Debug.Log("sound: " + gameObject.name + " plays " + (clip ? clip.name : "nothing"));
	}

	/// <summary>
	/// volumeScale is ignored and the clip is only logged in this stub, unlike Unity, which plays
	/// the clip once at the source volume times volumeScale.
	/// </summary>
	public void PlayOneShot(AudioClip clip, float volumeScale = 1f) {
		Debug.Log("sound: " + gameObject.name + " plays " + clip.name + " once");
	}

	public void Stop() {
		Debug.Log("sound: " + gameObject.name + " stops");
	}
}

public static class AudioListener {
	public static float volume = 1f;
}

public class AnimationClip : Object {
}

public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

public class AnimationState {
	public WrapMode wrapMode;
	public int layer;
	public float speed = 1f;
	public float length;
	internal bool playing;
}

public class Animation : Behaviour, IEnumerable {
	readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

	public AnimationState this[string name] {
		get {
			if (!states.ContainsKey(name)) states[name] = new AnimationState();
			return states[name];
		}
	}

	public void Play(string name) {
		CrossFade(name, 0f, PlayMode.StopSameLayer);
	}

	/// <summary>
	/// fadeLength is ignored in this stub, so the state switches at once, unlike Unity, which
	/// blends the weights over fadeLength seconds.
	/// </summary>
	public void CrossFade(string name, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) {
		AnimationState state = this[name];
		foreach (AnimationState other in states.Values)
			if (mode == PlayMode.StopAll || other.layer == state.layer) other.playing = false;
		state.playing = true;
	}

	public void Stop(string name) {
		this[name].playing = false;
	}

	public bool IsPlaying(string name) {
		return states.ContainsKey(name) && states[name].playing;
	}

	public IEnumerator GetEnumerator() {
		return states.Values.ToList().GetEnumerator();
	}
}

[Flags]
public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

public class Rigidbody : Component {
	public RigidbodyConstraints constraints;
	/// <summary>
	/// Nothing applies gravity or forces to the body in this stub, unlike Unity's physics engine.
	/// </summary>
	public bool useGravity = true;

	public Vector3 position { get { return transform.position; } }

	public void MovePosition(Vector3 position) {
		transform.position = position;
	}
}

public class Collider : Component {
}

public class CapsuleCollider : Collider {
	public int direction = 1;
	public Vector3 center;
}

public class Light : Behaviour {
	public float intensity = 1f;
}

public struct RaycastHit {
	public Collider collider;
	public Vector3 point;
	public Vector3 normal;
}

public static class Physics {
	const float radius = 0.5f;

	// The nearest collider of an active object that the ray enters; one that holds the start is passed.
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
		hitInfo = new RaycastHit();
		Vector3 d = direction.normalized;
		float nearest = float.MaxValue;
		foreach (Collider collider in Host.Live().Select(o => o.GetComponent<Collider>()).Where(c => c != null)) {
			Vector3 offset = origin - collider.transform.position;
			float b = Vector3.Dot(offset, d), c = offset.sqrMagnitude - radius * radius, disc = b * b - c;
			if (c <= 0 || disc < 0) continue;
			float distance = -b - (float)Math.Sqrt(disc);
			if (distance < 0 || distance >= nearest) continue;
			nearest = distance;
			hitInfo.collider = collider;
			hitInfo.point = origin + d * distance;
			hitInfo.normal = (hitInfo.point - collider.transform.position).normalized;
		}
		return hitInfo.collider != null;
	}
}
}
