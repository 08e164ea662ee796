// Working replacement for PreviewLabs.PlayerPrefs, a preference store: the values live in one
// text file in Application.persistentDataPath, read on first use and written by Flush.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace PreviewLabs {

	public static class PlayerPrefs {
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		// One "key=value" line a key.
		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath)) {
						foreach (string line in File.ReadAllLines(FilePath)) {
							int split = line.IndexOf('=');
							if (split > 0)
								values[line.Substring(0, split)] = line.Substring(split + 1);
						}
					}
				}
				return values;
			}
		}

		static string Get(string key) {
			string value;
			return Values.TryGetValue(key, out value) ? value : null;
		}

		public static bool GetBool(string key) {
			return GetBool(key, false);
		}

		public static bool GetBool(string key, bool defaultValue) {
			string value = Get(key);
			return value == null ? defaultValue : bool.Parse(value);
		}

		public static void SetBool(string key, bool value) {
			Values[key] = value.ToString();
		}

		public static int GetInt(string key) {
			string value = Get(key);
			return value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value) {
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key) {
			return GetFloat(key, 0);
		}

		public static float GetFloat(string key, float defaultValue) {
			string value = Get(key);
			return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value) {
			Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void Flush() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}
}
