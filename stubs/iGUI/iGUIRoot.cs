// Stand-in (plain) for the iGUI asset: the root that binds a code class's element fields and handlers by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace iGUI
{
	public class iGUIRoot : iGUIElement
	{
		public bool dynamicFontResizing;
		internal MonoBehaviour code;
		internal readonly List<iGUIElement> elements = new List<iGUIElement>();
		internal static readonly string[] Events = { "ClickDown", "Click", "ClickUp", "ValueChange", "DragEnd" };

		static iGUIElement Add<T>(GameObject g) where T : iGUIElement { return g.AddComponent<T>(); }

		public void Bind(MonoBehaviour code)
		{
			this.code = code;
			root = this;
			elements.Clear();
			iGUIStandIn.roots.Remove(this);
			iGUIStandIn.roots.Add(this);
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			MethodInfo add = typeof(iGUIRoot).GetMethod(nameof(Add), BindingFlags.NonPublic | BindingFlags.Static);
			for (Type t = code.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(all))
				{
					if (f.IsLiteral || f.IsInitOnly || !typeof(iGUIElement).IsAssignableFrom(f.FieldType)) continue;
					iGUIElement e;
					if (f.FieldType == typeof(iGUIRoot))
					{
						e = this;
						if (string.IsNullOrEmpty(variableName)) variableName = f.Name;
					}
					else
					{
						GameObject go = new GameObject(f.Name);
						go.transform.parent = transform;
						e = (iGUIElement)add.MakeGenericMethod(f.FieldType).Invoke(null, new object[] { go });
						e.variableName = f.Name;
						e.root = this;
					}
					f.SetValue(f.IsStatic ? null : code, e);
					if (!elements.Contains(e)) elements.Add(e);
				}
			Dictionary<string, iGUIElement> byName = new Dictionary<string, iGUIElement>();
			foreach (iGUIElement e in elements) { e.handlers.Clear(); byName.TryAdd(e.variableName, e); }
			foreach (MethodInfo m in code.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			{
				int u = m.Name.LastIndexOf('_');
				ParameterInfo[] ps = m.GetParameters();
				if (u > 0 && ps.Length == 1 && Array.IndexOf(Events, m.Name.Substring(u + 1)) >= 0
					&& byName.TryGetValue(m.Name.Substring(0, u), out iGUIElement e) && ps[0].ParameterType.IsAssignableFrom(e.GetType()))
					e.handlers.TryAdd(m.Name.Substring(u + 1), m);
			}
		}
	}
}
