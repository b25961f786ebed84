using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the console host in this process as a player would: typed commands in, its lines out.
/// Each test starts in a fresh folder (fresh PlayerPrefs) with the game's statics as at launch.
/// </summary>
public abstract class HostTest {
	protected HostTest () {
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		StaticVariables.reset();
		StaticVariables.soundsEnabled = true;
		StaticVariables.DinoID = 1;
		StaticVariables.LevelCounter = 0;
	}

	protected static string Run (string commands, params string[] args) {
		var output = new StringWriter();
		Program.Run(args, new StringReader(commands.Replace(";", "\n")), output);
		return output.ToString();
	}

	/// <summary>The output from the first line that starts with marker on.</summary>
	protected static string From (string output, string marker) {
		int at = output.IndexOf(marker, StringComparison.Ordinal);
		Xunit.Assert.True(at >= 0, "no " + marker + " in:\n" + output);
		return output.Substring(at);
	}

	protected static Transform Find (string name) {
		return Array.Find(Engine.Objects, o => o.name == name).transform;
	}
}
