using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Daughters;

using DataModelImplements;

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
	/// Copies the bundle files from the asset server (its address is in Resources/asset_server.txt,
	/// relative to the program's folder unless absolute) into the cache folder, a file a frame.
	/// onProgress gets speed (bytes a second), bytes done, total bytes, files done and files failed,
	/// once at the start and after each file; a file that fails counts its bytes as done, so that the
	/// last call has bytes done equal to the total.
	/// </summary>
	public static void DownloadAssetBundles(ICollection<string> fileList, Action<long, long, long, long, long> onProgress)
	{
		Game.Instance.Launcher.Launch(Download(fileList, onProgress));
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

	private static IEnumerator Download(ICollection<string> fileList, Action<long, long, long, long, long> onProgress)
	{
		Uri server = new Uri(new Uri(Application.dataPath), Resources.Load<TextAsset>("asset_server").text.Trim());
		Directory.CreateDirectory(Application.temporaryCachePath);
		long totalBytes = fileList.Sum(G.assetbundleMRepos.GetSize);
		long currentBytes = 0L, doneFiles = 0L, failedFiles = 0L;
		float start = Time.time;
		onProgress(0L, 0L, totalBytes, 0L, 0L);
		foreach (string file in fileList)
		{
			WWW www = new WWW(new Uri(server, file).AbsoluteUri);
			yield return www;
			if (www.error == null)
			{
				File.WriteAllBytes(Path.Combine(Application.temporaryCachePath, file), www.bytes);
				doneFiles++;
			}
			else
			{
				failedFiles++;
			}
			currentBytes += G.assetbundleMRepos.GetSize(file);
			onProgress((long)(currentBytes / (Time.time - start)), currentBytes, totalBytes, doneFiles, failedFiles);
		}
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
