using UnityEngine;

namespace Daughters
{
	/// <summary>
	/// An effect on an object that is already there (spawned by its owner).
	/// </summary>
	public class AlreadyExistEffect : EffectBase
	{
		public AlreadyExistEffect(GameObject go)
		{
			this.SetTarget(go);
		}
	}
}
