// Working replacement for the JSONOutStream writer: builds one JSON object of string values.
using System.Text;

public class JSONOutStream
{
	readonly StringBuilder sb = new StringBuilder("{");
	bool empty = true, ended;

	public JSONOutStream Content(string key, string value)
	{
		if (!empty)
			sb.Append(',');
		empty = false;
		Quote(key);
		sb.Append(':');
		if (value == null)
			sb.Append("null");
		else
			Quote(value);
		return this;
	}

	public JSONOutStream End()
	{
		if (!ended)
			sb.Append('}');
		ended = true;
		return this;
	}

	public string Serialize()
	{
		End();
		return sb.ToString();
	}

	void Quote(string s)
	{
		sb.Append('"');
		foreach (char c in s)
		{
			if (c == '"' || c == '\\')
				sb.Append('\\').Append(c);
			else if (c < ' ')
				sb.Append("\\u").Append(((int)c).ToString("x4"));
			else
				sb.Append(c);
		}
		sb.Append('"');
	}
}
