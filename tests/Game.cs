// Runs the player's scenes and commands, and gives what they printed. The engine's state is static, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
	static readonly RuntimePlatform platform = Application.platform;

	protected Game()
	{
		Application.platform = platform;
		Application.hasQuit = false;
		Input.SetJoystick();
		GUIAbout.unlocked = false;
		GUISettingss.toonShading = true;
		GUISettingss.gamePad = false;
		GUISettingss.selectionLevel = 0;
		GUISettingss.defaultLanguage = 0;
		LanguageManager.texts.Clear();
	}

	/// <summary>Opens the scene, runs the player's commands, and returns what was printed.</summary>
	protected static string Play(string scene, params string[] commands)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			Scenes.Open(scene);
			foreach (var command in commands) Program.Command(command);
		}
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}
