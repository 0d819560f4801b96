namespace Battle
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Calls OnComplete once, time seconds after CountStart, while its GameObject is active.
	/// </summary>
	public class SecondsLaterCallback : MonoBehaviour
	{
		public float time;

		public Action OnComplete;

		private bool counting;

		public void CountStart()
		{
			this.counting = true;
		}

		private void Update()
		{
			if (!this.counting)
			{
				return;
			}
			this.time -= Time.deltaTime;
			if (this.time > 0f)
			{
				return;
			}
			this.counting = false;
			if (this.OnComplete != null)
			{
				this.OnComplete();
			}
		}
	}
}
