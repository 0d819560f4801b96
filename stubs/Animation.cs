// Stands in for the game engine's legacy Animation component: plays a named clip of the effect art
// (a placeholder, each clip length seconds long) at the time its owner sets.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public float length = 1f;

		public float time;

		/// <summary>The clip playing, or null when stopped.</summary>
		public string clip { get; private set; }

		public void Play(string name)
		{
			this.clip = name;
			this.time = 0f;
		}

		public void Stop()
		{
			this.clip = null;
		}
	}
}
