// Stand-in (plain) for the Unity engine: the player loop (scene table, frames, message dispatch by reflection, deferred destroy, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class StandInScenes
	{
		static readonly SortedDictionary<int, KeyValuePair<string, Action>> s_scenes = new SortedDictionary<int, KeyValuePair<string, Action>>();

		public static void Register(int buildIndex, string name, Action build) { s_scenes[buildIndex] = new KeyValuePair<string, Action>(name, build); }

		internal static bool TryGet(int index, out string name, out Action build)
		{
			bool ok = s_scenes.TryGetValue(index, out KeyValuePair<string, Action> s);
			name = s.Key;
			build = s.Value;
			return ok;
		}

		internal static int IndexOf(string name)
		{
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> s in s_scenes)
				if (string.Equals(s.Value.Key, name, StringComparison.OrdinalIgnoreCase)) return s.Key;
			return -1;
		}
	}

	public static class StandInPlayer
	{
		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> s_pending = new List<MonoBehaviour>();
		internal static readonly List<Object> s_destroyQueue = new List<Object>();
		internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string, int), (MethodInfo, bool)> s_methods = new Dictionary<(Type, string, int), (MethodInfo, bool)>();
		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
		static int s_building, s_loadIndex = -1;
		static AsyncOperation s_loadOp;

		public static int Frame { get { return Time.frameCount; } }
		public static bool QuitRequested { get; internal set; }
		public static int ErrorCount { get; private set; }

		public static void LoadFirstScene() { LoadNow(0, false); }

		public static void RunFrame()
		{
			WWW.StandInWaitIdle(30000);
			Time.Advance();
			Input.NextFrame();
			Network.StandInPoll();
			PhotonNetwork.StandInPoll();
			int n = s_behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour b = s_behaviours[i];
				if (!b.m_started && Runnable(b)) { b.m_started = true; Call(b, "Start"); }
			}
			Pass("FixedUpdate");
			Physics.StandInStep(Time.deltaTime);
			Pass("Update");
			for (int i = 0; i < s_coroutines.Count; i++)
			{
				Coroutine c = s_coroutines[i];
				if (c.Alive && c.m_frame != Time.frameCount && c.Ready) c.Step();
			}
			s_coroutines.RemoveAll(c => !c.Alive);
			Pass("LateUpdate");
			Pass("OnGUI");
			ProcessDestroys();
			if (s_loadIndex >= 0)
			{
				int index = s_loadIndex;
				AsyncOperation op = s_loadOp;
				s_loadIndex = -1;
				s_loadOp = null;
				LoadNow(index, true);
				if (op != null) op.isDone = true;
			}
		}

		public static void Build(Action build)
		{
			s_building++;
			try { build?.Invoke(); }
			catch (Exception e) { Report(e, "scene build"); }
			finally { s_building--; }
			if (s_building > 0) return;
			while (s_pending.Count > 0)
			{
				MonoBehaviour[] list = s_pending.ToArray();
				s_pending.Clear();
				foreach (MonoBehaviour b in list) Awake(b);
			}
		}

		public static void Reset()
		{
			foreach (GameObject g in s_objects)
			{
				g.m_destroyed = true;
				foreach (Component c in g.m_components) c.m_destroyed = true;
			}
			s_objects.Clear();
			s_behaviours.Clear();
			s_pending.Clear();
			s_destroyQueue.Clear();
			s_coroutines.Clear();
			s_building = 0;
			s_loadIndex = -1;
			s_loadOp = null;
			QuitRequested = false;
			ErrorCount = 0;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			Time.Reset();
			Input.Reset();
			Resources.Reset();
			Network.StandInReset();
		}

		/// <summary>
		/// A GameObject where no live behaviour has the method just yields false here, whereas
		/// Unity's SendMessage by default logs an error when nothing receives the message.
		/// </summary>
		public static bool SendMessage(GameObject target, string methodName, params object[] args)
		{
			bool any = false;
			foreach (Component c in target.m_components.ToArray())
				if (c is MonoBehaviour mb && IsLive(mb)) any |= Call(mb, methodName, args);
			return any;
		}

		public static void SendToAll(string methodName, params object[] args)
		{
			foreach (MonoBehaviour b in s_behaviours.ToArray())
				if (b.m_awoken && IsLive(b)) Call(b, methodName, args);
		}

		internal static AsyncOperation RequestLoad(int index, string name)
		{
			if (!StandInScenes.TryGet(index, out _, out _))
			{
				Error("Level '" + name + "' (" + index + ") couldn't be loaded because it has not been added to the build settings.");
				return new AsyncOperation();
			}
			s_loadIndex = index;
			return s_loadOp = new AsyncOperation();
		}

		static void LoadNow(int index, bool unload)
		{
			if (!StandInScenes.TryGet(index, out string name, out Action build)) { Error("No scene " + index); return; }
			if (unload)
			{
				foreach (GameObject g in s_objects.ToArray())
					if (!g.m_destroyed && g.transform.m_parent == null && !g.m_dontDestroy) DestroyNow(g);
				ProcessDestroys();
			}
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			Build(build);
			if (unload) SendToAll("OnLevelWasLoaded", index);
		}

		internal static bool IsLive(MonoBehaviour b) { return !b.m_destroyed && b.m_gameObject != null && !b.m_gameObject.m_template; }
		static bool Runnable(MonoBehaviour b) { return b.m_awoken && b.m_enabled && IsLive(b); }

		static void Pass(string message)
		{
			int n = s_behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour b = s_behaviours[i];
				if (b.m_started && Runnable(b)) Call(b, message);
			}
		}

		internal static void Added(MonoBehaviour b)
		{
			s_behaviours.Add(b);
			if (s_building > 0) s_pending.Add(b);
			else Awake(b);
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.m_awoken || !IsLive(b)) return;
			b.m_awoken = true;
			Call(b, "Awake");
			if (b.m_enabled && IsLive(b)) Call(b, "OnEnable");
		}

		internal static void Unlist(GameObject g)
		{
			g.m_template = true;
			s_objects.Remove(g);
			foreach (Component c in g.m_components)
				if (c is MonoBehaviour mb) { s_behaviours.Remove(mb); s_pending.Remove(mb); }
			foreach (Transform child in g.transform.m_children) Unlist(child.m_gameObject);
		}

		static void ProcessDestroys()
		{
			while (s_destroyQueue.Count > 0)
			{
				Object[] list = s_destroyQueue.ToArray();
				s_destroyQueue.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			s_objects.RemoveAll(g => g.m_destroyed);
			s_behaviours.RemoveAll(b => b.m_destroyed);
		}

		static void DestroyNow(Object o)
		{
			if (o.m_destroyed || o is Transform) return;
			if (o is GameObject g)
			{
				foreach (Component c in g.m_components.ToArray()) DestroyComponent(c);
				foreach (Transform child in g.transform.m_children.ToArray()) DestroyNow(child.m_gameObject);
				g.transform.m_parent?.m_children.Remove(g.transform);
				g.transform.m_destroyed = true;
				g.m_destroyed = true;
			}
			else if (o is Component comp)
			{
				DestroyComponent(comp);
				comp.m_gameObject?.m_components.Remove(comp);
			}
			else o.m_destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_destroyed || c is Transform) return;
			if (c is MonoBehaviour mb && mb.m_awoken && IsLive(mb))
			{
				if (mb.m_enabled) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			c.m_destroyed = true;
		}

		internal static bool Call(MonoBehaviour b, string name, params object[] args)
		{
			Type t = b.GetType();
			if (!s_methods.TryGetValue((t, name, args.Length), out (MethodInfo m, bool withArgs) found))
			{
				found = (null, false);
				for (Type x = t; x != null && x != typeof(MonoBehaviour) && found.m == null; x = x.BaseType)
					foreach (MethodInfo m in x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name || m.IsGenericMethodDefinition) continue;
						int count = m.GetParameters().Length;
						if (count == args.Length) { found = (m, count > 0); break; }
						if (count == 0 && found.m == null) found = (m, false);
					}
				s_methods[(t, name, args.Length)] = found;
			}
			if (found.m == null) return false;
			try
			{
				object r = found.m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, found.withArgs ? args : null, null);
				if (r is IEnumerator e) b.StartCoroutine(e);
			}
			catch (Exception e) { Report(e, t.Name + "." + name); }
			return true;
		}

		internal static Type FindType(string name)
		{
			if (s_types.TryGetValue(name, out Type found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType("UnityEngine." + name) ?? a.GetType(name);
				if (t != null && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
			}
			return s_types[name] = found;
		}

		internal static void Report(Exception e, string where) { Error(where + ": " + e); }
		internal static void Error(string message) { ErrorCount++; Console.Error.WriteLine(message); }
	}
}
