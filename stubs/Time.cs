// Stands in for the game engine's Time: the clock that Player.Step advances.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static int frameCount { get; internal set; }
	}
}
