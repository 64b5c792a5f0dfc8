// Stand-in (plain) for the iGUI asset: the driver the Player and the tests use to find, click, set and show elements.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace iGUI
{
	public static class iGUIStandIn
	{
		internal static readonly List<iGUIRoot> roots = new List<iGUIRoot>();

		static List<iGUIRoot> Live() { roots.RemoveAll(r => !r); return roots; }

		public static iGUIElement Find(string name)
		{
			string cls = null;
			int dot = name.IndexOf('.');
			if (dot >= 0) { cls = name.Substring(0, dot); name = name.Substring(dot + 1); }
			iGUIElement found = null;
			foreach (iGUIRoot r in Live())
			{
				if (cls != null && (!r.code || r.code.GetType().Name != cls)) continue;
				foreach (iGUIElement e in r.elements)
					if (e && e.variableName == name)
					{
						if (r.enabled) return e;
						found ??= e;
					}
			}
			return found;
		}

		static string Blocked(iGUIElement e)
		{
			if (!e.enabled) return e.variableName + " is disabled";
			if (e.passive) return e.variableName + " is passive";
			iGUIRoot r = e.root;
			if (r && r != e && !r.enabled) return e.variableName + ": its root (" + Code(r) + ") is disabled";
			if (r && r != e && r.passive) return e.variableName + ": its root (" + Code(r) + ") is passive";
			return null;
		}

		static string Code(iGUIRoot r) { return r.code ? r.code.GetType().Name : r.variableName; }

		static bool Fire(iGUIElement e, string ev)
		{
			if (!e.handlers.TryGetValue(ev, out MethodInfo m)) return false;
			m.Invoke(m.IsStatic ? null : e.root.code, BindingFlags.DoNotWrapExceptions, null, new object[] { e }, null);
			return true;
		}

		static bool FireUp(iGUIElement e)
		{
			bool any = Fire(e, "ClickUp");
			if (e is iGUIButton b && b.clickUpCallback != null) { b.clickUpCallback(e); any = true; }
			return any;
		}

		public static string Click(string name)
		{
			iGUIElement e = Find(name);
			if (e == null) return "no element " + name;
			string why = Blocked(e);
			if (why != null) return why;
			bool any = Fire(e, "ClickDown");
			any |= Fire(e, "Click");
			any |= FireUp(e);
			return any ? null : e.variableName + " has no click handler";
		}

		public static string Down(string name)
		{
			iGUIElement e = Find(name);
			if (e == null) return "no element " + name;
			string why = Blocked(e);
			if (why != null) return why;
			e.pressed = true;
			Touches();
			Fire(e, "ClickDown");
			return null;
		}

		public static string Up(string name)
		{
			iGUIElement e = Find(name);
			if (e == null) return "no element " + name;
			e.pressed = false;
			Touches();
			string why = Blocked(e);
			if (why != null) return why;
			FireUp(e);
			return null;
		}

		public static bool IsPressed(iGUIElement e) { return e && e.pressed; }

		// A held element is a finger on the centre of its rect (Input.touches, y from the bottom).
		static void Touches()
		{
			List<Touch> t = new List<Touch>();
			foreach (iGUIRoot r in Live())
				foreach (iGUIElement e in r.elements)
					if (e && e.pressed) t.Add(new Touch { position = new Vector2(e.rect.x + e.rect.width / 2f, Screen.height - e.rect.y - e.rect.height / 2f) });
			Input.touches = t.ToArray();
		}

		public static string Set(string name, string value)
		{
			iGUIElement e = Find(name);
			if (e == null) return "no element " + name;
			string why = Blocked(e);
			if (why != null) return why;
			value ??= "";
			int n;
			switch (e)
			{
				case iGUITextfield t: t.value = value; break;
				case iGUITextarea t: t.value = value; break;
				case iGUIPasswordField t: t.value = value; break;
				case iGUIDropDownList d:
					if (!int.TryParse(value, out n)) return "not a number: " + value;
					d.selectedIndex = n; break;
				case iGUIIntHorizontalSlider s:
					if (!int.TryParse(value, out n)) return "not a number: " + value;
					s.value = n;
					Fire(e, "DragEnd");
					break;
				case iGUIProgressBar p:
					if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return "not a number: " + value;
					p.value = f;
					return null;
				default: return e.variableName + " is a " + Kind(e) + ", it takes no value";
			}
			Fire(e, "ValueChange");
			return null;
		}

		static string Kind(iGUIElement e) { return e.GetType().Name.Substring(4); }
		static string F(float f) { return f.ToString(CultureInfo.InvariantCulture); }
		static string Q(string s) { return "\"" + (s ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "") + "\""; }
		static string Tex(Texture t) { return t ? (string.IsNullOrEmpty(t.name) ? "?" : t.name) : null; }

		static string Value(iGUIElement e)
		{
			switch (e)
			{
				case iGUITextfield t: return "value=" + Q(t.value);
				case iGUITextarea t: return "value=" + Q(t.value);
				case iGUIPasswordField t: return "value=" + Q(t.value);
				case iGUIDropDownList d: return "selectedIndex=" + d.selectedIndex + (d.selectedIndex >= 0 && d.selectedIndex < d.options.Length && !string.IsNullOrEmpty(d.options[d.selectedIndex]?.text) ? " " + Q(d.options[d.selectedIndex].text) : "");
				case iGUIIntHorizontalSlider s: return "value=" + s.value + " max=" + s.max;
				case iGUIProgressBar p: return "value=" + F(p.value) + " max=" + F(p.max);
				default: return null;
			}
		}

		static string Line(iGUIElement e)
		{
			StringBuilder sb = new StringBuilder(e.variableName + " " + Kind(e));
			if (e is iGUIRoot r) sb.Append(" code=" + Code(r));
			string text = e.label != null ? e.label.text : null;
			if (!string.IsNullOrEmpty(text)) sb.Append(" " + Q(text));
			string img = Tex(e is iGUIImage i ? i.image : e.label?.image);
			if (img != null) sb.Append(" image=" + img);
			string v = Value(e);
			if (v != null) sb.Append(" " + v);
			if (e.opacity != 1f) sb.Append(" opacity=" + F(e.opacity));
			if (e.passive) sb.Append(" passive");
			return sb.ToString();
		}

		public static string Show(string nameOrNull)
		{
			if (!string.IsNullOrEmpty(nameOrNull))
			{
				iGUIElement e = Find(nameOrNull);
				if (e == null) return "no element " + nameOrNull;
				StringBuilder sb = new StringBuilder(e.variableName + " " + Kind(e));
				if (e.root) sb.Append(" root=" + Code(e.root) + (e.root.enabled ? "" : "(disabled)"));
				sb.Append(" enabled=" + e.enabled + " passive=" + e.passive + " opacity=" + F(e.opacity) + " scale=" + F(e.scale));
				sb.Append(" text=" + Q(e.label?.text) + " image=" + (Tex(e is iGUIImage i ? i.image : e.label?.image) ?? "-"));
				string v = Value(e);
				if (v != null) sb.Append(" " + v);
				if (e is iGUIIntHorizontalSlider s) sb.Append(" allowedMax=" + s.allowedMax);
				if (e is iGUIScrollView sv) sb.Append(" scrollPosition=(" + F(sv.scrollPosition.x) + "," + F(sv.scrollPosition.y) + ") area=(" + F(sv.areaWidth) + "," + F(sv.areaHeight) + ")");
				if (e is iGUIImage im && im.layer != 0) sb.Append(" layer=" + im.layer);
				sb.Append(" rect=(" + F(e.rect.x) + "," + F(e.rect.y) + "," + F(e.rect.width) + "," + F(e.rect.height) + ")");
				if (e.handlers.Count > 0) sb.Append(" handlers=" + string.Join(",", e.handlers.Keys));
				if (e.pressed) sb.Append(" pressed");
				return sb.ToString();
			}
			List<string> lines = new List<string>();
			foreach (iGUIRoot r in Live())
			{
				if (!r.enabled) continue;
				lines.Add(Line(r));
				foreach (iGUIElement e in r.elements)
					if (e && e != r && e.enabled && e is iGUIContainer) lines.Add(Line(e));
				foreach (iGUIElement e in r.elements)
					if (e && e != r && e.enabled && !(e is iGUIContainer) && (Value(e) != null || !string.IsNullOrEmpty(e.label?.text) || Tex(e is iGUIImage i ? i.image : e.label?.image) != null))
						lines.Add(Line(e));
			}
			return string.Join("\n", lines);
		}
	}
}
