// The player: does the Unity player's part for the game's scripts. It starts the first scene, plays
// frames at the app's rate with a fixed time step and carries out the typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Host {

public class Player {
	public const string FirstScene = "SceneSplash";
	static readonly Assembly Game = typeof(AppMain).Assembly;

	public Player(string dataPath) {
		Engine.Reset(dataPath);
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadScene(FirstScene);
		// The first frame plays before the player can tap.
		Engine.Step();
	}

	public string Scene { get { return Application.loadedLevelName; } }

	/// <summary>Plays the given seconds of game time.</summary>
	public void Wait(float seconds) {
		for (float t = 0; t < seconds - 1e-4f && !Engine.QuitRequested; t += Time.unscaledDeltaTime) Engine.Step();
	}

	public void Key(KeyCode key) {
		Input.PressForOneFrame(key);
		Engine.Step();
	}

	public void Pause() { Engine.Broadcast("OnApplicationPause", true); }
	public void Resume() { Engine.Broadcast("OnApplicationPause", false); }
	public void Quit() { Application.Quit(); }

	/// <summary>
	/// Taps as a player would: `Component[#i].member[#j] [args]`. A UIButton field (#j: of an array) runs its onClick,
	/// a method is the handler that the button calls. Returns the reason when it is refused.
	/// </summary>
	public string Tap(string spec, params string[] args) {
		int dot = spec.LastIndexOf('.');
		if (dot < 0) return "refused: write Component[#i].member";
		Component target = Find(spec.Substring(0, dot));
		string member = spec.Substring(dot + 1);
		if (target == null) return "refused: no " + spec.Substring(0, dot) + " in the scene";
		if (!target.gameObject.activeInHierarchy) return "refused: " + Path(target.transform) + " is not shown";
		string[] item = member.Split('#');
		object value = Scenes.Field(target.GetType(), item[0])?.GetValue(target);
		if (value is UIButton[] buttons && item.Length > 1) value = buttons[int.Parse(item[1], CultureInfo.InvariantCulture)];
		if (value is UIButton button) {
			if (!button.gameObject.activeInHierarchy) return "refused: " + Path(button.transform) + " is not shown";
			if (!button.isEnabled) return "refused: " + Path(button.transform) + " is disabled";
			button.Click();
			Engine.Step();
			return "ok";
		}
		MethodInfo method = Methods(target.GetType()).FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Length);
		if (method == null) return "refused: " + target.GetType().Name + " has no button or handler " + member;
		UIButton own = target.GetComponent<UIButton>();
		if (own != null && !own.isEnabled) return "refused: " + Path(own.transform) + " is disabled";
		// A handler of the object's own button: the tap runs all that the button calls.
		if (own != null && args.Length == 0 && own.onClick.Exists(d => d.target == target && d.methodName == member)) {
			own.Click();
			Engine.Step();
			return "ok";
		}
		object[] values = method.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray();
		try {
			method.Invoke(target, values);
		} catch (TargetInvocationException e) {
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		Engine.Step();
		return "ok";
	}

	/// <summary>Types into a shown UIInput as a player would: selects it, writes the text, presses Return.</summary>
	public string Type(string spec, string text) {
		if (!(Find(spec) is UIInput input)) return "refused: no UIInput " + spec + " in the scene";
		if (!input.gameObject.activeInHierarchy) return "refused: " + Path(input.transform) + " is not shown";
		input.isSelected = true;
		Engine.Step();
		input.value = text;
		Key(KeyCode.Return);
		return "ok";
	}

	/// <summary>The text of every shown label and the name of every shown sprite, with their paths.</summary>
	public string Show(string filter = null) {
		StringBuilder sb = new StringBuilder();
		List<Component> roots = filter == null ? null : filter.Contains('#') ? new[] { Find(filter) }.Where(c => c != null && c.gameObject.activeInHierarchy).ToList() : Resources.FindObjectsOfTypeAll(typeof(Component)).Cast<Component>().Where(c => Matches(c, filter) && c.gameObject.activeInHierarchy).ToList();
		foreach (UIWidget w in Resources.FindObjectsOfTypeAll(typeof(UIWidget)).Cast<UIWidget>()) {
			if (!w.gameObject.activeInHierarchy || !w.enabled) continue;
			if (roots != null && !roots.Any(r => Under(w.transform, r.transform))) continue;
			if (w is UILabel label) sb.AppendLine(Path(w.transform) + ": " + label.text);
			else if (w is UISprite sprite && !string.IsNullOrEmpty(sprite.spriteName)) sb.AppendLine(Path(w.transform) + " [" + sprite.spriteName + "]");
		}
		return sb.ToString();
	}

	/// <summary>`Type` or `Type#i`: the i-th object of that type, in the order they were made.</summary>
	public static Component Find(string spec) {
		string[] p = spec.Split('#');
		int index = p.Length > 1 ? int.Parse(p[1], CultureInfo.InvariantCulture) : 0;
		return Resources.FindObjectsOfTypeAll(typeof(Component)).Cast<Component>().Where(c => Matches(c, p[0])).ElementAtOrDefault(index);
	}

	static bool Matches(Component c, string typeName) {
		for (Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == typeName) return true;
		return false;
	}

	static bool Under(Transform t, Transform root) {
		for (; t != null; t = t.parent) if (t == root) return true;
		return false;
	}

	public static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

	static IEnumerable<MethodInfo> Methods(Type type) {
		for (Type t = type; t != null && t.Assembly == Game; t = t.BaseType) {
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return m;
		}
	}

	static object Parse(string text, Type type) {
		if (type.IsEnum) return Enum.Parse(type, text);
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
}

}
