// Runs the player's scenes and commands, and gives what they printed. The engine's state is static, so tests run one at a time.
using System;
using System.IO;
using System.Linq;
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
		GUISettingss.volumeFX = 1;
		GUISettingss.showAnimation = true;
		GUISettingss.showControls = true;
		PlayIntroSound.mobile = false;
		LanguageManager.texts.Clear();
		MoonWalker.hurt = false;
		Screen.width = 1280;
	}

	/// <summary>Opens the scene, runs the player's commands, and returns what was printed.</summary>
	protected static string Play(string scene, params string[] commands) => Run(() => Scenes.Open(scene), commands);

	/// <summary>Runs the player's commands in the open scene, and returns what was printed.</summary>
	protected static string Run(params string[] commands) => Run(() => { }, commands);

	static string Run(Action open, string[] commands)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			open();
			foreach (var command in commands) Program.Command(command);
		}
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	protected static GameObject Find(string name) => Engine.Find(name);
	protected static int Count(string name) => Engine.objects.Count(o => o.name == name && o.activeInHierarchy);
}
