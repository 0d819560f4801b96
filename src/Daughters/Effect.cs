using System;

using UnityEngine;

namespace Daughters
{
	/// <summary>
	/// An effect spawned from its prefab; unless IsAutoDispose is turned off, it returns itself when
	/// its animation has played its loop count.
	/// </summary>
	public class Effect : EffectBase
	{
		private readonly string path;

		private readonly CategoryEnum category;

		public Effect(string path, CategoryEnum category)
		{
			this.path = path;
			this.category = category;
			this.IsAutoDispose = true;
		}

		public bool IsAutoDispose { get; set; }

		public Transform CachedTransform
		{
			get
			{
				return this.Target.transform;
			}
		}

		public void Spawn(Transform parent)
		{
			this.SetTarget(ResourceManager.Spawn(this.path, parent, this.category));
		}

		public void SetLoopCount(int count)
		{
			this.loopCount = count;
		}

		public override void Dispose()
		{
			base.Dispose();
			ResourceManager.Unspawn(this.Target);
		}

		protected override void OnEnd(Action onEnd)
		{
			base.OnEnd(onEnd);
			if (this.IsAutoDispose)
			{
				this.Dispose();
			}
		}
	}
}
