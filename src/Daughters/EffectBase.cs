using System;

using UnityEngine;

namespace Daughters
{
	/// <summary>
	/// Plays a named animation of an effect object; its owner ticks it with Update and LateUpdate. A
	/// run of loopCount plays ends the animation and calls onEnd, unless it loops.
	/// </summary>
	public abstract class EffectBase
	{
		protected int loopCount = 1;

		private Animation animation;

		private bool isLoop;

		private int played;

		private Action onEnd;

		public GameObject Target { get; private set; }

		public void Play(string animationName, bool isLoop = false, Action onEnd = null)
		{
			this.isLoop = isLoop;
			this.onEnd = onEnd;
			this.played = 0;
			this.Target.SetActive(true);
			this.animation.Play(animationName);
		}

		public void Update()
		{
			if (this.animation != null && this.animation.clip != null)
			{
				this.animation.time += Time.deltaTime;
			}
		}

		public void LateUpdate()
		{
			if (this.animation == null || this.animation.clip == null || this.animation.time < this.animation.length)
			{
				return;
			}
			this.animation.time -= this.animation.length;
			if (this.isLoop || ++this.played < this.loopCount)
			{
				return;
			}
			this.animation.Stop();
			Action end = this.onEnd;
			this.onEnd = null;
			this.OnEnd(end);
		}

		/// <summary>
		/// Stops the animation and drops the callback; the object stays with whoever holds it.
		/// </summary>
		public virtual void Dispose()
		{
			if (this.animation != null)
			{
				this.animation.Stop();
			}
			this.animation = null;
			this.onEnd = null;
		}

		/// <summary>
		/// The animation has ended: runs the callback that Play was given.
		/// </summary>
		protected virtual void OnEnd(Action onEnd)
		{
			if (onEnd != null)
			{
				onEnd();
			}
		}

		protected void SetTarget(GameObject target)
		{
			this.Target = target;
			this.animation = target.GetComponent<Animation>();
		}
	}
}
