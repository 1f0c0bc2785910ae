// Stand-in for Unity's Application, PlayerPrefs, SystemInfo (UnityEngine), and WWW, which stands in for the game's web server: it prints the post.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, XBOX360, Android, LinuxPlayer, MetroPlayerX86, WP8Player }

	public static class Application
	{
#if UNITY_ANDROID
		public static RuntimePlatform platform = RuntimePlatform.Android;
#else
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
#endif
		public static string dataPath => AppContext.BaseDirectory.TrimEnd('/');
		public static string persistentDataPath => Path.Combine(Path.GetTempPath(), "persistentDataPath");
		public static string loadedLevelName;
		/// <summary>Set once the game has quit; the player then ends.</summary>
		public static bool hasQuit;
		static int quitting;
		static bool cancelled;

		public static void LoadLevel(string level) => Engine.levelToLoad = level;
		public static void OpenURL(string url) => Console.WriteLine("url " + url);
		public static void CancelQuit() => cancelled = true;

		/// <summary>Sends OnApplicationQuit; a CancelQuit keeps the game running. A Quit from within
		/// OnApplicationQuit sends it once more, and then the program ends.</summary>
		public static void Quit()
		{
			quitting++;
			cancelled = false;
			if (quitting <= 2) Engine.SendAll("OnApplicationQuit");
			if (quitting > 1 || !cancelled) hasQuit = true;
			quitting--;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) ? (int)v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static void Save() => Console.WriteLine("prefs saved " + string.Join(" ", values.Select(p => p.Key + "=" + p.Value)));
	}

	public static class SystemInfo
	{
		public static string deviceName => Environment.MachineName;
		public static string operatingSystem => RuntimeInformation.OSDescription;
		public static string deviceModel => RuntimeInformation.OSArchitecture.ToString();
		public static string deviceUniqueIdentifier => File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
	}

	public class WWWForm
	{
		internal readonly List<string> fields = new List<string>();
		public void AddField(string fieldName, string value) => fields.Add(fieldName + "=" + value);
	}

	/// <summary>There is no network: the post is printed, and it is done by the next frame.</summary>
	public class WWW
	{
		public WWW(string url, WWWForm form) => Console.WriteLine("post " + url + " " + string.Join(" ", form.fields));
	}
}
