// Stand-in for Unity's input (UnityEngine): held axes and buttons, presses and touches for one frame, controller names.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> held = new Dictionary<string, float>();
		static HashSet<string> pressed = new HashSet<string>(), nextPressed = new HashSet<string>();
		static HashSet<string> released = new HashSet<string>(), nextReleased = new HashSet<string>();
		static List<Touch> touches = new List<Touch>(), nextTouches = new List<Touch>();
		static Vector2? nextClick;
		internal static Vector2? click;
		static string[] joysticks = new string[0];

		/// <summary>Host: a key or button pressed during the next frame.</summary>
		public static void Press(string name) => nextPressed.Add(name);

		/// <summary>Host: holds an axis or button at a value; 0 lets it go.</summary>
		public static void Hold(string name, float value)
		{
			if (value != 0) held[name] = value;
			else if (held.Remove(name)) nextReleased.Add(name);
		}

		public static void Click(float x, float y) => nextClick = new Vector2(x, y);
		public static void AddTouch(TouchPhase phase, float x, float y) => nextTouches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
		public static void SetJoystick(params string[] names) => joysticks = names;

		internal static void BeginFrame()
		{
			(pressed, nextPressed) = (nextPressed, new HashSet<string>());
			(released, nextReleased) = (nextReleased, new HashSet<string>());
			(touches, nextTouches) = (nextTouches, new List<Touch>());
			(click, nextClick) = (nextClick, null);
		}

		/// <summary>
		/// An axis name that is not set up gives 0 here, unlike Unity, which throws, and held
		/// values come back raw, without Unity's smoothing.
		/// </summary>
		public static float GetAxis(string name) => name != null && held.TryGetValue(name, out var value) ? value : 0;
		public static bool GetButton(string name) => GetAxis(name) != 0 || GetButtonDown(name);
		public static bool GetButtonDown(string name) => name != null && pressed.Contains(name);
		/// <summary>
		/// A press also counts as a release on its own frame here, unlike Unity.
		/// </summary>
		public static bool GetButtonUp(string name) => GetButtonDown(name) || name != null && released.Contains(name);
		public static bool anyKeyDown => pressed.Count > 0;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static string[] GetJoystickNames() => joysticks;
	}
}
