using System;

using Daughters;

using UnityEngine;

public static class LoadTextureHelper
{
	/// <summary>
	/// The image, loaded at once when it was not loaded before.
	/// </summary>
	public static Texture2D Get(string path, CategoryEnum category)
	{
		ResourceManager.AddLoadRequest<Texture2D>(path, PriorityEnum.Synchronous, LifeTimeEnum.OnLevelChange, null);
		return ResourceManager.Get<Texture2D>(path, category);
	}

	public static void Load(string path, Action onLoaded)
	{
		ResourceManager.AddLoadRequest<Texture2D>(path, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, (type, name) => onLoaded());
	}
}
