using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, in MainMenu, and drives it with the example's commands,
/// keeping what the engine prints.
/// </summary>
public abstract class Play : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play() {
		Console.SetOut(output);
		Program.Start();
	}

	// Runs the commands and returns what they printed.
	protected string Run(params string[] commands) {
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) Program.Command(command);
		return output.ToString().Substring(from);
	}

	protected string Printed {
		get { return output.ToString().Replace("\r", ""); }
	}

	protected static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string Text(string name) {
		return Find<GUIText>(name).text;
	}

	protected static void Load(string level) {
		Application.LoadLevel(level);
		Program.Command("wait 0.02");
	}

	public void Dispose() {
		Console.SetOut(console);
	}
}
