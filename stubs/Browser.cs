// Stands in for the device's web browser: keeps the last URL opened.
public static class Browser
{
	/// <summary>Stand-in only: the URL last handed to Application.OpenURL.</summary>
	public static string LastOpened { get; private set; }

	internal static void Open(string url)
	{
		LastOpened = url;
	}
}
