// Stands in for the game engine's Resources: loads what the build output holds under Resources/.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>A GameObject is the prefab of that path in prefabs.txt (null, with an error logged, when it has
		/// no line); a TextAsset is the file Resources/path (with or without its extension); other assets (art)
		/// are blank placeholders named after the path. Loaded as Object, a path is a prefab if it has a line,
		/// else a Texture2D.</summary>
		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		public static Object Load(string path, Type type)
		{
			GameObject prefab = type == typeof(GameObject) || type == typeof(Object) ? Prefab.Load(path) : null;
			if (prefab != null || type == typeof(GameObject))
			{
				if (prefab == null)
				{
					Debug.LogError("No prefab at " + path);
				}
				return prefab;
			}
			if (type == typeof(TextAsset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
				string folder = Path.GetDirectoryName(file);
				file = File.Exists(file) ? file : Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(file) + ".*").FirstOrDefault() : null;
				return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
			}
			Object asset = (Object)Activator.CreateInstance(type == typeof(Object) ? typeof(Texture2D) : type, true);
			asset.name = path;
			return asset;
		}
	}
}
