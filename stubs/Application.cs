// Stands in for the game engine's Application: opening a URL hands it to the browser stand-in; the
// program's folder holds its data, and a folder in it serves as the local cache.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string dataPath
		{
			get { return AppContext.BaseDirectory; }
		}

		public static string temporaryCachePath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Cache"); }
		}

		public static void OpenURL(string url)
		{
			Browser.Open(url);
		}
	}
}
