// The console start: plays the host's part. It builds scene 0, then reads standard input, one line at a time:
// a number of frames (default 1) and the keys held in them, e.g. "space", "30 right", "120".
// After each line it prints what changed during it.
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Engine.Boot();
		Print(Engine.TakeOutput());
		string line;
		while (!Engine.quit && (line = System.Console.ReadLine()) != null)
		{
			Print(Step(line));
		}
	}

	// Runs the frames of one input line and returns what changed.
	public static List<string> Step(string line)
	{
		var keys = new List<string>(line.Trim().ToLowerInvariant().Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
		int frames = 1;
		if (keys.Count > 0 && int.TryParse(keys[0], out int n))
		{
			frames = n;
			keys.RemoveAt(0);
		}
		for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame(keys);
		return Engine.TakeOutput();
	}

	static void Print(List<string> lines)
	{
		foreach (string l in lines) System.Console.WriteLine(l);
		System.Console.WriteLine("--");
	}
}
