// Stand-in (plain) for the Unity engine: the attributes the scripts put on fields and methods.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute { }
}
