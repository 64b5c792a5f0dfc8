// Stand-in (Unity player): where the player keeps its data and finds the Resources folder.
// GAME_DATA_DIR sets Application.persistentDataPath; Resources/ is found upward from the
// working directory or the program's folder.
using System;
using System.IO;

namespace UnityEngine
{
	public static class StandInSettings
	{
		static string s_data, s_res;

		public static string DataDir
		{
			get
			{
				if (s_data == null)
				{
					s_data = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
					if (string.IsNullOrEmpty(s_data))
						s_data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".carbattle");
					Directory.CreateDirectory(s_data);
				}
				return s_data;
			}
			set { s_data = value; if (value != null) Directory.CreateDirectory(value); }
		}

		public static string ResourcesDir
		{
			get
			{
				if (s_res == null)
					s_res = FindUp(Directory.GetCurrentDirectory()) ?? FindUp(AppContext.BaseDirectory);
				return s_res;
			}
			set { s_res = value; }
		}

		static string FindUp(string dir)
		{
			for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
			{
				string p = Path.Combine(d.FullName, "Resources");
				if (File.Exists(Path.Combine(p, "GameBase.bytes")) || Directory.Exists(Path.Combine(p, "xml")))
					return p;
			}
			return null;
		}
	}
}
