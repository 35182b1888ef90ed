/*
 * Stand-in for Unity's PlayerPrefs: keys and values kept in PlayerPrefs.json in the working
 * directory, written by Save.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		public const string FILE = "PlayerPrefs.json";
		internal static Dictionary<string, string> _prefs;

		private static Dictionary<string, string> prefs {
			get {
				if (_prefs == null) {
					_prefs = File.Exists(FILE) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FILE)) : new Dictionary<string, string>();
				}
				return _prefs;
			}
		}

		public static bool HasKey(string aKey) { return prefs.ContainsKey(aKey); }
		public static string GetString(string aKey, string aDefault = "") { return prefs.TryGetValue(aKey, out string value) ? value : aDefault; }
		public static int GetInt(string aKey, int aDefault = 0) { return HasKey(aKey) ? int.Parse(prefs[aKey]) : aDefault; }
		public static void SetString(string aKey, string aValue) { prefs[aKey] = aValue; }
		public static void SetInt(string aKey, int aValue) { prefs[aKey] = aValue.ToString(); }
		/// <summary>
		/// Only this call writes the file here; Unity also writes PlayerPrefs to disk when the
		/// application quits.
		/// </summary>
		public static void Save() { File.WriteAllText(FILE, JsonSerializer.Serialize(prefs)); }
	}
}
