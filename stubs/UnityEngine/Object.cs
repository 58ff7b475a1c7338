// Stand-in for UnityEngine's object model: Object, Component, Behaviour, MonoBehaviour, GameObject and
// Transform, with "destroyed equals null", the lifecycle calls run by Engine, SendMessage and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	static int nextId;
	readonly int id = ++nextId;
	internal bool destroyed;
	string _name;

	public virtual string name { get { return _name; } set { _name = value; } }

	public int GetInstanceID() { return id; }

	static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
	public static bool operator ==(Object x, Object y) {
		bool xn = IsNull(x), yn = IsNull(y);
		return xn || yn ? xn && yn : ReferenceEquals(x, y);
	}
	public static bool operator !=(Object x, Object y) { return !(x == y); }
	public static implicit operator bool(Object exists) { return !IsNull(exists); }
	public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
	public override int GetHashCode() { return id; }
	/// <summary>
	/// Gives the bare name, unlike Unity, which adds the type in brackets after it.
	/// </summary>
	public override string ToString() { return name; }

	public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.destroyQueue.Add(obj); }
	public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }
	public static void DontDestroyOnLoad(Object target) {
		// As in Unity, only a root object is kept.
		GameObject go = target as GameObject ?? (target as Component)?.gameObject;
		if (go != null && go.transform.parent == null) go.persistent = true;
	}

	public static Object FindObjectOfType(Type type) {
		foreach (Component c in Engine.components.ToArray()) {
			if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) return c;
		}
		return null;
	}
	public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

	public static T Instantiate<T>(T original) where T : Object {
		if (original is GameObject go) return Engine.Clone(go) as T;
		if (original is Component c) {
			GameObject copy = Engine.Clone(c.gameObject);
			return copy.GetComponent(c.GetType()) as T;
		}
		T obj = (T)original.MemberwiseClone();
		obj.name = original.name + "(Clone)";
		return obj;
	}
	public static Object Instantiate(Object original) { return Instantiate<Object>(original); }
}

public class Component : Object {
	internal GameObject go;

	public GameObject gameObject { get { return go; } }
	public Transform transform { get { return go.transform; } }
	public override string name { get { return go.name; } set { go.name = value; } }
	public string tag { get { return go.tag; } set { go.tag = value; } }

	public T GetComponent<T>() { return go.GetComponent<T>(); }
	public Component GetComponent(Type type) { return go.GetComponent(type); }
	public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
	public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
		go.SendMessage(methodName, value, options);
	}
	public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }
}

public class Behaviour : Component {
	bool _enabled = true;
	internal bool awoken, onEnabled, started;

	public bool enabled {
		get { return _enabled; }
		set {
			if (_enabled == value) return;
			_enabled = value;
			if (awoken && go.activeInHierarchy) {
				if (value) Engine.Enable(this); else Engine.Disable(this);
			}
		}
	}
	public bool isActiveAndEnabled { get { return _enabled && go.activeInHierarchy; } }
}

public class MonoBehaviour : Behaviour {
	public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
}

public sealed class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	internal bool persistent;
	bool _active = true;

	public string tag = "Untagged";
	public int layer { get; set; }
	public Transform transform { get; private set; }
	public GameObject gameObject { get { return this; } }

	public GameObject() : this("New Game Object") { }
	public GameObject(string name) {
		this.name = name;
		transform = new Transform();
		transform.go = this;
		components.Add(transform);
		Engine.objects.Add(this);
	}

	public bool activeSelf { get { return _active; } }
	public bool activeInHierarchy {
		get {
			if (destroyed) return false;
			Transform p = transform.parent;
			return _active && (p == null || p.gameObject.activeInHierarchy);
		}
	}

	public void SetActive(bool value) {
		if (_active == value) return;
		bool was = activeInHierarchy;
		_active = value;
		bool now = activeInHierarchy;
		if (!was && now) Engine.Activate(this);
		else if (was && !now) Engine.Deactivate(this);
	}

	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
	public Component AddComponent(Type type) {
		Component c = (Component)Activator.CreateInstance(type, true);
		c.go = this;
		components.Add(c);
		Engine.components.Add(c);
		Engine.Added(c);
		return c;
	}

	public T GetComponent<T>() {
		foreach (Component c in components) if (c is T t && !c.destroyed) return t;
		return default(T);
	}
	public Component GetComponent(Type type) {
		foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
		return null;
	}
	public T[] GetComponentsInChildren<T>() {
		List<T> list = new List<T>();
		Collect(this, list);
		return list.ToArray();
	}
	static void Collect<T>(GameObject go, List<T> list) {
		foreach (Component c in go.components) if (c is T t && !c.destroyed) list.Add(t);
		foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
	}

	/// <summary>
	/// The options argument is never read, so nothing is reported when no component has the method,
	/// unlike Unity, which logs an error for RequireReceiver.
	/// </summary>
	public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
		foreach (Component c in components.ToArray()) {
			if (c is MonoBehaviour && !c.destroyed) Engine.Invoke(c, methodName, value, true);
		}
	}
	public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

	public static GameObject Find(string name) {
		string[] path = name.Split('/');
		foreach (GameObject go in Engine.objects.ToArray()) {
			// Only a root object can match the first name here, unlike Unity, where a name without
			// a slash matches an active object at any depth.
			if (go.transform.parent != null || go.name != path[0] || !go.activeInHierarchy) continue;
			Transform t = go.transform;
			for (int i = 1; i < path.Length && t != null; i++) t = t.Find(path[i]);
			if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
		}
		return null;
	}
	public static GameObject[] FindGameObjectsWithTag(string tag) {
		return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}
}

public class Transform : Component, IEnumerable {
	internal readonly List<Transform> children = new List<Transform>();
	Transform _parent;

	public Vector3 localPosition { get; set; }
	public Vector3 localScale { get; set; } = Vector3.one;
	public Vector3 localEulerAngles { get; set; }
	public Quaternion localRotation {
		get { return Quaternion.Euler(localEulerAngles); }
		set { localEulerAngles = value.eulerAngles; }
	}

	public Transform parent { get { return _parent; } set { SetParent(value); } }
	public Transform root { get { return _parent == null ? this : _parent.root; } }
	public int childCount { get { return children.Count; } }
	public Transform GetChild(int index) { return children[index]; }

	public void SetParent(Transform p) { SetParent(p, true); }
	/// <summary>
	/// worldPositionStays is ignored, so local values stay the same and the world position moves
	/// with the new parent, unlike Unity, which keeps the world position when it is true (as with
	/// the parent setter).
	/// </summary>
	public void SetParent(Transform p, bool worldPositionStays) {
		bool was = go.activeInHierarchy;
		if (_parent != null) _parent.children.Remove(this);
		_parent = p;
		if (p != null) p.children.Add(this);
		bool now = go.activeInHierarchy;
		if (!was && now) Engine.Activate(go);
		else if (was && !now) Engine.Deactivate(go);
	}

	Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }
	public Vector3 position {
		// The parent's rotation is left out and only its position and scale apply, unlike Unity,
		// which also turns the local offset by the parent's rotation.
		get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
		set {
			if (_parent == null) { localPosition = value; return; }
			Vector3 s = _parent.lossyScale, d = value - _parent.position;
			localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
		}
	}
	public Vector3 eulerAngles {
		get { return _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles; }
		set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
	}

	public Transform Find(string n) {
		Transform t = this;
		foreach (string part in n.Split('/')) {
			t = t.children.Find(c => c.name == part);
			if (t == null) return null;
		}
		return t;
	}
	public Transform FindChild(string n) { return Find(n); }
	public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
}

public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

}
