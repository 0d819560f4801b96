// Stands in for the game engine's Renderer: a component that draws when enabled.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}
}
