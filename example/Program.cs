// The start: builds the game's scene, then runs it at 60 frames a second, reading the player's and
// the device's events from standard input, one a line. After each line it prints the texts on screen.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Program
{
	const float Frame = 1f / 60f;

	public static void Main(string[] args)
	{
		Engine.Reset(args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-game"));
		Engine.Echo = true;
		GameScene scene = GameSceneBuilder.Build();
		Engine.Frame(Frame);
		PrintTexts();
		string line;
		while (!Engine.Log.Contains("quit") && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine(line.Trim());
			switch (words[0])
			{
			case "tap":
				Tap(scene, words[1], words.Length > 2 ? words[2] : string.Empty);
				Engine.Frame(Frame);
				break;
			case "accel":
				Input.acceleration = new Vector3(0f, 0f, -float.Parse(words[1]));
				Engine.Run(float.Parse(words[2]), Frame);
				break;
			case "key":
				Input.PressKey(Enum.Parse<KeyCode>(words[1]));
				Engine.Frame(Frame);
				break;
			case "answer":
				Engine.Answer(words[1] == "yes");
				Engine.Frame(Frame);
				break;
			case "ad":
				Advertisement.End(Enum.Parse<ShowResult>(words[1], true));
				Engine.Frame(Frame);
				break;
			case "pause":
				Engine.Pause();
				Engine.Frame(Frame);
				break;
			default:
				Console.WriteLine("  ? unknown: " + line);
				continue;
			}
			PrintTexts();
		}
		// The input has ended: the app is closed.
		if (!Engine.Log.Contains("quit")) Application.Quit();
	}

	/// <summary>A button of the UI: the GameScene method that it calls, with its arguments.</summary>
	static void Tap(GameScene scene, string method, string arguments)
	{
		MethodInfo m = typeof(GameScene).GetMethod(method);
		ParameterInfo[] ps = m.GetParameters();
		string[] given = arguments.Split(' ', Math.Max(ps.Length, 1), StringSplitOptions.RemoveEmptyEntries);
		object[] values = ps.Select((p, i) => i < given.Length ? Convert.ChangeType(given[i], p.ParameterType) : p.DefaultValue).ToArray();
		m.Invoke(scene, values);
	}

	static void PrintTexts()
	{
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text != string.Empty))
		{
			Console.WriteLine("  " + t.name + ": " + t.text);
		}
	}
}
