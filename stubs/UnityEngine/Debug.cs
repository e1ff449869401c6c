// Stands in for Unity's log and PlayerPrefs: the log goes to standard error, the prefs to a
// plain file named by PLAYERPREFS_FILE (playerprefs.txt in the working directory by default).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }

		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		static string file { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> read()
		{
			var prefs = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file)) {
					int tab = line.IndexOf('\t');
					if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return prefs;
		}

		// A missing key reads "".
		public static string GetString(string key) { return read().TryGetValue(key, out string value) ? value : ""; }

		public static void SetString(string key, string value)
		{
			var prefs = read();
			prefs[key] = value;
			var lines = new List<string>();
			foreach (var pair in prefs) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}
}

namespace UnityEngine.UI
{
	// save_load names this namespace; nothing in it is used.
	public static class ui_namespace
	{
	}
}
