// Stand-in for the Unity player's running part: the frame loop with a fixed time step, the lifecycle
// messages in Unity's order, coroutines, deferred Destroy, Instantiate as a copy and scene loading
// through the scene builders that the player (host/) registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

/// <summary>
/// Each Step first sends Start to enabled behaviours not yet started, then Update, then resumes
/// coroutines, sends LateUpdate and resumes end-of-frame coroutines. After that it clears input,
/// destroys the queued objects and loads any requested scene. While the building counter is above
/// zero, as during a scene build or a clone, Awake and OnEnable wait in pendingAwake until the
/// outermost build ends.
/// </summary>
public static class Engine {
	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<Component> components = new List<Component>();
	internal static readonly List<Object> destroyQueue = new List<Object>();
	static readonly List<Coroutine> coroutines = new List<Coroutine>();
	static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
	static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	static int building;
	static string pendingScene;
	static AsyncOperation pendingAsync;

	/// <summary>Builds the objects of a scene by name; set by the player.</summary>
	public static Action<string> SceneBuilder;
	/// <summary>Seconds of one frame when the game sets no frame rate.</summary>
	public static float FrameStep = 1f / 30f;
	public static int FrameCount { get; private set; }
	public static bool QuitRequested { get; internal set; }

	/// <summary>Drops every object and all engine state: a fresh player.</summary>
	public static void Reset(string dataPath) {
		foreach (GameObject go in objects) {
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
		}
		objects.Clear(); components.Clear(); Errors.Clear(); destroyQueue.Clear(); coroutines.Clear(); pendingAwake.Clear();
		building = 0; pendingScene = null; pendingAsync = null; FrameCount = 0; QuitRequested = false;
		// Seeds Random with 0 on every reset, unlike Unity, which seeds it differently each run,
		// so runs repeat.
		Time.Reset(); Input.Reset(); Resources.Reset(); Random.InitState(0);
		Application.Reset(dataPath);
		PlayerPrefs.Load();
	}

	/// <summary>Loads a scene at once, as the player does with the first scene.</summary>
	public static void LoadScene(string name) {
		foreach (GameObject go in objects.ToArray()) {
			if (go.transform.parent == null && !go.persistent) DestroyNow(go);
		}
		Application.loadedLevelName = name;
		building++;
		try { SceneBuilder?.Invoke(name); } finally { building--; }
		if (building == 0) {
			Behaviour[] list = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (Behaviour b in list) {
				if (!b.destroyed && b.gameObject.activeInHierarchy) Wake(b);
			}
		}
	}

	/// <summary>Plays one frame.</summary>
	public static void Step() {
		FrameCount++;
		// Each frame advances time by 1/targetFrameRate, or FrameStep when none is set (0.0333 s
		// at 30 fps), not by real elapsed time as in Unity, and no FixedUpdate is ever sent.
		float step = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : FrameStep;
		Time.Advance(step);
		foreach (Component c in components.ToArray()) {
			if (c is Behaviour b && !b.started && b.onEnabled && !b.destroyed) {
				b.started = true;
				if (Invoke(b, "Start", null, false) is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e);
			}
		}
		foreach (Component c in components.ToArray()) {
			if (c is Behaviour b && b.started && b.onEnabled && !b.destroyed) Invoke(b, "Update", null, false);
		}
		RunCoroutines(false);
		foreach (Component c in components.ToArray()) {
			if (c is Behaviour b && b.started && b.onEnabled && !b.destroyed) Invoke(b, "LateUpdate", null, false);
		}
		RunCoroutines(true);
		Input.EndFrame();
		foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
		destroyQueue.Clear();
		// The load finishes at the end of the first Step that ends after the request, unlike
		// Unity, where it takes frames. With allowSceneActivation off it waits at 0.9, as in
		// Unity.
		if (pendingAsync != null) {
			AsyncOperation op = pendingAsync;
			op.progress = 0.9f;
			if (op.allowSceneActivation) {
				pendingAsync = null;
				LoadScene(op.sceneName);
				op.progress = 1f;
				op.isDone = true;
			}
		}
		if (pendingScene != null) {
			string name = pendingScene;
			pendingScene = null;
			LoadScene(name);
		}
	}

