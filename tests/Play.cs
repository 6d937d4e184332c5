using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example as a user would and types its commands; the run ends with the test.
/// </summary>
public abstract class Play : IDisposable {

	StringWriter output = new StringWriter();

	protected Play()
	{
		Console.SetOut(output);
		StaticVariables.currentLevel = StaticVariables.unlockedLevel = StaticVariables.wolfNumber = 0;
		StaticVariables.isGameComplete = false;
		Example.Start();
	}

	public void Dispose()
	{
		Application.Quit();
	}

	/// <summary>Types the commands and returns what they printed.</summary>
	protected string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach(string command in commands)
			Example.Run(command);
		return output.ToString();
	}

	/// <summary>Through the menus into level n, with that many levels unlocked.</summary>
	protected string Level(int n, int unlocked = 10)
	{
		PlayerPrefs.SetInt("UnlockedLevel", unlocked);
		return Run("tap playButton", "wait 5", "tap L" + n, "wait 2");
	}

	/// <summary>The score-and-time label of the last frame.</summary>
	protected static string Label()
	{
		return GUI.drawn.Single(d => d.StartsWith("Score"));
	}

	protected static void Has(string printed, params string[] lines)
	{
		foreach(string line in lines)
			Assert.Contains(line, printed.Split(Environment.NewLine));
	}
}
