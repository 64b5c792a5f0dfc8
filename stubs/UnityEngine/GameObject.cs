// Stand-in (plain) for the Unity engine: GameObject (components, tags, find, Unity 4 shortcuts, SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_dontDestroy, m_template;
		readonly Transform m_transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			m_name = name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			StandInPlayer.s_objects.Add(this);
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		internal GameObject Root { get { Transform t = m_transform; while (t.m_parent != null) t = t.m_parent; return t.m_gameObject; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			Type t = StandInPlayer.FindType(className);
			if (t == null) { Debug.Log("AddComponent: class '" + className + "' not found"); return null; }
			return AddComponent(t);
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return m_transform;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_gameObject = this;
			m_components.Add(c);
			if (c is MonoBehaviour mb && !m_template) StandInPlayer.Added(mb);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_components)
				if (!c.m_destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			Component[] all = GetComponentsInChildren(typeof(T));
			return all.Length > 0 ? (T)(object)all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			Component[] all = GetComponentsInChildren(typeof(T));
			T[] result = new T[all.Length];
			Array.Copy(all, result, all.Length);
			return result;
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(m_transform, type, found);
			return found.ToArray();
		}

		static void Collect(Transform t, Type type, List<Component> found)
		{
			foreach (Component c in t.m_gameObject.m_components)
				if (!c.m_destroyed && type.IsInstanceOfType(c)) found.Add(c);
			foreach (Transform child in t.m_children) Collect(child, type, found);
		}

		public void SendMessage(string methodName) { StandInPlayer.SendMessage(this, methodName); }
		public void SendMessage(string methodName, object value) { StandInPlayer.SendMessage(this, methodName, value); }

		/// <summary>
		/// Only an exact name matches here; Unity's Find also accepts a hierarchy path with '/' and
		/// finds only active objects.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in StandInPlayer.s_objects)
				if (!g.m_destroyed && g.m_name == name) return g;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in StandInPlayer.s_objects)
				if (!g.m_destroyed && g.tag == tag) found.Add(g);
			return found.ToArray();
		}
	}
}
