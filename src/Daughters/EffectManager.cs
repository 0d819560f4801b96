using System;
using System.Collections.Generic;

namespace Daughters
{
	/// <summary>
	/// Loads the effects that a screen plays.
	/// </summary>
	public class EffectManager
	{
		private static readonly EffectManager instance = new EffectManager();

		public static EffectManager Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Hands over the loader at once; it is loaded once every path has come.
		/// </summary>
		public void Load(List<string> paths, CategoryEnum category, Action<UIEffectLoader> onLoaded)
		{
			onLoaded(new UIEffectLoader(paths, category));
		}
	}
}
