// The start: a console host that does the engine's part. It opens a scene and runs the commands that it reads, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string scene = "Intro";
		for (int i = 0; i < args.Length; i++)
		{
			// The argument after --platform is read as a RuntimePlatform member name, and any
			// other argument is taken as the scene, so the last one wins: --platform Android Game
			// opens Game as Android.
			if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[++i]);
			else scene = args[i];
		}
		Scenes.Open(scene);
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null) Command(line);
	}

	/// <summary>
	/// Invariant culture, so 0.5 parses the same under any system locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	public static void Command(string line)
	{
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "frames":
				// Stops early if a frame quits the game, then prints what the last frame drew.
				for (int i = int.Parse(words[1]); i > 0 && !Application.hasQuit; i--) Engine.Frame();
				foreach (var item in GUI.drawn) Console.WriteLine("  " + item);
				break;
			case "key": Input.Press(rest); break;
			// The last word is the number and the words between are the name, so hold Fire 1 0.5
			// gives Hold("Fire 1", 0.5).
			case "hold": Input.Hold(string.Join(" ", words.Skip(1).SkipLast(1)), Number(words[^1])); break;
			case "click": Input.Click(Number(words[1]), Number(words[2])); break;
			case "touch": Input.AddTouch(Enum.Parse<TouchPhase>(words[1]), Number(words[2]), Number(words[3])); break;
			case "pad": Input.SetJoystick(rest); break;
			case "put":
				// The name may contain spaces; the last three words are x, y and z.
				string name = string.Join(" ", words.Skip(1).SkipLast(3));
				var moved = Engine.Find(name);
				if (moved == null) Console.WriteLine("no object " + name);
				else moved.transform.position = new Vector3(Number(words[^3]), Number(words[^2]), Number(words[^1]));
				break;
			case "objects":
				foreach (var o in Engine.objects.Where(o => o.activeInHierarchy)) Console.WriteLine("  " + o.name + " " + o.transform.position);
				break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}
}
