using System;
using System.IO;
using System.Reflection;
using Framework;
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

	/// <summary>A first run, through the opening to the main screen, its first tutorial closed.</summary>
	public static Player MainScreen(string data = null) {
		Player player = Start(data ?? DataFolder());
		player.Wait(10f);
		player.Tap("OpeningManager.OnSkip");
		player.Wait(8f);
		player.Tap("TutorialManager.OnClose");
		return player;
	}

	/// <summary>A game saved with what set writes, started again and on the main screen.</summary>
	public static Player Saved(string data, Action set) {
		Player player = MainScreen(data);
		set();
		SaveLoad.I.Save();
		player.Quit();
		player = Start(data);
		player.Wait(10f);
		player.Tap("TutorialManager.OnClose");
		player.Wait(2f);
		return player;
	}

	/// <summary>
	/// Plays the given stage's ninth dish and its boss, each one tap from done, and the clear that follows;
	/// the tutorial that the coins open was seen.
	/// </summary>
	public static void ClearStage(Player player, int stage) {
		LocalData.I.tutorialFlag[TutorialManager.TYPE.Tutorial_02] = true;
		LocalData.I.nowStageNum = stage;
		Core.Instance.App.stageData.UpdateData(stage);
		LocalData.I.nowPhaseNum = 9;
		LocalData.I.nowPhaseHp = 1;
		player.Tap("TapAction.OnPressTapArea");
		player.Wait(1.5f);
		Assert.Equal(GameManager.STATE.BOSS, LocalData.I.nowState);
		LocalData.I.nowPhaseHp = 1;
		player.Tap("TapAction.OnPressTapArea");
		player.Wait(6f);
	}

	/// <summary>Starts a fever with a ticket, through the fever button and its dialog.</summary>
	public static void TicketFever(Player player) {
		LocalData.I.feverTicketNum = 1;
		player.Tap("EventUiCtrl.OnReserve");
		player.Wait(1f);
		player.Tap("ReserveDialog.buyBtn");
		player.Wait(2.5f);
	}

	/// <summary>What the stand-ins say while the action runs.</summary>
	public static string Said(Action action) {
		TextWriter was = Console.Out;
		StringWriter said = new StringWriter();
		Console.SetOut(said);
		try { action(); } finally { Console.SetOut(was); }
		return said.ToString();
	}

	static void Clear(Type t) {
		foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
			if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		}
	}
}

}
