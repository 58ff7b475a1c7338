using System;
using System.IO;
using System.Reflection;
using Host;
using Xunit;

// The game keeps global singletons, so the tests run one at a time, each on a fresh player.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests {

public static class Fresh {
	/// <summary>A temporary data folder, kept for a second start.</summary>
	public static string DataFolder() {
		return Directory.CreateTempSubdirectory("game-test-").FullName;
	}

	/// <summary>Clears the game's static state, as a new process would have it, and starts the player.</summary>
	public static Player Start(string data) {
		foreach (Type t in typeof(AppMain).Assembly.GetTypes()) {
			Type s = t.BaseType;
			if (s != null && s.IsGenericType && s.GetGenericTypeDefinition() == typeof(SingletonMonoBehaviour<>)) Clear(s);
			if (!t.ContainsGenericParameters) Clear(t);
		}
		return new Player(data);
	}

	static void Clear(Type t) {
		foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
			if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		}
	}
}

}
