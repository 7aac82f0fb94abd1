using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep global state (the scene's objects, GameInfo), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the Player on a fresh data folder and reads what it printed and saved.
/// </summary>
public abstract class Play
{
	protected readonly string data = Directory.CreateTempSubdirectory().FullName;
	private readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Runs Player commands, "start" starting the program, and returns what they printed.
	/// </summary>
	protected string Run(params string[] commands)
	{
		Console.SetOut(output);
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands)
		{
			if (command == "start") Player.Start(data);
			else Player.Execute(command);
		}
		return output.ToString().Substring(from);
	}

	protected string[] Show(string tag)
	{
		return Run("show " + tag).Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	protected string Text(string tag)
	{
		return Show(tag)[0].Split('"')[1];
	}

	/// <summary>
	/// A letter for each object's colour: b blue (the pieces of Queue), r red, k black, . empty.
	/// </summary>
	protected string Cells(string tag)
	{
		return string.Concat(Show(tag).Select(line => line.Contains("colour 0.000 0.000 1.000 1.000") ? 'b'
			: line.Contains("colour 1.000 0.000 0.000 1.000") ? 'r' : line.Contains("colour 0.000 0.000 0.000 1.000") ? 'k'
			: line.Contains("colour 0.431 0.494 0.502 0.000") ? '.' : '?'));
	}

	protected string Read(string file)
	{
		return File.ReadAllText(Path.Combine(data, file));
	}

	protected void Save(string file, string text)
	{
		File.WriteAllText(Path.Combine(data, file), text);
	}

	/// <summary>
	/// Indicators.txt for a queue of the given piece types, all blue.
	/// </summary>
	protected static string Queue(params int[] types)
	{
		return string.Concat(types.Select(type => type + ",0,0,1,1\n"));
	}

	/// <summary>
	/// Saves a board of columns by rows with the filled cells red, a queue and a Scores.txt line
	/// (score, discards, seconds, level, dash mode, timed mode), and starts: the menu resumes it.
	/// </summary>
	protected string Resume(int columns, int rows, string queue, string scores, params int[] filled)
	{
		Color empty = ConstantsClass.CUBE_COLOR;
		string puzzle = columns + "," + rows + "\n";
		for (int i = 0; i < columns * rows; i++)
		{
			puzzle += (filled.Contains(i) ? "1,0,0,1" : empty.r + "," + empty.g + "," + empty.b + "," + empty.a) + "\n";
		}
		Save("Puzzles.txt", puzzle);
		Save("Indicators.txt", queue);
		Save("Scores.txt", scores);
		return Run("start", "wait 1");
	}
}
