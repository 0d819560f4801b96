using System.Collections;

using UnityEngine;

namespace Daughters
{
	/// <summary>
	/// Runs routines as coroutines of its owner (the Game object).
	/// </summary>
	public class CoroutineLauncher
	{
		private readonly MonoBehaviour owner;

		public CoroutineLauncher(MonoBehaviour owner)
		{
			this.owner = owner;
		}

		public void Launch(IEnumerator routine)
		{
			owner.StartCoroutine(routine);
		}
	}
}
