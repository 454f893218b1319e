// Stand-in for Unity's PlayerPrefs: the values are kept in PlayerPrefs.txt in the working
// directory, one "key<TAB>int|string<TAB>value" a line, so they outlive the program.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
							values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
				}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Every set rewrites the whole file at once, unlike Unity, which keeps changes in
			// memory until PlayerPrefs.Save or quitting.
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value));
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value);
		}

		public static string GetString(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) ? value as string ?? "" : "";
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, object>();
			File.Delete(file);
		}
	}
}
