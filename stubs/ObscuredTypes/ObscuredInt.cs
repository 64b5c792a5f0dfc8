// Working replacement for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): an int kept XOR'd with a per-instance random key.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt : IEquatable<ObscuredInt>
	{
		readonly int key, hidden;

		ObscuredInt(int value)
		{
			key = Random.Shared.Next(1, int.MaxValue);
			hidden = value ^ key;
		}

		int Plain { get { return hidden ^ key; } }

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt value) { return value.Plain; }
		public static ObscuredInt operator ++(ObscuredInt value) { return new ObscuredInt(value.Plain + 1); }
		public static ObscuredInt operator --(ObscuredInt value) { return new ObscuredInt(value.Plain - 1); }
		public static bool operator ==(ObscuredInt a, ObscuredInt b) { return a.Plain == b.Plain; }
		public static bool operator !=(ObscuredInt a, ObscuredInt b) { return a.Plain != b.Plain; }

		public bool Equals(ObscuredInt other) { return Plain == other.Plain; }
		public override bool Equals(object obj) { return obj is ObscuredInt && Equals((ObscuredInt)obj); }
		public override int GetHashCode() { return Plain.GetHashCode(); }
		public override string ToString() { return Plain.ToString(); }
		public string ToString(string format) { return Plain.ToString(format); }
	}
}
