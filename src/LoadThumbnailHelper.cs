using System;
using System.Collections.Generic;

using Daughters;

using UnityEngine;

/// <summary>
/// Loads the thumbnail atlases: the common one, and the hero and commander ones when asked.
/// </summary>
public static class LoadThumbnailHelper
{
	/// <summary>
	/// onLoaded runs once every atlas is there, at once when all are loaded already.
	/// </summary>
	public static void Load(Action onLoaded, bool withHero = true, bool withCommander = true)
	{
		List<string> paths = new List<string> { "Prefabs/Atlas/ui-ThumbnailAtlas" };
		if (withHero)
		{
			paths.Add("Prefabs/Atlas/ui-HeroThumbnailAtlas");
		}
		if (withCommander)
		{
			paths.Add("Prefabs/Atlas/ui-CommanderThumbnailAtlas");
		}
		paths.RemoveAll(path => ResourceManager.ReserveIfContains(path));
		int left = paths.Count;
		if (left == 0)
		{
			onLoaded();
			return;
		}
		ResourceManager.AddLoadRequest<GameObject>(paths, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, (type, name) =>
		{
			if (--left == 0)
			{
				onLoaded();
			}
		});
	}
}
