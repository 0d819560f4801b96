// Stands in for the game engine's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}
}
