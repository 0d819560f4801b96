// Stands in for the game engine's SerializeField: marks a field that the prefab sets.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
