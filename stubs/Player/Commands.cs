// Stand-in (Unity player): the typed command loop (frames, click, down, up, set, key, tilt, show, scene, quit).
using System;
using System.IO;
using iGUI;
using UnityEngine;

namespace Player
{
	public static class Commands
	{
		public static void Run(TextReader input, TextWriter output)
		{
			string line;
			while (!StandInPlayer.QuitRequested && (line = input.ReadLine()) != null)
			{
				line = StripComment(line).Trim();
				if (line.Length == 0) continue;
				int sp = line.IndexOf(' ');
				string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
				if (cmd == "quit") return;
				try { Write(output, Execute(cmd, rest)); }
				catch (Exception e) { output.WriteLine("error: " + cmd + ": " + e.Message); }
			}
		}

		static string Execute(string cmd, string rest)
		{
			switch (cmd)
			{
				case "frames":
					int n = rest.Length == 0 ? 1 : int.Parse(rest);
					for (int i = 0; i < n && !StandInPlayer.QuitRequested; i++) StandInPlayer.RunFrame();
					return null;
				case "click": return iGUIStandIn.Click(rest);
				case "down": return iGUIStandIn.Down(rest);
				case "up": return iGUIStandIn.Up(rest);
				case "set":
					int sp = rest.IndexOf(' ');
					return iGUIStandIn.Set(sp < 0 ? rest : rest.Substring(0, sp), sp < 0 ? "" : rest.Substring(sp + 1));
				case "key": Input.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); return null;
				case "tilt":
					float[] v = Array.ConvertAll(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries), x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture));
					Input.acceleration = new Vector3(v[0], v[1], v[2]);
					return null;
				case "show": return iGUIStandIn.Show(rest.Length == 0 ? null : rest);
				case "scene": return Application.loadedLevel + " " + Application.loadedLevelName;
				default: return "unknown command: " + cmd;
			}
		}

		static string StripComment(string line)
		{
			for (int i = 0; i < line.Length; i++)
				if (line[i] == '#' && (i == 0 || char.IsWhiteSpace(line[i - 1]))) return line.Substring(0, i);
			return line;
		}

		static void Write(TextWriter output, string text)
		{
			if (!string.IsNullOrEmpty(text)) output.WriteLine(text.TrimEnd('\r', '\n'));
		}
	}
}
