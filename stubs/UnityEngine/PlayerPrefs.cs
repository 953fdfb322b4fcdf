// Stand-in for the Unity engine: PlayerPrefs kept in a plain text file, one "kind<TAB>key<TAB>value" a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// The file; default from CRICKET_PREFS, else ~/.cricket/playerprefs.txt.
		public static string FilePath = Environment.GetEnvironmentVariable("CRICKET_PREFS") is string p && p != ""
			? p : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cricket", "playerprefs.txt");

		static Dictionary<string, object> values;
		static bool dirty;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
					Load();
				return values;
			}
		}

		static void Load()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath))
				return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]), v = Unescape(parts[2]);
				if (parts[0] == "int")
					values[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (parts[0] == "float")
					values[key] = float.Parse(v, CultureInfo.InvariantCulture);
				else
					values[key] = v;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
				}
				else
					b.Append(s[i]);
			}
			return b.ToString();
		}

		// Writes the file if anything changed since it was last written.
		internal static void Flush()
		{
			if (!dirty || values == null)
				return;
			dirty = false;
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string kind = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				b.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, b.ToString());
		}

		internal static void Forget()
		{
			values = null;
			dirty = false;
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			dirty = true;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value);
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
				dirty = true;
		}

		public static void Save()
		{
			Flush();
		}
	}
}
