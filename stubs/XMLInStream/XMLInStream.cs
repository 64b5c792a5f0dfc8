// Working replacement for the XMLInStream reader: lists and reads XML elements through System.Xml.
using System;
using System.Globalization;
using System.Xml;

public class XMLInStream
{
	readonly XmlElement node;

	public XMLInStream(string xmlText)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xmlText.Trim('\uFEFF', ' ', '\t', '\r', '\n'));
		node = doc.DocumentElement;
	}

	XMLInStream(XmlElement element) { node = element; }

	public XMLInStream List(string tag, Action<XMLInStream> onEach)
	{
		foreach (XmlNode child in node.ChildNodes)
			if (child is XmlElement && child.Name == tag)
				onEach(new XMLInStream((XmlElement)child));
		return this;
	}

	public XMLInStream Content(string childTag, out string value)
	{
		XmlElement child = node[childTag];
		value = child == null ? string.Empty : child.InnerText;
		return this;
	}

	public XMLInStream Content(string childTag, out int value)
	{
		string text;
		Content(childTag, out text);
		value = ToInt(text);
		return this;
	}

	public XMLInStream Content(string childTag, out float value)
	{
		string text;
		Content(childTag, out text);
		value = ToFloat(text);
		return this;
	}

	public XMLInStream Attribute(string attrName, out string value)
	{
		value = node.GetAttribute(attrName);
		return this;
	}

	public XMLInStream Attribute(string attrName, out int value)
	{
		value = ToInt(node.GetAttribute(attrName));
		return this;
	}

	public XMLInStream Attribute(string attrName, out float value)
	{
		value = ToFloat(node.GetAttribute(attrName));
		return this;
	}

	static int ToInt(string text)
	{
		int v;
		return int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
	}

	static float ToFloat(string text)
	{
		float v;
		return float.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f;
	}
}
