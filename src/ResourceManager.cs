using System;
using System.Collections;
using System.Collections.Generic;

using Daughters;

using UnityEngine;

using Object = UnityEngine.Object;

/// <summary>
/// Loads assets by name (a name "bundle.unity3d|asset" is an asset of an asset bundle), keeps them
/// until Clear, and spawns prefabs from pools.
/// </summary>
public static class ResourceManager
{
	private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

	private static readonly Dictionary<string, Stack<GameObject>> pools = new Dictionary<string, Stack<GameObject>>();

	private static readonly Dictionary<GameObject, string> used = new Dictionary<GameObject, string>();

	/// <summary>
	/// Loads an asset of any type: a prefab when there is one of that name, else art.
	/// </summary>
	public static void AddLoadRequest(string name, PriorityEnum priority, LifeTimeEnum lifeTime, Action<Type, string> onLoaded = null)
	{
		AddLoadRequest<Object>(new[] { name }, priority, lifeTime, onLoaded);
	}

	public static void AddLoadRequest<T>(string name, PriorityEnum priority, LifeTimeEnum lifeTime, Action<Type, string> onLoaded) where T : Object
	{
		AddLoadRequest<T>(new[] { name }, priority, lifeTime, onLoaded);
	}

	/// <summary>
	/// Synchronous loads and calls back at once; Asynchronous in the next frame; a call back per name.
	/// </summary>
	public static void AddLoadRequest<T>(IList<string> names, PriorityEnum priority, LifeTimeEnum lifeTime, Action<Type, string> onLoaded) where T : Object
	{
		IEnumerator load = Load(names, typeof(T), priority == PriorityEnum.Asynchronous, onLoaded);
		if (priority == PriorityEnum.Asynchronous)
		{
			UISceneManager.Instance.StartCoroutine(load);
		}
		else
		{
			load.MoveNext();
		}
	}

	public static T Get<T>(string name, CategoryEnum category = CategoryEnum.Default) where T : Object
	{
		Object asset;
		assets.TryGetValue(name, out asset);
		return asset as T;
	}

	/// <summary>
	/// True when the asset is already loaded; it stays loaded.
	/// </summary>
	public static bool ReserveIfContains(string name, CategoryEnum? category = null)
	{
		return assets.ContainsKey(name);
	}

	/// <summary>
	/// A copy of the prefab (loaded at once when it is not), from its pool when one is free.
	/// </summary>
	public static GameObject Spawn(string name, Transform parent, CategoryEnum category)
	{
		if (!assets.ContainsKey(name))
		{
			AddLoadRequest<GameObject>(name, PriorityEnum.Synchronous, LifeTimeEnum.Short, null);
		}
		Stack<GameObject> pool;
		GameObject go = pools.TryGetValue(name, out pool) && pool.Count > 0 ? pool.Pop() : Object.Instantiate((GameObject)assets[name]);
		go.transform.parent = parent;
		go.SetActive(true);
		used[go] = name;
		return go;
	}

	public static void Unspawn(GameObject go)
	{
		string name = used[go];
		used.Remove(go);
		go.SetActive(false);
		go.transform.parent = null;
		if (!pools.ContainsKey(name))
		{
			pools[name] = new Stack<GameObject>();
		}
		pools[name].Push(go);
	}

	public static bool IsContainsUsed(GameObject go)
	{
		return used.ContainsKey(go);
	}

	/// <summary>
	/// Forgets every asset, pool and spawned object, for a reboot.
	/// </summary>
	public static void Clear()
	{
		assets.Clear();
		pools.Clear();
		used.Clear();
	}

	private static IEnumerator Load(IList<string> names, Type type, bool nextFrame, Action<Type, string> onLoaded)
	{
		if (nextFrame)
		{
			yield return null;
		}
		foreach (string name in names)
		{
			if (!assets.ContainsKey(name))
			{
				assets[name] = Resources.Load(name, type);
			}
			if (onLoaded != null)
			{
				onLoaded(type, name);
			}
		}
	}
}
