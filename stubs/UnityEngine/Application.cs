// Stand-in for UnityEngine's static services: Application, Time, Input, Screen, Resources (files under
// Resources/ next to the build), PlayerPrefs (kept in the data folder), SceneManager and small settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

/// <summary>
/// Time advances and input ends once per Engine.Step, so their values hold for one whole frame.
/// Several values are fixed here where Unity reports the device, such as platform, which is always
/// Android.
/// </summary>
public static class Application {
	public static string persistentDataPath { get; private set; }
	public static string temporaryCachePath { get { return Path.Combine(persistentDataPath, "cache"); } }
	public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
	/// <summary>Reachable unless a test sets it.</summary>
	public static NetworkReachability internetReachability { get; set; }
	public static string loadedLevelName { get; internal set; }
	public static int targetFrameRate { get; set; }

	internal static void Reset(string dataPath) {
		persistentDataPath = dataPath;
		Directory.CreateDirectory(dataPath);
		internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		loadedLevelName = null;
		targetFrameRate = 0;
	}

	/// <summary>
	/// Prints the link instead of opening a browser as Unity does.
	/// </summary>
	public static void OpenURL(string url) { Console.WriteLine("[browser] " + url); }

	/// <summary>
	/// Unity's Quit closes the player. Here it only sets QuitRequested, sends OnApplicationQuit and
	/// saves preferences, and a second call does nothing.
	/// </summary>
	public static void Quit() {
		if (Engine.QuitRequested) return;
		Engine.QuitRequested = true;
		Engine.Broadcast("OnApplicationQuit");
		PlayerPrefs.Save();
	}

	public static void LoadLevel(string name) { Engine.RequestLoad(name); }
	public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.RequestLoadAsync(levelName); }
}

public static class Time {
	public static float deltaTime { get; private set; }
	public static float unscaledDeltaTime { get; private set; }
	public static float time { get; private set; }
	public static float realtimeSinceStartup { get; private set; }
	public static float timeScale { get; set; } = 1f;

	internal static void Reset() { deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0; timeScale = 1f; }
	internal static void Advance(float step) {
		unscaledDeltaTime = step;
		deltaTime = step * timeScale;
		time += deltaTime;
		realtimeSinceStartup += step;
	}
}

public static class Input {
	static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

	/// <summary>Holds a key for the next frame, as the player's `key` command does.</summary>
	public static void PressForOneFrame(KeyCode key) { held.Add(key); down.Add(key); }
	internal static void EndFrame() {
		up.Clear();
		up.UnionWith(held);
		held.Clear();
		down.Clear();
	}
	internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); }

	public static bool GetKey(KeyCode key) { return held.Contains(key); }
	public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
}

public static class Screen {
	/// <summary>
	/// Always 720 by 1280 here, unlike Unity, which gives the real screen size.
	/// </summary>
	public static int width { get { return 720; } }
	public static int height { get { return 1280; } }
	public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
}

public static class QualitySettings {
	public static int vSyncCount { get; set; }
}

public static class SystemInfo {
	public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
	public static int graphicsMemorySize { get { return 0; } }
}

public static class Debug {
	public static bool isDebugBuild { get; set; }
}

public static class Profiler {
	public static uint usedHeapSize { get { return (uint)GC.GetTotalMemory(false); } }
	public static uint GetMonoUsedSize() { return (uint)GC.GetTotalMemory(false); }
	public static uint GetMonoHeapSize() { return (uint)GC.GetGCMemoryInfo().HeapSizeBytes; }
	public static uint GetTotalAllocatedMemory() { return (uint)GC.GetTotalAllocatedBytes(); }
	public static uint GetTotalReservedMemory() { return (uint)GC.GetGCMemoryInfo().TotalCommittedBytes; }
	public static uint GetTotalUnusedReservedMemory() { return GetTotalReservedMemory() - GetMonoUsedSize(); }
}

public struct LayerMask {
	static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
	/// <summary>
	/// An undefined name is added as a new layer here, unlike Unity, which returns -1.
	/// </summary>
	public static int NameToLayer(string layerName) {
		if (!layers.Contains(layerName)) layers.Add(layerName);
		return layers.IndexOf(layerName);
	}
}

/// <summary>Assets by path under Resources/ next to the build, in any case; the file's kind gives its type.</summary>
public static class Resources {
	static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
	public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

	internal static void Reset() { loaded.Clear(); }

	public static Object Load(string path) {
		if (loaded.TryGetValue(path, out Object asset)) return asset;
		string dir = Root;
		string[] parts = path.Split('/');
		for (int i = 0; i < parts.Length - 1 && dir != null; i++) {
			dir = Directory.Exists(dir) ? Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase)) : null;
		}
		if (dir == null) return null;
		string file = Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), parts[parts.Length - 1], StringComparison.OrdinalIgnoreCase));
		if (file == null) return null;
		byte[] bytes = File.ReadAllBytes(file);
		switch (Path.GetExtension(file).ToLowerInvariant()) {
			case ".wav": asset = AudioClip.FromWav(bytes); break;
			case ".png": asset = Texture2D.FromPng(bytes); break;
			case ".guiskin": asset = new GUISkin(); break;
			default: asset = new TextAsset(bytes); break;
		}
		asset.name = Path.GetFileNameWithoutExtension(file);
		loaded[path] = asset;
		return asset;
	}

	/// <summary>Every live object of the type, shown or not, in the order they were made.</summary>
	public static Object[] FindObjectsOfTypeAll(Type type) {
		List<Object> list = new List<Object>();
		foreach (GameObject go in Engine.objects) {
			if (type.IsInstanceOfType(go)) list.Add(go);
			foreach (Component c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) list.Add(c);
		}
		return list.ToArray();
	}

	/// <summary>
	/// Unloads nothing and is done at once, unlike Unity.
	/// </summary>
	public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1f, isDone = true }; }
}

/// <summary>Kept as lines of key, kind and value in the data folder.</summary>
public static class PlayerPrefs {
	static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
	static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

	internal static void Load() {
		prefs.Clear();
		if (!File.Exists(FilePath)) return;
		foreach (string line in File.ReadAllLines(FilePath)) {
			string[] p = line.Split('\t');
			if (p.Length < 3) continue;
			string value = Uri.UnescapeDataString(p[2]);
			prefs[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
				: p[1] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
		}
	}

	public static void Save() {
		File.WriteAllLines(FilePath, prefs.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
			+ Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
	}

	/// <summary>
	/// Every set writes the file at once here; Unity writes on Save or on quit.
	/// </summary>
	static void Set(string key, object value) { prefs[key] = value; Save(); }
	public static bool HasKey(string key) { return prefs.ContainsKey(key); }
	public static void DeleteAll() { prefs.Clear(); Save(); }
	public static int GetInt(string key, int defaultValue) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
	public static float GetFloat(string key, float defaultValue) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
	public static string GetString(string key, string defaultValue) { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
	public static void SetInt(string key, int value) { Set(key, value); }
	public static void SetFloat(string key, float value) { Set(key, value); }
	public static void SetString(string key, string value) { Set(key, value); }
}

public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Application.LoadLevelAsync(sceneName); }
	}
}