	internal static void RequestLoad(string name) { pendingScene = name; }
	internal static AsyncOperation RequestLoadAsync(string name) {
		pendingAsync = new AsyncOperation { sceneName = name };
		return pendingAsync;
	}

	/// <summary>Sends an app message (OnApplicationPause, OnApplicationQuit) to every live script.</summary>
	public static void Broadcast(string message, object value = null) {
		foreach (Component c in components.ToArray()) {
			if (c is MonoBehaviour && !c.destroyed && c.gameObject.activeInHierarchy) Invoke(c, message, value, true);
		}
	}

	internal static void Added(Component c) {
		if (!(c is Behaviour b)) return;
		if (building > 0) pendingAwake.Add(b);
		else if (c.gameObject.activeInHierarchy) Wake(b);
	}

	static void Wake(Behaviour b) {
		if (!b.awoken) {
			b.awoken = true;
			Invoke(b, "Awake", null, false);
		}
		if (b.enabled && !b.onEnabled && !b.destroyed && b.gameObject.activeInHierarchy) Enable(b);
	}

	internal static void Enable(Behaviour b) {
		b.onEnabled = true;
		Invoke(b, "OnEnable", null, false);
	}

	internal static void Disable(Behaviour b) {
		b.onEnabled = false;
		Invoke(b, "OnDisable", null, false);
	}

	internal static void Activate(GameObject go) {
		foreach (Component c in go.components.ToArray()) {
			if (c is Behaviour b && !c.destroyed) {
				if (building > 0) { if (!b.awoken && !pendingAwake.Contains(b)) pendingAwake.Add(b); }
				else Wake(b);
			}
		}
		foreach (Transform child in go.transform.children.ToArray()) {
			if (child.gameObject.activeSelf) Activate(child.gameObject);
		}
	}

	internal static void Deactivate(GameObject go) {
		foreach (Component c in go.components.ToArray()) {
			if (c is Behaviour b && b.onEnabled) Disable(b);
		}
		coroutines.RemoveAll(co => co.owner.gameObject == go);
		foreach (Transform child in go.transform.children.ToArray()) {
			if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}
	}

