using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Gameplay : Game
{
	[Fact]
	public void IntroSetsThePadThenLeavesForTheGame()
	{
		var output = Play("Intro", "pad XBOX 360 Controller", "frames 299");
		Assert.True(GUISettingss.gamePad);
		Assert.DoesNotContain("loaded Game", output);
		Assert.Contains("loaded Game", Run("frames 2"));
		GUISettingss.toonShading = false;
		Assert.Contains("loaded GameNT", Play("Intro", "key space", "frames 1"));
	}

	[Fact]
	public void OverlayShowsLivesPointsInstructionsAndGameOverInTheLanguage()
	{
		Application.platform = RuntimePlatform.LinuxPlayer;
		LanguageManager.LoadLanguage(1).MoveNext();
		GUISettingss.defaultLanguage = 1;
		var output = Play("Game", "frames 1");
		Assert.Contains("Box (100, 10, 188, 65) lives4", output);
		Assert.Contains("0 Puntos", output);
		Assert.Contains("instructionsDesktop", output);
		Assert.DoesNotContain("instructions", Run("key space", "frames 1"));
		GUIGame.showGameOver = true;
		Assert.Contains("gameOver1", Run("frames 1"));
		Screen.width = 640;
		Assert.Contains("Box (50, 5, 94, 32.5) lives4", Run("frames 1"));
	}

	[Fact]
	public void GamepadInstructionsWinOverMobileAndLivesAreClamped()
	{
		Application.platform = RuntimePlatform.Android;
		GUISettingss.gamePad = true;
		var output = Play("Game", "frames 1");
		Assert.Contains("instructionsGamepad", output);
		Assert.DoesNotContain("instructionsMobile", output);
		LifeScript.lives = 7;
		Assert.Contains("lives4", Run("frames 1"));
		LifeScript.lives = -2;
		Assert.Contains("lives0", Run("frames 1"));
	}

	[Fact]
	public void MenuStaysBehindTheStoreCheckThenLoadsItsScenes()
	{
		Assert.DoesNotContain("Button", Play("Settings", "frames 1"));
		GUIAbout.unlocked = true;
		var output = Play("Scores", "click 530 10", "frames 1");
		Assert.Contains("event=Load Scene", output);
		Assert.Contains("Grid (640, 0, 120, 60) * Scores", output);
		Assert.Contains("loaded Settings", output);
		Assert.Contains("loaded About", Run("click 770 10", "frames 1"));
		int sessions = Analytiks.session;
		output = Run("click 410 10", "frames 2");
		Assert.Contains("prefs saved", output);
		Assert.Contains("loaded Game", output);
		Assert.Equal(sessions + 1, Analytiks.session);
	}

	[Fact]
	public void NewGameFromAGameSceneKeepsThePrefsAndToonShadingOffLoadsGameNT()
	{
		GUIAbout.unlocked = true;
		GUISettingss.toonShading = false;
		var output = Play("Game", "click 410 10", "frames 1");
		Assert.Contains("Button (400, 0, 120, 60) New Game", output);
		Assert.DoesNotContain("prefs saved", output);
		Assert.Contains("loaded GameNT", output);
	}

	[Fact]
	public void QuitLogsSavesThePrefsAndEnds()
	{
		var output = Play("Game", "frames 1", "quit");
		Assert.Single(output.Split('\n'), line => line.Contains("event=Quit Game"));
		Assert.Single(output.Split('\n'), line => line.StartsWith("prefs saved"));
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void SettingsChangeDifficultyVolumeTogglesAndLanguage()
	{
		var output = Play("Settings", "click 300 420", "frames 1", "click 640 300", "frames 1", "click 900 260", "frames 1", "click 350 680", "frames 2");
		Assert.Equal(2, GUISettingss.selectionLevel);
		Assert.Equal(0.5f, GUISettingss.volumeFX, 2);
		Assert.False(GUISettingss.showAnimation);
		Assert.Equal(1, GUISettingss.defaultLanguage);
		Assert.Contains("Label (280, 240, 200, 40) Dificultad", output);
	}

	[Fact]
	public void SettingsMiddleDifficultyDownloadByPlatformAndControlsOnMobile()
	{
		Application.platform = RuntimePlatform.WindowsPlayer;
		var output = Play("Settings", "click 300 360", "frames 1");
		Assert.Equal(1, GUISettingss.selectionLevel);
		Assert.DoesNotContain("Download New Version", output);
		Assert.DoesNotContain("Show Controls", output);
		PlayIntroSound.publmayorversion = 1;
		try { output = Run("click 640 600", "frames 1"); }
		finally { PlayIntroSound.publmayorversion = 0; }
		Assert.Contains("url http://www.download-site.example/SpacePig/downloads/Windows/SpacePig.zip", output);
		Application.platform = RuntimePlatform.Android;
		Assert.Contains("Show Controls", Play("Settings", "frames 1"));
	}

	[Fact]
	public void PigIdlesSitsTurnsRunsWalksBackAndJumps()
	{
		Assert.Contains("clip Char_Pig_Clips Clip_IdleSitting", Play("Game", "frames 200"));
		var animation = Find("Char_Pig_Clips").GetComponent<Animation>();
		Assert.Contains("Clip_Rotate", Run("hold Horizontal -1", "frames 1", "hold Horizontal 0"));
		Assert.Equal(-1, animation["Clip_Rotate"].speed);
		Assert.Contains("Clip_Run", Run("hold Vertical 1", "frames 1", "hold Vertical 0"));
		Assert.Contains("Clip_Walk_Back", Run("hold Vertical -1", "frames 1", "hold Vertical 0"));
		var output = Run("hold Jump 1", "frames 1", "hold Jump 0", "frames 1");
		Assert.Contains("Clip_Jump", output);
		Assert.Contains("Clip_Balance", output);
		Input.SetJoystick("XBOX 360 Controller");
		InputManager.SetPad();
		Assert.Contains("Clip_Balance", Run("hold joystick button 0 1", "frames 1", "hold joystick button 0 0"));
	}

	[Fact]
	public void PigSatAfterFiveSecondsAndHurtHoldsTwoSeconds()
	{
		Assert.Contains("Clip_IdleSat\n", Play("Game", "frames 310").Replace("\r", ""));
		Assert.True(MoonWalker.sat);
		MoonWalker.hurt = true;
		var output = Run("hold Vertical 1", "frames 60");
		Assert.Contains("Clip_Hurt", output);
		Assert.DoesNotContain("Clip_Run", output);
		Assert.False(MoonWalker.sat);
		Assert.Contains("Clip_Run", Run("frames 70", "hold Vertical 0"));
		Assert.False(MoonWalker.hurt);
	}

	[Fact]
	public void JumpButtonIsPlacedByUnlockAndDrawnWithShowControls()
	{
		Assert.Contains("Label (1040, 420, 240, 240) jumpButton", Play("Game", "frames 1"));
		GUIAbout.unlocked = true;
		Assert.Contains("Label (1040, 480, 240, 240) jumpButton", Play("Game", "frames 1"));
		GUISettingss.showControls = false;
		Assert.DoesNotContain("jumpButton", Run("frames 1"));
	}

#if UNITY_ANDROID
	[Fact]
	public void TouchOnTheJumpButtonSetsAndClearsJump()
	{
		Play("Game", "touch Began 1100 100", "frames 1");
		Assert.True(ButtonScript.jump);
		Assert.True(MoonWalker.jumpcontrol);
		Run("touch Ended 100 100", "frames 1");
		Assert.True(ButtonScript.jump);
		Run("touch Ended 1100 100", "frames 1");
		Assert.False(ButtonScript.jump);
		Run("touch Began 100 100", "frames 1");
		Assert.False(ButtonScript.jump);
	}
#endif

	[Fact]
	public void GravityPullsOtherBodiesOnceButNotThePigOrItself()
	{
		Play("Game", "frames 1");
		ObjectsGenerator.createDiamond(new Vector3(0, 50, 0), true);
		Run("put Pig 0 60 0", "frames 1");
		Assert.Equal(-100f / 50 / 60, Find("Diamond").GetComponent<Rigidbody>().velocity.y, 3);
		Assert.Equal(Vector3.zero, Find("Pig").GetComponent<Rigidbody>().velocity);
		Assert.Equal(Vector3.zero, Find("Moon").GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void MeteoritesLeaveCratersAndDropCoinDiamondAndSpike()
	{
		var output = Play("Game", "frames 400", "objects");
		foreach (var line in new[] { "particles Crater1Particles", "sound Moon volume 1.00", "destroyed Meteorite1", "HitFX(Clone)", "Crater (24.0, 0.0, 0.0)", "Coin (", "Diamond (", "Spike (" })
			Assert.Contains(line, output);
	}

	[Fact]
	public void OnlyMeteoritesMakeCratersAndANearImpactReplacesTheCrater()
	{
		Play("Game", "frames 1", "put Meteorite2 70 2 0");
		Assert.Equal(0, Count("Crater"));
		Find("Meteorite2").GetComponent<Rigidbody>().velocity = new Vector3(-5, 0, 0);
		var output = Run("frames 600");
		Assert.Contains("destroyed Crater", output);
		Assert.Equal(2, Count("Crater"));
	}

	[Fact]
	public void StormSourcesSpawnFarOut()
	{
		Play("Game", "frames 1200");
		var storms = Engine.objects.Where(o => o.name == "StormSource" && o.activeSelf).ToList();
		Assert.Single(storms);
		Assert.InRange(storms[0].transform.position.magnitude, 489.9f, 500);
	}

	[Fact]
	public void StormCountsFollowTheLevel()
	{
		foreach (var (level, count) in new[] { (0, 25), (1, 50), (2, 75) })
		{
			GUISettingss.selectionLevel = level;
			Play("Game");
			var storm = Find("StormSpawner").GetComponent<StormSpawner>().Start();
			while (storm.MoveNext()) { }
			Assert.Equal(count, Count("StormSource"));
		}
	}

	[Fact]
	public void PigCollectsCoinAndDiamond()
	{
		GUISettingss.volumeFX = 0.25f;
		Play("Game", "frames 400");
		var coin = Find("Coin");
		Assert.Equal(1, coin.transform.up.x, 2);
		var output = Run("put Pig 25 0 0", "frames 1");
		Assert.Equal(150, ScoreScript.points);
		Assert.Contains("sound Coin volume 0.25", output);
		Assert.Contains("particles CoinTemplateParticles", output);
		Assert.False(coin.GetComponent<Renderer>().enabled);
		Assert.DoesNotContain("destroyed Coin", Run("frames 55"));
		Assert.Contains("destroyed Coin", Run("frames 10"));
		var diamond = Find("Diamond");
		Run("put Pig 0 0 25", "frames 1");
		Assert.Equal(450, ScoreScript.points);
		Assert.All(diamond.transform.GetComponentsInChildren(typeof(Renderer)), r => Assert.False(((Renderer)r).enabled));
	}

	[Fact]
	public void SpikeHurtsThePigAndTheLastLifeEndsTheGame()
	{
		Play("Game", "frames 1");
		ObjectsGenerator.createSpike(new Vector3(0, 60, 0), true);
		LifeScript.lives = 1;
		var output = Run("put Pig 0 61 0", "frames 2");
		Assert.True(MoonWalker.hurt);
		Assert.Equal(0, LifeScript.lives);
		Assert.Contains("gameOver0", output);
	}

	[Fact]
	public void DebrisCleanerDestroysMeteoritesOnly()
	{
		var output = Play("Game", "frames 1", "put Meteorite1 0 -249 0", "put Pig 0 -351 0", "frames 1");
		Assert.Contains("destroyed Meteorite1", output);
		Assert.DoesNotContain("destroyed Pig", output);
	}

	[Fact]
	public void EffectSpawnsOnEnteringTheMoonOnly()
	{
		Play("Game", "frames 1", "put Meteorite1 0 28 0", "frames 1");
		Assert.Equal(0, Count("Explosion(Clone)"));
		Run("put Meteorite1 25.3 0 0", "frames 1");
		Assert.Equal(1, Count("Explosion(Clone)"));
	}

	[Fact]
	public void FrameCounterShowsTheRateAndNeedsAGUIText()
	{
		Assert.Contains("GUIText 60.00", Play("Game", "frames 32"));
		var counter = new GameObject("Counter").AddComponent<FramesPerSecondCounter>();
		Assert.Contains("FramesPerSecond needs a GUIText component!", Run("frames 1"));
		Assert.False(counter.enabled);
	}

	[Fact]
	public void SpinnerFacesAwayAndSpinsAndBodiesStartWithTheirSpeed()
	{
		Play("Game", "frames 1");
		var satellite = Find("Satellite").transform;
		Assert.Equal(1, (satellite.rotation * Vector3.right).y, 3);
		var up = satellite.up;
		Run("frames 1");
		Assert.Equal(200f / 60, MathF.Acos(Vector3.Dot(up, satellite.up)) * 180 / MathF.PI, 1);
		Assert.Equal(-5, Find("Meteorite1").GetComponent<Rigidbody>().velocity.x, 0);
	}

	[Fact]
	public void SpikeSoundsOnlyWhenThePigHitsItFast()
	{
		Play("Game", "frames 1");
		ObjectsGenerator.createSpike(new Vector3(0, 60, 0), true);
		var pig = Find("Pig").GetComponent<Rigidbody>();
		Run("put Pig 0 64 0");
		pig.velocity = new Vector3(0, -3, 0);
		Assert.DoesNotContain("sound Spike", Run("frames 30"));
		Run("put Pig 0 64 0", "frames 1");
		pig.velocity = new Vector3(0, -10, 0);
		Assert.Contains("sound Spike", Run("frames 10"));
	}
}
