// Stand-in (plain) for the Unity engine: Component, Behaviour (enabled) and MonoBehaviour (coroutines, print).
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject?.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public T GetComponent<T>() { return m_gameObject == null ? default(T) : m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject?.GetComponent(type); }
		public T GetComponentInChildren<T>() { return m_gameObject == null ? default(T) : m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_gameObject == null ? new T[0] : m_gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (this is MonoBehaviour mb && mb.m_awoken && StandInPlayer.IsLive(mb))
					StandInPlayer.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			co.Step();
			if (!co.m_done) StandInPlayer.s_coroutines.Add(co);
			return co;
		}
	}
}
