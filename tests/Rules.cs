/*
 * Checks three rule sets directly against the static game classes without running frames: text
 * lookup after a language loads, gamepad button and axis mapping by platform and controller name,
 * and analytics logging by platform. Each test starts from the Game base constructor's reset of
 * platform, joystick names and language texts. That reset does not clear the stub's held inputs,
 * so every Hold is released with 0 before the test ends.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class Rules : Game
{
	[Fact]
	public void LanguagesGiveTheLoadedTextOrTheKey()
	{
		// Only the first step of the returned enumerator is run, and the asserts below rely on the
		// texts being in place by then.
		LanguageManager.LoadLanguage(1).MoveNext();
		Assert.Equal("Puntos", LanguageManager.GetText("Points"));
		Assert.Equal("No such key", LanguageManager.GetText("No such key"));
		LanguageManager.LoadLanguage(0).MoveNext();
		Assert.Equal("Points", LanguageManager.GetText("Points"));
	}

	[Fact]
	public void GamepadMappingFollowsPlatformAndControllerName()
	{
		// The Android pad's top bumpers are buttons 6 and 7.
		Application.platform = RuntimePlatform.Android;
		InputManager.SetPad();
		Input.Hold("joystick button 6", 1);
		Assert.True(InputManager.GetButton("SLT", 1));
		Input.Hold("joystick button 6", 0);

		Application.platform = RuntimePlatform.OSXPlayer;
		// The base constructor leaves no joystick names, so on macOS SetPad gives false yet still
		// chooses the PlayStation mapping.
		Assert.False(InputManager.SetPad());
		Assert.Equal("PlayStation", InputManager.gamePadName);
		// A held digital trigger is down only on the frame it is pressed.
		Input.Hold("joystick button 8", 1);
		Assert.True(InputManager.GetButton("SLB", 1));
		// Input.Hold sets a held value without adding a press, and no frame runs here, so the
		// trigger reads as held but not as newly down.
		Assert.False(InputManager.GetButtonDown("SLB", 1));
		Input.Hold("joystick button 8", 0);

		Input.SetJoystick("Controller (XBOX 360 For Windows)");
		// The controller name set on the line above now makes SetPad give true and switches the
		// mapping to XBox.
		Assert.True(InputManager.SetPad());
		Assert.Equal("XBox", InputManager.gamePadName);
		// The XBox d-pad is analog with Y inverted, and its right stick is the 4th axis.
		Input.Hold("7th axis", 1);
		Input.Hold("4th axis", 0.5f);
		Assert.True(InputManager.GetButton("DPU", 1));
		Assert.False(InputManager.GetButton("DPD", 1));
		Assert.Equal(0.5f, InputManager.GetAxis("RX", 1));
		// Its triggers share the 3rd axis.
		Input.Hold("3rd axis", 0.8f);
		Assert.Equal(0.8f, InputManager.GetAxis("LT", 1));
		Input.Hold("3rd axis", 0);
		Input.Hold("7th axis", 0);
		Input.Hold("4th axis", 0);
	}

	[Fact]
	public void AnalyticsLogsEighteenColumnsOnlyWhereThereIsALogFolder()
	{
		Application.platform = RuntimePlatform.Android;
		// Start is called by hand because no frame runs. On Android it sets logspath, so the log
		// file can be read back right away.
		new GameObject("Analytics").AddComponent<Analytiks>().Start();
		string log = Analytiks.logspath + "/SpacePig.log";
		string[] lines = File.ReadAllLines(log);
		// The last line is the entry this Start just wrote; its columns are tab-separated, and the
		// sixth holds the event name.
		string[] columns = lines[^1].Split('\t');
		Assert.Equal(18, columns.Length);
		Assert.Equal("Start Game", columns[5]);

		// logspath is cleared first, so the null check below shows that the Xbox 360 run set no
		// log folder. The unchanged line count shows nothing more was written to the earlier log.
		Analytiks.logspath = null;
		Application.platform = RuntimePlatform.XBOX360;
		new GameObject("Analytics").AddComponent<Analytiks>().Start();
		Assert.Null(Analytiks.logspath);
		Assert.Equal(lines.Length, File.ReadAllLines(log).Length);
	}
}
