// The start: `dotnet run --project host -- [--data DIR]`, then one command per line on standard input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host {

public static class Program {
	public static int Main(string[] args) {
		int i = Array.IndexOf(args, "--data");
		// A --data with no value after it falls back to playerdata; a relative folder is taken
		// from the current directory.
		string data = Path.GetFullPath(i >= 0 && i + 1 < args.Length ? args[i + 1] : "playerdata");
		Player player = new Player(data);
		Console.WriteLine("scene " + player.Scene);
		string line;
		// Stops at the end of input, or once the game has asked to quit, as the quit command does.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			// A missing argument or an unparsable value throws; the error is printed and the next
			// line is read.
			try {
				Console.Write(Run(player, w[0], w.Skip(1).ToArray()));
			} catch (Exception e) {
				Console.WriteLine("error: " + e);
			}
		}
		return 0;
	}

	static string Run(Player player, string command, string[] args) {
		switch (command) {
			case "wait": player.Wait(float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture)); return "";
			case "tap": return player.Tap(args[0], args.Skip(1).ToArray()) + "\n";
			case "show": return player.Show(args.FirstOrDefault());
			case "key": player.Key(Enum.Parse<KeyCode>(args[0])); return "";
			case "pause": player.Pause(); return "";
			case "resume": player.Resume(); return "";
			case "quit": player.Quit(); return "";
			case "scene": return player.Scene + "\n";
			case "type": return player.Type(args[0], string.Join(" ", args.Skip(1))) + "\n";
			default: return "unknown command " + command + "; commands: wait S, tap Component[#i].member [args], show [Component[#i]], key K, pause, resume, quit, scene, type UIInput[#i] text\n";
		}
	}
}

}
