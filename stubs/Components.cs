// Stand-in for Unity's sound, animation, particles, renderers and GUIText (UnityEngine): each prints what a player would see or hear.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play() => Console.WriteLine($"sound {name} volume {volume:0.00}");
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleEmitter : Component
	{
		bool emitting;
		public bool emit
		{
			get => emitting;
			set { if (value) Console.WriteLine("particles " + name); emitting = value; }
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public string name;
		public float length;
		public WrapMode wrapMode;
		public int layer;
		public float speed = 1;
		internal float startedAt;
	}

	/// <summary>Clips by name; the last clip that a frame cross-fades to on a layer becomes its current clip.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly Dictionary<int, AnimationState> asked = new Dictionary<int, AnimationState>(), current = new Dictionary<int, AnimationState>();
		public WrapMode wrapMode;
		public AnimationState this[string clip] => states[clip];

		/// <summary>Host: adds a clip of the given length in seconds.</summary>
		public void AddClip(string clip, float length) => states[clip] = new AnimationState { name = clip, length = length };

		public void CrossFade(string clip)
		{
			var state = states[clip];
			if (!current.TryGetValue(state.layer, out var playing) || playing != state) state.startedAt = Time.time;
			asked[state.layer] = state;
		}

		/// <summary>Called at the end of each frame: prints each layer's change of clip.</summary>
		internal void Settle()
		{
			foreach (var (layer, state) in asked)
			{
				if (current.TryGetValue(layer, out var playing) && playing == state) continue;
				current[layer] = state;
				Console.WriteLine($"clip {name} {state.name}");
			}
			asked.Clear();
		}

		public bool isPlaying => current.Values.Concat(asked.Values).Any(s => (s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode) != WrapMode.Once || Time.time - s.startedAt < s.length / Math.Abs(s.speed));
	}
}
