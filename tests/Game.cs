using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

// Drives the example as a player does: each run starts it afresh and reads what it prints.
static class Game {
	public const string Level1 = "click MainMenu.play\nwait 0.1\nclick LevelSelection.Level1\nwait 3.2";
	public const string Pickup = "touch Gari passPick\nwait 14.1";

	public static string Run (params string[] commands) {
		var start = new ProcessStartInfo ("dotnet", Path.Combine (AppContext.BaseDirectory, "Example.dll")) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using Process example = Process.Start (start);
		example.StandardInput.Write (string.Join ("\n", commands) + "\n");
		example.StandardInput.Close ();
		string output = example.StandardOutput.ReadToEnd ();
		example.WaitForExit ();
		return output;
	}

	// What each show printed, in order.
	public static string[] Shows (params string[] commands) {
		return Run (commands).Split ("scene: ").Skip (1).ToArray ();
	}

	// The line of a live, active object in a show, or null.
	public static string Line (string show, string name) {
		return show.Split ('\n').FirstOrDefault (l => l.StartsWith ("  " + name + " "));
	}
}
