// Working replacement for Easy Save 2 (ES2): Save/Load/Exists of tagged values in plain text files.
// File format: UTF-8 text, one value per line "<tag>=<value>", split at the first '='; an identifier
// without "?tag=" uses the tag "". In the value "\\" stands for a backslash, "\n" for a newline and
// "\r" for a carriage return. Numbers are written and read in the invariant culture.
// Identifier: "file", "file?tag=X" or "file?tag=X&savelocation=resources"; resources means the file
// in StandInSettings.ResourcesDir, otherwise StandInSettings.DataDir (Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

public static class ES2
{
	public static void Save<T>(T data, string identifier)
	{
		string path, tag;
		Parse(identifier, out path, out tag);
		List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
		string line = tag + "=" + Escape(Convert.ToString(data, CultureInfo.InvariantCulture));
		int i = Find(lines, tag);
		if (i >= 0)
			lines[i] = line;
		else
			lines.Add(line);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllLines(path, lines, new UTF8Encoding(false));
	}

	public static T Load<T>(string identifier)
	{
		string path, tag;
		Parse(identifier, out path, out tag);
		if (!File.Exists(path))
			throw new FileNotFoundException("ES2: cannot load from '" + identifier + "', the file does not exist", path);
		List<string> lines = new List<string>(File.ReadAllLines(path, Encoding.UTF8));
		int i = Find(lines, tag);
		if (i < 0)
			throw new InvalidDataException("ES2: tag '" + tag + "' does not exist in " + path);
		string text = Unescape(lines[i].Substring(tag.Length + 1));
		if (typeof(T) == typeof(string))
			return (T)(object)text;
		return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string identifier)
	{
		string path, tag;
		bool tagged = Parse(identifier, out path, out tag);
		if (!File.Exists(path))
			return false;
		return !tagged || Find(new List<string>(File.ReadAllLines(path, Encoding.UTF8)), tag) >= 0;
	}

	// Returns true when the identifier names a tag.
	static bool Parse(string identifier, out string path, out string tag)
	{
		int q = identifier.IndexOf('?');
		string file = q < 0 ? identifier : identifier.Substring(0, q);
		bool tagged = false, resources = false;
		tag = "";
		if (q >= 0)
		{
			foreach (string part in identifier.Substring(q + 1).Split('&'))
			{
				int eq = part.IndexOf('=');
				string name = eq < 0 ? part : part.Substring(0, eq);
				string value = eq < 0 ? "" : part.Substring(eq + 1);
				if (name == "tag")
				{
					tag = value;
					tagged = true;
				}
				else if (name == "savelocation")
					resources = value == "resources";
			}
		}
		path = Path.Combine(resources ? UnityEngine.StandInSettings.ResourcesDir : UnityEngine.StandInSettings.DataDir, file);
		return tagged;
	}

	static int Find(List<string> lines, string tag)
	{
		string head = tag + "=";
		return lines.FindIndex(l => l.StartsWith(head, StringComparison.Ordinal));
	}

	static string Escape(string s)
	{
		return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r");
	}

	static string Unescape(string s)
	{
		StringBuilder sb = new StringBuilder(s.Length);
		for (int i = 0; i < s.Length; i++)
		{
			char c = s[i];
			if (c == '\\' && i + 1 < s.Length)
			{
				c = s[++i];
				if (c == 'n')
					c = '\n';
				else if (c == 'r')
					c = '\r';
			}
			sb.Append(c);
		}
		return sb.ToString();
	}
}
