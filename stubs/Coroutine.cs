// Stands in for the game engine's Coroutine: a routine that a MonoBehaviour runs across frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		private readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();

		private readonly MonoBehaviour owner;

		private object waitingFor;

		private float resumeTime;

		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routines.Push(routine);
		}

		// Runs the routine to its next yield, unless what it waits for is not over; false once it has ended
		// (or its owner is destroyed or inactive).
		internal bool Resume()
		{
			if (this.owner == null || !this.owner.gameObject.activeInHierarchy)
			{
				return !(this.done = true);
			}
			if (Time.time < this.resumeTime || (this.waitingFor is Coroutine other && !other.done))
			{
				return true;
			}
			while (this.routines.Count > 0)
			{
				IEnumerator routine = this.routines.Peek();
				if (!routine.MoveNext())
				{
					this.routines.Pop();
					continue;
				}
				this.waitingFor = routine.Current;
				if (this.waitingFor is IEnumerator nested)
				{
					this.routines.Push(nested);
					continue;
				}
				this.resumeTime = this.waitingFor is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
				if (!(this.waitingFor is Coroutine coroutine && coroutine.done))
				{
					return true;
				}
			}
			return !(this.done = true);
		}
	}
}
