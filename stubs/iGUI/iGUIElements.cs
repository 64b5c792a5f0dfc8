// Stand-in (plain) for the iGUI asset: the element types; setters store state, nothing renders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace iGUI
{
	public delegate void iGUIEventCallback(iGUIElement caller);

	public class iGUIElement : MonoBehaviour
	{
		public string variableName = "";
		public new bool enabled { get; set; } = true;
		public bool passive;
		public float opacity = 1f;
		public GUIContent label = new GUIContent("", (Texture)null);
		public Color labelColor = Color.white;
		public Color color = Color.white;
		public GUIStyle style = NewStyle();
		public float dynamicFontSize;
		public Rect rect;
		internal float scale = 1f;
		internal iGUIRoot root;
		internal bool pressed;
		internal readonly Dictionary<string, MethodInfo> handlers = new Dictionary<string, MethodInfo>();

		static GUIStyle NewStyle()
		{
			GUIStyle s = new GUIStyle();
			s.normal ??= new GUIStyleState(); s.hover ??= new GUIStyleState(); s.active ??= new GUIStyleState();
			s.onNormal ??= new GUIStyleState(); s.onHover ??= new GUIStyleState(); s.onActive ??= new GUIStyleState();
			return s;
		}

		public void setEnabled(bool b) { enabled = b; }
		public void setOpacity(float o) { opacity = o; }
		public void setScale(float s) { scale = s; }
		public void setColor(Color c) { color = c; }
		public void setDynamicFontSize(float s) { dynamicFontSize = s; }
		public void setPosition(Vector2 p) { rect = new Rect(p.x, p.y, rect.width, rect.height); }
		public void setWidth(float w) { rect = new Rect(rect.x, rect.y, w, rect.height); }
		public void setHeight(float h) { rect = new Rect(rect.x, rect.y, rect.width, h); }
		public void refreshRect() { }
		public Rect getAbsoluteRect() { return rect; }
	}

	public class iGUIContainer : iGUIElement { }
	public class iGUILabel : iGUIElement { }
	public class iGUISwitch : iGUIElement { }
	public class iGUICheckboxGroup : iGUIElement { }

	public class iGUIButton : iGUIElement
	{
		public iGUIEventCallback clickUpCallback;
		public void setLabelColor(Color c) { labelColor = c; }
	}

	public class iGUIImage : iGUIElement
	{
		public Texture image;
		public int layer;
		internal float rotation;
		public void setRotation(float r) { rotation = r; }
		public void fadeTo(float o, float time) { opacity = o; }
		public void scaleTo(float s, float time) { scale = s; }
	}

	public class iGUIProgressBar : iGUIElement
	{
		public float value;
		public float max = 1f;
	}

	public class iGUIScrollView : iGUIElement
	{
		public Vector2 scrollPosition;
		internal float areaWidth, areaHeight;
		public Rect getAbsoluteRectNonScaled() { return rect; }
		public void scrollToTop() { scrollPosition.y = 0f; }
		public void scrollToBottom() { scrollPosition.y = Math.Max(0f, areaHeight - rect.height); }
		public void setAreaHeight(float h) { areaHeight = h; }
		public void setAreaWidth(float w) { areaWidth = w; }
		public void setVerticalScrollPosition(float y) { scrollPosition.y = y; }
	}

	public class iGUITextfield : iGUIElement
	{
		public string value = "";
		public void focus() { }
	}

	public class iGUITextarea : iGUIElement { public string value = ""; }
	public class iGUIPasswordField : iGUIElement { public string value = ""; }

	public class iGUIDropDownList : iGUIElement
	{
		public int selectedIndex;
		public GUIContent[] options = NewOptions();
		static GUIContent[] NewOptions()
		{
			GUIContent[] o = new GUIContent[20];
			for (int i = 0; i < o.Length; i++) o[i] = new GUIContent("", (Texture)null);
			return o;
		}
	}

	public class iGUIIntHorizontalSlider : iGUIElement
	{
		public int value;
		public int max = 1;
		public int allowedMax = 1;
		public void setValueSilent(int v) { value = v; }
	}
}
