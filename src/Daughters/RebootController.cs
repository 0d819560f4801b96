using UnityEngine;

namespace Daughters
{
	public class RebootController
	{
		/// <summary>
		/// Starts the game over: every object, coroutine and loaded asset goes, and a new Game boots; the
		/// flag (true at the one call) means nothing here.
		/// </summary>
		public static void Execute(bool flag)
		{
			Player.Reset();
			ResourceManager.Clear();
			new GameObject("Game").AddComponent<Game>();
		}
	}
}
