// Stands in for the game engine's Application: opening a URL hands it to the browser stand-in.
namespace UnityEngine
{
	public static class Application
	{
		public static void OpenURL(string url)
		{
			Browser.Open(url);
		}
	}
}
