using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

[System.Serializable]
public class LanguageManager : MonoBehaviour
{
	// The loaded language's texts by key. Language 0, English, is the keys themselves.
	[System.NonSerialized]
	public static Dictionary<string, string> texts = new Dictionary<string, string>();

	public static string GetText ( string key )
	{
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}

	/// <summary>
	/// Loads Languages/<language>.txt from the data folder, one key=value a line. A language with
	/// no file leaves every text as its key.
	/// </summary>
	public static IEnumerator LoadLanguage ( int language )
	{
		var loaded = new Dictionary<string, string>();
		string file = Path.Combine(Application.dataPath, "Languages", language + ".txt");
		if(File.Exists(file))
		{
			foreach(string line in File.ReadAllLines(file))
			{
				int equals = line.IndexOf('=');
				if(equals > 0) loaded[line.Substring(0, equals)] = line.Substring(equals + 1);
			}
		}
		texts = loaded;
		yield return null;
	}
}
