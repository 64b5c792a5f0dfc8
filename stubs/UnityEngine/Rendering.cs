// Stand-in (plain) for the Unity engine: renderers, materials, camera, light, fog, textures' base class, GUI style values and silent audio.
using System;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
		public Vector2 texelSize { get { return new Vector2(width > 0 ? 1f / width : 0f, height > 0 ? 1f / height : 0f); } }
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component
	{
		Material m_material;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// This returns the stored material itself and creates a blank one only when none is set,
		/// whereas Unity's material getter hands out a per-renderer copy of the shared material.
		/// </summary>
		public Material material { get { return m_material ??= new Material(); } set { m_material = value; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Transform t = transform;
			Vector3 p = t == null ? position : Quaternion.Inverse(t.rotation) * (position - t.position);
			float w = Screen.width, h = Screen.height;
			float ty = (float)Math.Tan(fieldOfView * Math.PI / 360.0), tx = ty * w / h;
			float z = Math.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
			return new Vector3((p.x / (z * tx) + 1f) * 0.5f * w, (p.y / (z * ty) + 1f) * 0.5f * h, p.z);
		}
	}

	public class Light : Behaviour { }

	public sealed class RenderSettings : Object
	{
		public static bool fog { get; set; }
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static float fogDensity { get; set; } = 0.01f;
		public static Color fogColor { get; set; } = Color.gray;
	}

	public class GUIContent
	{
		public string text { get; set; } = "";
		public Texture image { get; set; }

		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public GUIStyleState hover { get; set; } = new GUIStyleState();
		public GUIStyleState active { get; set; } = new GUIStyleState();
		public GUIStyleState onNormal { get; set; } = new GUIStyleState();
		public GUIStyleState onHover { get; set; } = new GUIStyleState();
		public GUIStyleState onActive { get; set; } = new GUIStyleState();
		public TextAnchor alignment { get; set; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public sealed class AudioClip : Object
	{
		public float length { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_playing;
		float m_start;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get { return m_playing && clip != null && (loop || Time.time < m_start + clip.length); } }

		public void Play() { m_playing = true; m_start = Time.time; }
		public void Stop() { m_playing = false; }
	}
}
