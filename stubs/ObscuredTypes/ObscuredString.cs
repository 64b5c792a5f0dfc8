// Working replacement for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): a string kept as chars XOR'd with a per-instance random key; default is null.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredString : IEquatable<ObscuredString>
	{
		readonly char key;
		readonly char[] hidden;

		ObscuredString(string value)
		{
			key = (char)Random.Shared.Next(1, char.MaxValue);
			hidden = value == null ? null : Xor(value.ToCharArray(), key);
		}

		static char[] Xor(char[] chars, char key)
		{
			for (int i = 0; i < chars.Length; i++)
				chars[i] = (char)(chars[i] ^ key);
			return chars;
		}

		string Plain { get { return hidden == null ? null : new string(Xor((char[])hidden.Clone(), key)); } }

		public static implicit operator ObscuredString(string value) { return new ObscuredString(value); }
		public static implicit operator string(ObscuredString value) { return value.Plain; }
		public static bool operator ==(ObscuredString a, ObscuredString b) { return string.Equals(a.Plain, b.Plain); }
		public static bool operator !=(ObscuredString a, ObscuredString b) { return !string.Equals(a.Plain, b.Plain); }

		public bool Equals(ObscuredString other) { return string.Equals(Plain, other.Plain); }
		public override bool Equals(object obj) { return obj is ObscuredString && Equals((ObscuredString)obj); }
		public override int GetHashCode() { string s = Plain; return s == null ? 0 : s.GetHashCode(); }
		public override string ToString() { return Plain ?? string.Empty; }
	}
}
