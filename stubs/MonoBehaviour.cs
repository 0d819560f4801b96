// Stands in for the game engine's MonoBehaviour: a script whose Awake, Start, Update and LateUpdate
// the player loop (Player) calls by name, and which runs coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield; Player.Step resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			if (coroutine.Resume())
			{
				Player.coroutines.Add(coroutine);
			}
			return coroutine;
		}
	}
}