	internal static void DestroyNow(Object o) {
		if (o.destroyed) return;
		if (o is GameObject go) {
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray()) DestroyNow(c);
			go.transform.parent?.children.Remove(go.transform);
			go.destroyed = true;
			objects.Remove(go);
		} else if (o is Transform t) {
			t.destroyed = true;
		} else if (o is Component c) {
			if (c is Behaviour b) {
				if (b.onEnabled) Disable(b);
				if (b.awoken) Invoke(b, "OnDestroy", null, false);
			}
			coroutines.RemoveAll(co => co.owner == c);
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			components.Remove(c);
		} else {
			o.destroyed = true;
		}
	}

	/// <summary>Calls a message method by name, of any visibility, passing value when it takes one.</summary>
	internal static object Invoke(Component target, string name, object value, bool withArg) {
		Type type = target.GetType();
		if (!methods.TryGetValue((type, name), out MethodInfo m)) {
			for (Type t = type; t != null && m == null; t = t.BaseType) {
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
				}
			}
			methods[(type, name)] = m;
		}
		if (m == null) return null;
		ParameterInfo[] ps = m.GetParameters();
		if (ps.Length == 0) return Call(m, target, null);
		if (value is AnimationEvent ev && ps[0].ParameterType != typeof(AnimationEvent)) value = ev.ParameterFor(ps[0].ParameterType);
		return Call(m, target, new object[] { value });
	}

	/// <summary>As in Unity, a script's exception is logged and the frame goes on.</summary>
	static object Call(MethodInfo m, object target, object[] args) {
		try {
			return m.Invoke(target, args);
		} catch (TargetInvocationException e) {
			Report(e.InnerException);
			return null;
		}
	}

	/// <summary>The exceptions the scripts threw, as the player's log shows them.</summary>
	public static readonly List<string> Errors = new List<string>();

	static void Report(Exception e) {
		Errors.Add(e.GetType().Name + ": " + e.Message);
		string at = e.StackTrace?.Split('\n')[0].Trim();
		Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + " " + at);
	}

	internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
		Coroutine co = new Coroutine { owner = owner, routine = routine };
		Resume(co);
		if (!co.done) coroutines.Add(co);
		return co;
	}

	static void Resume(Coroutine co) {
		co.lastFrame = FrameCount;
		bool more;
		try {
			more = co.routine.MoveNext();
		} catch (Exception e) {
			Report(e);
			more = false;
		}
		if (!more) {
			co.done = true;
			return;
		}
		co.wait = co.routine.Current;
		if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
	}

	static void RunCoroutines(bool endOfFrame) {
		foreach (Coroutine co in coroutines.ToArray()) {
			if (co.done || !coroutines.Contains(co)) continue;
			bool ready;
			if (co.wait is WaitForEndOfFrame) ready = endOfFrame && co.lastFrame <= FrameCount;
			else if (endOfFrame || co.lastFrame == FrameCount) ready = false;
			else if (co.wait is WaitForSeconds) ready = Time.time >= co.until;
			else if (co.wait is Coroutine inner) ready = inner.done;
			else if (co.wait is AsyncOperation op) ready = op.isDone;
			else ready = true;
			if (!ready) continue;
			Resume(co);
			if (co.done) coroutines.Remove(co);
		}
	}

	/// <summary>Copies a GameObject tree with its components; references inside the tree point at the copies.</summary>
	internal static GameObject Clone(GameObject original) {
		Dictionary<Object, Object> map = new Dictionary<Object, Object>();
		building++;
		GameObject copy;
		try {
			copy = CloneTree(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = original.name + "(Clone)";
		} finally { building--; }
		if (building == 0) {
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Value is Behaviour b) pendingAwake.Remove(b);
			}
			if (copy.activeInHierarchy) Activate(copy);
		}
		return copy;
	}

	static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map) {
		GameObject dst = new GameObject(src.name) { tag = src.tag, layer = src.layer };
		map[src] = dst;
		map[src.transform] = dst.transform;
		dst.transform.localPosition = src.transform.localPosition;
		dst.transform.localScale = src.transform.localScale;
		dst.transform.localEulerAngles = src.transform.localEulerAngles;
		if (!src.activeSelf) dst.SetActive(false);
		if (parent != null) dst.transform.SetParent(parent);
		foreach (Component c in src.components) {
			if (c is Transform) continue;
			Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
			cc.go = dst;
			dst.components.Add(cc);
			components.Add(cc);
			map[c] = cc;
			if (cc is Behaviour b) pendingAwake.Add(b);
		}
		foreach (Transform child in src.transform.children) CloneTree(child.gameObject, dst.transform, map);
		return dst;
	}

	/// <summary>
	/// Copies every instance field declared below Component, private and unserialized ones too,
	/// unlike Unity's Instantiate, which copies only serialized fields. Fields declared on
	/// Behaviour are skipped, and enabled is copied apart.
	/// </summary>
	static void CopyFields(object src, object dst, Dictionary<Object, Object> map) {
		for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType) {
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (f.DeclaringType == typeof(Behaviour)) continue;
				f.SetValue(dst, Remap(f.GetValue(src), map));
			}
		}
		if (dst is Behaviour b) b.enabled = ((Behaviour)src).enabled;
	}

	static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

	static object Remap(object value, Dictionary<Object, Object> map) {
		if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
		if (value is Array a && !a.GetType().GetElementType().IsValueType) {
			Array copy = (Array)a.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
		if (value is IList list && value.GetType().IsGenericType && !(value is Array)) {
			IList copy = (IList)Activator.CreateInstance(value.GetType());
			foreach (object item in list) copy.Add(Remap(item, map));
			return copy;
		}
		if (value != null && value.GetType().IsClass && value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is string)) {
			object copy = memberwiseClone.Invoke(value, null);
			foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				f.SetValue(copy, Remap(f.GetValue(value), map));
			}
			return copy;
		}
		return value;
	}
}

public class YieldInstruction { }

public sealed class Coroutine : YieldInstruction {
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal object wait;
	internal float until;
	internal int lastFrame;
	internal bool done;
}

public sealed class WaitForSeconds : YieldInstruction {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public sealed class WaitForEndOfFrame : YieldInstruction { }

public class AsyncOperation : YieldInstruction {
	internal string sceneName;
	public bool allowSceneActivation { get; set; } = true;
	public float progress { get; internal set; }
	public bool isDone { get; internal set; }
}

}
