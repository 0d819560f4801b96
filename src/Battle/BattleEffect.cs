namespace Battle
{
	using System;
	using UnityEngine;

	/// <summary>
	/// A pooled effect object. Its animation runs length seconds with the frame step, over again
	/// while loop is on; Dispose returns it to the pool.
	/// </summary>
	public class BattleEffect : MonoBehaviour
	{
		public float length = 1f;

		public bool loop = true;

		protected float playTime;

		internal Action onEnd;

		private bool playing;

		private Renderer[] renderers;

		public GameObject Target
		{
			get
			{
				return this.gameObject;
			}
		}

		public Transform CachedTransform
		{
			get
			{
				return this.transform;
			}
		}

		public Renderer[] Renderers
		{
			get
			{
				return this.renderers ?? (this.renderers = this.GetComponentsInChildren<Renderer>(true));
			}
		}

		public bool IsPause { get; protected set; }

		/// <summary>
		/// Starts, or goes on after Pause; a finished run starts over.
		/// </summary>
		public void Play()
		{
			if (this.playTime >= this.length)
			{
				this.playTime = 0f;
			}
			this.playing = true;
			this.IsPause = false;
		}

		public void Pause()
		{
			this.IsPause = true;
		}

		public void Stop()
		{
			this.playing = this.IsPause = false;
			this.playTime = 0f;
		}

		public void Dispose()
		{
			this.Stop();
			this.onEnd = null;
			if (ResourceManager.IsContainsUsed(this.gameObject))
			{
				ResourceManager.Unspawn(this.gameObject);
			}
		}

		private void Update()
		{
			if (!this.playing || this.IsPause)
			{
				return;
			}
			this.playTime += Time.deltaTime;
			if (this.playTime < this.length)
			{
				return;
			}
			if (this.loop)
			{
				this.playTime %= this.length;
				return;
			}
			this.playing = false;
			if (this.onEnd != null)
			{
				this.onEnd();
			}
		}
	}
}
