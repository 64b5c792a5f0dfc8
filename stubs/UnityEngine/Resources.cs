// Stand-in (plain) for the Unity engine: Resources.Load (text assets from Resources/, registered prefabs, placeholder art and sound) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<string, Object> s_placeholders = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

		public static void RegisterPrefab(string path, GameObject prefab)
		{
			StandInPlayer.Unlist(prefab);
			s_prefabs[path] = prefab;
		}

		/// <summary>
		/// A path that matches no text asset or prefab gives a placeholder 4x4 texture here, where
		/// Unity gives null for a missing asset.
		/// </summary>
		public static Object Load(string path) { return Text(path) ?? (Object)Prefab(path) ?? Placeholder(path, typeof(Texture2D)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(Object)) return Load(path);
			if (systemTypeInstance == typeof(TextAsset)) return Text(path);
			if (systemTypeInstance == typeof(GameObject)) return Prefab(path);
			if (systemTypeInstance == typeof(Texture) || systemTypeInstance == typeof(Texture2D)) return Placeholder(path, typeof(Texture2D));
			if (systemTypeInstance == typeof(AudioClip)) return Placeholder(path, typeof(AudioClip));
			return null;
		}

		static GameObject Prefab(string path) { return s_prefabs.TryGetValue(path, out GameObject g) && g ? g : null; }

		static Object Placeholder(string path, Type type)
		{
			string key = type.Name + ":" + path;
			if (!s_placeholders.TryGetValue(key, out Object o) || !o)
			{
				o = type == typeof(AudioClip) ? (Object)new AudioClip() : new Texture2D(4, 4);
				o.name = path;
				s_placeholders[key] = o;
			}
			return o;
		}

		static TextAsset Text(string path)
		{
			string root = StandInSettings.ResourcesDir;
			if (root == null) return null;
			string dir = Path.GetDirectoryName(Path.Combine(root, path)), name = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			foreach (string ext in new[] { ".xml", ".txt", ".bytes" })
				foreach (string file in Directory.GetFiles(dir))
					if (string.Equals(Path.GetFileName(file), name + ext, StringComparison.OrdinalIgnoreCase))
						return new TextAsset(name, File.ReadAllText(file));
			return null;
		}

		internal static void Reset() { s_prefabs.Clear(); s_placeholders.Clear(); }
	}

	public class TextAsset : Object
	{
		public string text { get; }

		internal TextAsset(string name, string text) { m_name = name; this.text = text; }

		public override string ToString() { return text; }
	}
}
