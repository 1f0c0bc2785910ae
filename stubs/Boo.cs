// Stand-in for Boo's runtime (Boo.Lang, Boo.Lang.Runtime) and UnityScript's Array (UnityScript.Lang), which NuGet does not serve.
using System.Collections.Generic;
using System.Diagnostics;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object left, object right) => Equals(left, right);
	}
}

namespace Boo.Lang
{
	public static class Builtins
	{
		/// <summary>Runs the command and returns what it printed.</summary>
		public static string shell(string filename, string arguments)
		{
			using var process = Process.Start(new ProcessStartInfo(filename, arguments) { RedirectStandardOutput = true });
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}
	}
}

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();
		public void Add(object item) => items.Add(item);
		public int length => items.Count;
		public object this[int index] => items[index];
	}
}
