// Working replacement for PreviewLabs.PlayerPrefs: values kept as "key=value" lines in playerprefs.txt under StandInSettings.DataDir, written on each set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		public static void SetInt(string key, int value)
		{
			string path = Path.Combine(UnityEngine.StandInSettings.DataDir, "playerprefs.txt");
			List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
			string head = key + "=";
			int i = lines.FindIndex(l => l.StartsWith(head, StringComparison.Ordinal));
			if (i >= 0)
				lines[i] = head + value;
			else
				lines.Add(head + value);
			File.WriteAllLines(path, lines, new UTF8Encoding(false));
		}
	}
}
