/*
 * Counts down asynchronous prefab loads so callers can poll IsLoaded, spawns prefabs through
 * ResourceManager's pools, and remembers each spawn so Dispose can return it to its pool.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Daughters
{
	/// <summary>
	/// The effects of a screen: loads them, spawns them, and returns what it spawned on Dispose.
	/// </summary>
	public class UIEffectLoader
	{
		private readonly CategoryEnum category;

		private readonly List<GameObject> spawned = new List<GameObject>();

		private int loading;

		public UIEffectLoader(List<string> paths, CategoryEnum category)
		{
			this.category = category;
			this.loading = paths.Count;
			// ResourceManager calls back once per name in the next frame, so three paths take
			// loading from 3 to 0; an empty list leaves it at 0, so IsLoaded is true at once.
			ResourceManager.AddLoadRequest<GameObject>(paths, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, (type, name) => this.loading--);
		}

		public bool IsLoaded
		{
			get
			{
				return this.loading == 0;
			}
		}

		public GameObject Spawn(string path, Transform parent)
		{
			GameObject effect = ResourceManager.Spawn(path, parent, this.category);
			this.spawned.Add(effect);
			return effect;
		}

		public void Dispose()
		{
			foreach (GameObject effect in this.spawned)
			{
				ResourceManager.Unspawn(effect);
			}
			this.spawned.Clear();
		}
	}
}
