// Stand-in (plain) for the Unity engine: UnityEngine.Object (truthiness, Destroy, Instantiate, Find, DontDestroyOnLoad).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal string m_name = "";
		internal bool m_destroyed;

		public string name
		{
			get { return this is Component c && c.m_gameObject != null ? c.m_gameObject.m_name : m_name; }
			set { if (this is Component c && c.m_gameObject != null) c.m_gameObject.m_name = value; else m_name = value; }
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj) { if (obj) StandInPlayer.s_destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			// This marks the root of the object's hierarchy even when the target is a child,
			// whereas Unity accepts only root GameObjects and warns without keeping a child.
			GameObject g = target as GameObject ?? (target as Component)?.m_gameObject;
			if (g != null) g.Root.m_dontDestroy = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in StandInPlayer.s_objects)
			{
				if (g.m_destroyed) continue;
				if (type.IsInstanceOfType(g)) found.Add(g);
				foreach (Component c in g.m_components)
					if (!c.m_destroyed && type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original) { return Clone(original, false, default(Vector3), default(Quaternion)); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, true, position, rotation); }

		static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.m_gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			if (source == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.m_destroyed = false;
				copy.m_name = original.m_name + "(Clone)";
				FixFields(copy, map);
				return copy;
			}
			GameObject root = CloneTree(source, null, map);
			root.m_name = source.m_name + "(Clone)";
			List<MonoBehaviour> made = new List<MonoBehaviour>();
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Value is Component c && !(c is Transform))
				{
					FixFields(c, map);
					if (c is MonoBehaviour mb) made.Add(mb);
				}
			Transform t = root.transform;
			t.m_localPosition = place ? position : source.transform.position;
			t.m_localRotation = place ? rotation : source.transform.rotation;
			foreach (MonoBehaviour mb in made) StandInPlayer.Added(mb);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.m_name);
			g.tag = src.tag;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.m_localPosition = src.transform.m_localPosition;
			g.transform.m_localRotation = src.transform.m_localRotation;
			if (parent != null) { g.transform.m_parent = parent; parent.m_children.Add(g.transform); }
			foreach (Component c in src.m_components)
			{
				if (c is Transform || c.m_destroyed) continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.m_destroyed = false;
				copy.m_gameObject = g;
				if (copy is MonoBehaviour mb) { mb.m_awoken = false; mb.m_started = false; }
				g.m_components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.m_children.ToArray())
				CloneTree(child.m_gameObject, g.transform, map);
			return g;
		}

		static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

		static void FixFields(object copy, Dictionary<Object, Object> map)
		{
			Type type = copy.GetType();
			if (!s_fields.TryGetValue(type, out FieldInfo[] fields))
			{
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
				s_fields[type] = fields = list.ToArray();
			}
			foreach (FieldInfo f in fields)
			{
				object v = f.GetValue(copy);
				if (v is Object o) { if (map.TryGetValue(o, out Object n)) f.SetValue(copy, n); }
				else if (v is Array a)
				{
					Array b = (Array)a.Clone();
					if (b.Rank == 1 && !b.GetType().GetElementType().IsValueType)
						for (int i = 0; i < b.Length; i++)
							if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object n)) b.SetValue(n, i);
					f.SetValue(copy, b);
				}
				else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
				{
					IList b = (IList)Activator.CreateInstance(v.GetType());
					foreach (object e in l) b.Add(e is Object eo && map.TryGetValue(eo, out Object n) ? n : e);
					f.SetValue(copy, b);
				}
			}
		}
	}
}
