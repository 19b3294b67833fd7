// Stand-in for the Unity engine, which is not rebuilt here: the objects, components and behaviours
// that the game's scripts call, run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	public static void Destroy(Object obj, float t = 0f) {
		Host.Destroy(obj, t);
	}

	public static implicit operator bool(Object obj) {
		return obj != null && !obj.destroyed;
	}
}

public sealed class GameObject : Object {
	public string tag = "Untagged";
	public readonly Transform transform;
	internal bool active = true;
	internal readonly List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		Host.objects.Add(this);
		transform = AddComponent<Transform>();
	}

	public bool activeSelf { get { return active; } }
	public Light light { get { return GetComponent<Light>(); } }

	/// <summary>
	/// Only stores the flag: unlike Unity, no OnEnable or OnDisable runs on the components here.
	/// </summary>
	public void SetActive(bool value) {
		active = value;
	}

	public T AddComponent<T>() where T : Component {
		return (T)AddComponent(typeof(T));
	}

	public Component AddComponent(Type type) {
		Component component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		Host.Awake(component);
		return component;
	}

	public T GetComponent<T>() where T : Component {
		return components.OfType<T>().FirstOrDefault();
	}

	public Component GetComponent(string type) {
		return components.FirstOrDefault(c => c.GetType().Name == type);
	}

	public Component[] GetComponents() {
		return components.ToArray();
	}

	public static GameObject Find(string name) {
		return Host.Live().FirstOrDefault(o => o.name == name);
	}

	/// <summary>
	/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
	/// </summary>
	public static GameObject FindWithTag(string tag) {
		return Host.Live().FirstOrDefault(o => o.tag == tag);
	}

	public static GameObject[] FindGameObjectsWithTag(string tag) {
		return Host.Live().Where(o => o.tag == tag).ToArray();
	}
}

public class Component : Object {
	public GameObject gameObject;

	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

	public T GetComponent<T>() where T : Component {
		return gameObject.GetComponent<T>();
	}

	public Component GetComponent(string type) {
		return gameObject.GetComponent(type);
	}

	public override string ToString() {
		return gameObject.name + " (" + GetType().Name + ")";
	}
}

public class Behaviour : Component {
	/// <summary>
	/// A plain property in this stub: unlike Unity, setting it calls no OnEnable or OnDisable.
	/// </summary>
	public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	public void Invoke(string methodName, float time) {
		Host.Invoke(this, methodName, time);
	}

	public bool IsInvoking(string methodName) {
		return Host.Pending(this, methodName, false);
	}

	public void CancelInvoke(string methodName) {
		Host.Pending(this, methodName, true);
	}

	public void StartCoroutine(IEnumerator routine) {
		Host.Step(this, routine);
	}

	public static void print(object message) {
		Debug.Log(message);
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;

	public Vector3 eulerAngles {
		get { return rotation.eulerAngles; }
		set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
	}

	public Vector3 forward {
		get { return rotation * Vector3.forward; }
		set { rotation = Quaternion.LookRotation(value); }
	}

	public Vector3 TransformDirection(float x, float y, float z) {
		return rotation * new Vector3(x, y, z);
	}

	public void Translate(Vector3 translation) {
		position += rotation * translation;
	}
}
}
