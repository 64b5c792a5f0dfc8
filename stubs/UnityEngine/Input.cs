// Stand-in (plain) for the Unity engine: Input (no device; tests and the Player set touches, mouse, tilt and keys), Touch, KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> s_next = new HashSet<KeyCode>(), s_now = new HashSet<KeyCode>();
		static readonly bool[] s_mouse = new bool[3];

		public static Touch[] touches { get; set; } = new Touch[0];
		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }

		public static bool GetMouseButton(int button) { return button >= 0 && button < s_mouse.Length && s_mouse[button]; }
		public static bool GetKeyDown(KeyCode key) { return s_now.Contains(key); }

		public static void HoldKey(KeyCode key) { s_next.Add(key); }
		public static void SetMouseButton(int button, bool held) { s_mouse[button] = held; }

		internal static void NextFrame()
		{
			s_now.Clear();
			s_now.UnionWith(s_next);
			s_next.Clear();
		}

		internal static void Reset()
		{
			s_now.Clear();
			s_next.Clear();
			System.Array.Clear(s_mouse, 0, s_mouse.Length);
			touches = new Touch[0];
			mousePosition = default(Vector3);
			acceleration = default(Vector3);
		}
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
	}

	public enum KeyCode
	{
		None = 0,
		M = 109
	}
}
