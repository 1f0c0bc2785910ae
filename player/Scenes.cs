// The scenes, built in code as the editor's scenes would hold them: the scripts attached, their public fields set,
// and blank placeholders, named but not drawn, for the art.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each Engine.Load calls Build with the level name, including a load asked for through
	/// Application.LoadLevel, which happens at the end of a frame; so the builder must be set
	/// before the first Load.
	/// </summary>
	public static void Open(string scene)
	{
		Engine.sceneBuilder = Build;
		Engine.Load(scene);
	}

	static GameObject Make(string name, Vector3 position, Transform parent = null, bool active = true)
	{
		// An inactive object is a template or placeholder: the frame loop sends its scripts
		// nothing, and its clones stay inactive until something calls SetActive.
		var o = new GameObject(name) { activeSelf = active };
		o.transform.position = position;
		o.transform.parent = parent;
		return o;
	}

	static T Add<T>(GameObject o) where T : Component => o.AddComponent<T>();
	static Texture2D Art(string name) => new Texture2D { name = name };
	static GUISkin Skin(string name) => new GUISkin { name = name };
	static Texture2D[] Arts(string name, int count) => Enumerable.Range(0, count).Select(i => Art(name + i)).ToArray();

	static Collider Sphere(GameObject o, float radius, bool trigger = false)
	{
		var c = Add<Collider>(o);
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static void Sound(GameObject o, float length) => Add<AudioSource>(o).clip = new AudioClip { name = o.name, length = length };
	/// <summary>
	/// The emitter is on a child named after the object plus Particles, so it moves with its parent
	/// and clones copy it.
	/// </summary>
	static void Particles(GameObject o) => Add<ParticleEmitter>(Make(o.name + "Particles", o.transform.position, o.transform));

	/// <summary>
	/// Each template starts inactive at the origin with a sphere collider, a renderer, a sound clip
	/// of length 1.5 and a particle child.
	/// </summary>
	static GameObject Template(string name, float radius, bool trigger)
	{
		var o = Make(name, Vector3.zero, null, false);
		Sphere(o, radius, trigger);
		Add<Renderer>(o);
		Sound(o, 1.5f);
		Particles(o);
		return o;
	}

	static void Navigation(GameObject o)
	{
		var navigation = Add<GUINavegation>(o);
		navigation.skinleft = Skin("left");
		navigation.skincenter = Skin("center");
		navigation.skinright = Skin("right");
		navigation.skinalone = Skin("alone");
	}

	static void Build(string scene)
	{
		// Every scene gets a GUI object at the origin; a name that no case matches leaves just
		// that empty object.
		var gui = Make("GUI", Vector3.zero);
		switch (scene)
		{
			case "Intro":
				Add<Analytiks>(gui);
				Add<PlayIntroSound>(gui);
				Add<IntroScript>(gui);
				Add<InputManager>(gui);
				Add<LanguageManager>(gui);
				var intro = Add<Animation>(gui);
				intro.AddClip("Intro", 5);
				// The Intro clip has length 5 and plays once, so on the stub's clock of 60 frames
				// a second, isPlaying turns false after 300 frames.
				intro["Intro"].wrapMode = WrapMode.Once;
				intro.CrossFade("Intro");
				break;
			case "Settings":
				Navigation(gui);
				var settings = Add<GUISettingss>(gui);
				settings.skintop = Skin("top");
				settings.skinmiddle = Skin("middle");
				settings.skinbottom = Skin("bottom");
				settings.skinrest = Skin("rest");
				settings.skinFlags = Enumerable.Range(0, 12).Select(i => Skin("flag" + i)).ToArray();
				break;
			case "About":
				Add<GUIAbout>(gui);
				Navigation(gui);
				break;
			case "Scores":
				Navigation(gui);
				break;
			case "Game":
			case "GameNT":
				Game(gui);
				break;
		}
	}

	static void Game(GameObject gui)
	{
		var overlay = Add<GUIGame>(gui);
		// Five images, one for each LifeScript.lives value from 0 to 4.
		overlay.livesBar = Arts("lives", 5);
		overlay.scoreBackground = Art("scoreBackground");
		overlay.instructionsDesktop = Art("instructionsDesktop");
		overlay.instructionsMobile = Art("instructionsMobile");
		overlay.instructionsGamepad = Art("instructionsGamepad");
		overlay.gameOverImgs = Arts("gameOver", 12);
		Navigation(gui);
		Add<ScoreScript>(gui);
		Add<LifeScript>(gui);
		Add<ButtonScript>(gui).button = Art("jumpButton");
		Add<MobileControls>(gui);

		var fps = Make("FramesPerSecond", Vector3.zero);
		Add<GUIText>(fps);
		Add<FramesPerSecondCounter>(fps);

		// The spawner's source is a bare, inactive placeholder at the origin.
		Add<StormSpawner>(Make("StormSpawner", Vector3.zero)).source = Make("StormSource", Vector3.zero, null, false).transform;

		var moon = Make("Moon", Vector3.zero);
		Add<Rigidbody>(moon).mass = 100;
		Sphere(moon, 24);
		Add<Gravity>(moon);
		Sound(moon, 2);
		var impact = Add<MeteoriteImpact>(moon);
		// Each crater is a trigger template of radius 2.
		impact.crater1 = Template("Crater1", 2, true).transform;
		impact.crater2 = Template("Crater2", 2, true).transform;
		impact.crater3 = Template("Crater3", 2, true).transform;
		var hit = Make("HitFX", Vector3.zero, null, false);
		Add<ParticleEmitter>(hit);
		impact.HitFX = hit.transform;

		var coin = Template("CoinTemplate", 1, true);
		Add<BonusPickup150>(coin).target = moon.transform;
		var diamond = Template("DiamondTemplate", 1, false);
		// A second sphere, a radius 1.5 trigger, surrounds the solid radius 1 one, so the diamond
		// both collides and triggers, whereas the coin only has a trigger.
		Sphere(diamond, 1.5f, true);
		Add<Rigidbody>(diamond);
		Add<BonusPickup300>(diamond).target = moon.transform;
		Add<Renderer>(Make("Star", Vector3.zero, diamond.transform));
		var spike = Template("SpikeTemplate", 1, false);
		Add<TriggerControl>(spike);
		// The generator renames its clones Coin, Diamond and Spike; MoonWalker takes a life when
		// it collides with an object named Spike, and the spike template's collider is solid, not
		// a trigger.
		var generator = Add<ObjectsGenerator>(Make("ObjectsGenerator", Vector3.zero));
		generator.coin = coin.transform;
		generator.diamond = diamond.transform;
		generator.spike = spike.transform;

		// The Moon's sphere has radius 24 around the origin, so the pig's centre starts one unit
		// above its surface.
		var pig = Make("Pig", new Vector3(0, 25, 0));
		Add<MoonWalker>(pig);
		Add<Rigidbody>(pig);
		Sphere(pig, 1.5f);
		var clips = Make("Char_Pig_Clips", pig.transform.position, pig.transform);
		// The nine clips, each of length 1, sit on this child together with AnimationMoonControl
		// and a radius 2 sphere.
		var animation = Add<Animation>(clips);
		foreach (var clip in new[] { "Clip_Idle", "Clip_IdleSitting", "Clip_IdleSat", "Clip_Rotate", "Clip_Run", "Clip_Walk_Back", "Clip_Jump", "Clip_Balance", "Clip_Hurt" })
			animation.AddClip(clip, 1);
		Add<AnimationMoonControl>(clips);
		Sphere(clips, 2);

		var effect = Make("Explosion", Vector3.zero, null, false);
		Add<ParticleEmitter>(effect);
		var speeds = new[] { new Vector3(-5, 0, 0), new Vector3(0, 0, -5), new Vector3(5, 0, 0) };
		for (int i = 0; i < 3; i++)
		{
			// Each meteorite starts at -12 times its speed; speed (-5, 0, 0) puts Meteorite1 at
			// (60, 0, 0).
			var meteorite = Make("Meteorite" + (i + 1), speeds[i] * -12);
			Add<Rigidbody>(meteorite);
			Sphere(meteorite, 1);
			var speed = Add<InitMoonScene>(meteorite);
			speed.initialspeedx = (int)speeds[i].x;
			speed.initialspeedz = (int)speeds[i].z;
			var trigger = Make("Trigger", meteorite.transform.position, meteorite.transform);
			Sphere(trigger, 1.5f, true);
			// All three triggers share the one inactive Explosion template.
			Add<EffectSpawner>(trigger).effect = effect.transform;
		}

		// At y -300 with radius 50, its sphere spans -350 to -250, well below the Moon's, which
		// reaches down to -24.
		var cleaner = Make("DebrisCleaner", new Vector3(0, -300, 0));
		Sphere(cleaner, 50);
		Add<DebrisCleaner>(cleaner);
		// Starts at y 40, 16 units above the Moon's surface.
		Add<AxisSpinner>(Make("Satellite", new Vector3(0, 40, 0))).target = moon.transform;
	}
}
