using System;

using Daughters;

using UnityEngine;

public static class LoadTextureHelper
{
	public static Texture2D Get(string path, CategoryEnum category)
	{
		return ResourceManager.Get<Texture2D>(path, category);
	}

	public static void Load(string path, Action onLoaded)
	{
		ResourceManager.AddLoadRequest<Texture2D>(path, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, (type, name) => onLoaded());
	}
}
