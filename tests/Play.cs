using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scenes, PlayerPrefs and the console are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Types the example's commands and returns what it printed.
static class Play
{
	public static string Say(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string line in lines)
				Host.Run(line);
		}
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static string LastLine(string output) { return output.TrimEnd().Split('\n').Last(); }

	public static int Count(string output, string text) { return output.Split(text).Length - 1; }

	public static Gameplayer Level { get { return (Gameplayer)UnityEngine.Object.FindObjectOfType(typeof(Gameplayer)); } }
}
