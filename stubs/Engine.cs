// Stand-in for Unity's engine core (UnityEngine): objects, components, scripts' messages by name, coroutines and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }
		internal virtual bool alive => !destroyed;
		public static implicit operator bool(Object o) => o != null && o.alive;

		public static void Destroy(Object o) => Engine.toDestroy.Add(o);

		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate(original, Vector3.zero, Quaternion.identity, false);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate(original, position, rotation, true);

		static Object Instantiate(Object original, Vector3 position, Quaternion rotation, bool place)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var clone = Clone(source.transform, null);
			clone.name = source.name + "(Clone)";
			if (place) { clone.transform.position = position; clone.transform.rotation = rotation; }
			return original is GameObject ? clone : clone.GetComponent(original.GetType());
		}

		static GameObject Clone(Transform source, Transform parent)
		{
			var go = new GameObject(source.name) { activeSelf = source.gameObject.activeSelf };
			go.transform.position = source.position;
			go.transform.rotation = source.rotation;
			go.transform.localScale = source.localScale;
			go.transform.parent = parent;
			foreach (var c in source.gameObject.components.Where(c => !(c is Transform)))
			{
				var copy = go.AddComponent(c.GetType());
				// Every instance field, private and non-serialized ones included, is copied into
				// the clone, unlike Unity, whose Instantiate copies only serialized fields.
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, f.GetValue(c));
			}
			foreach (var child in source.children.ToList()) Clone(child, go.transform);
			return go;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => !destroyed && gameObject.alive;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			void Walk(Transform t)
			{
				if (!t.gameObject.activeInHierarchy) return;
				found.AddRange(t.gameObject.components.Where(type.IsInstanceOfType));
				foreach (var child in t.children) Walk(child);
			}
			Walk(transform);
			return found.ToArray();
		}
	}

	public class Transform : Component
	{
		Vector3 worldPosition;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Children keep their offset: moving a transform moves them with it.</summary>
		public Vector3 position
		{
			get => worldPosition;
			set { var moved = value - worldPosition; worldPosition = value; foreach (var child in children) child.position += moved; }
		}

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Vector3 up => rotation * Vector3.up;
		public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is fixed at 1/60, and time is the frame count times that, with neither scaled
		/// by timeScale; in Unity both follow the real frame time and timeScale.
		/// </summary>
		public static float deltaTime => 1f / 60;
		public static float timeScale = 1;
		public static int frameCount;
		public static float time => frameCount * deltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720, not the real window's size as in Unity.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>The host's part: the live objects, the frame loop and the messages that it sends to scripts.</summary>
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public float wakeAt; public int frame; }

		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Builds a scene by name; the player sets it.</summary>
		public static Action<string> sceneBuilder;
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static string levelToLoad;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name && o);

		/// <summary>The components of a kind on every live object, the inactive ones included.</summary>
		internal static List<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>().ToList();

		public static void Load(string level)
		{
			foreach (var o in objects) o.destroyed = true;
			objects.Clear();
			routines.Clear();
			Physics.touching.Clear();
			Application.loadedLevelName = level;
			Console.WriteLine("loaded " + level);
			sceneBuilder(level);
		}

		public static void Frame()
		{
			Time.frameCount++;
			Input.BeginFrame();
			var scripts = All<MonoBehaviour>();
			// The loop sends no Awake or OnEnable and runs FixedUpdate exactly once per frame,
			// while Unity sends both and runs FixedUpdate on its own fixed timestep, zero or more
			// times a frame.
			foreach (var s in scripts) if (Live(s) && started.Add(s)) Call(s, "Start");
			foreach (var s in scripts) if (Live(s)) Call(s, "FixedUpdate");
			Physics.Step();
			foreach (var s in scripts) if (Live(s)) Call(s, "Update");
			foreach (var r in routines.ToList()) if (r.frame < Time.frameCount && Time.time >= r.wakeAt) Step(r);
			GUI.drawn.Clear();
			foreach (var s in scripts)
			{
				GUI.matrix = Matrix4x4.identity;
				GUI.skin = null;
				// OnGUI is called once per frame, while Unity calls it once for each GUI event.
				if (Live(s)) Call(s, "OnGUI");
			}
			foreach (var t in All<GUIText>()) if (t.gameObject.activeInHierarchy) GUI.drawn.Add("GUIText " + t.text);
			foreach (var a in All<Animation>()) a.Settle();
			// Destroying a component here destroys its whole GameObject, unlike Unity, which
			// removes only that component.
			foreach (var o in toDestroy.ToList()) if (o) Kill(o as GameObject ?? ((Component)o).gameObject);
			toDestroy.Clear();
			if (levelToLoad != null) { var level = levelToLoad; levelToLoad = null; Load(level); }
		}

		static void Kill(GameObject o)
		{
			Console.WriteLine("destroyed " + o.name);
			void Mark(Transform t) { t.gameObject.destroyed = true; objects.Remove(t.gameObject); foreach (var c in t.children) Mark(c); }
			Mark(o.transform);
		}

		static bool Live(MonoBehaviour s) => s && s.enabled && s.gameObject.activeInHierarchy;

		/// <summary>Sends a message to the live scripts of an object.</summary>
		internal static void Send(GameObject o, string message, object argument)
		{
			foreach (var s in o.components.OfType<MonoBehaviour>().ToList()) if (s && o.activeInHierarchy) Call(s, message, argument);
		}

		internal static void SendAll(string message)
		{
			foreach (var s in All<MonoBehaviour>()) if (Live(s)) Call(s, message);
		}

		static void Call(MonoBehaviour script, string message, params object[] arguments)
		{
			var key = (script.GetType(), message);
			if (!messages.TryGetValue(key, out var method))
				messages[key] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try
			{
				var result = method.Invoke(script, method.GetParameters().Length == 0 ? null : arguments);
				if (result is IEnumerator routine) StartCoroutine(script, routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		/// <summary>Runs a coroutine to its next yield: WaitForSeconds counts on the frame clock, anything else waits a frame.</summary>
		static void Step(Routine r)
		{
			bool more = false;
			try { more = r.owner && r.steps.MoveNext(); }
			catch (Exception e) { Report(e); }
			if (!more) { routines.Remove(r); return; }
			r.frame = Time.frameCount;
			r.wakeAt = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
		}
	}
}
