using Daughters;

public static class Utility
{
	private static readonly string[] Suffixes = { "B", "KB", "MB", "GB", "TB" };

	/// <summary>
	/// A count of bytes in the largest unit that keeps it at 1 or more, with one decimal at most:
	/// 1572864 gives "1.5 MB".
	/// </summary>
	public static string ReadableSuffixes(long bytesPerSecond)
	{
		double value = bytesPerSecond;
		int suffix = 0;
		for (; value >= 1024 && suffix < Suffixes.Length - 1; suffix++)
		{
			value /= 1024;
		}
		return value.ToString("0.#") + " " + Suffixes[suffix];
	}

	/// <summary>
	/// Leaves the screens of the current scene for the home scene.
	/// </summary>
	public static void MoveTopHome()
	{
		Game.Instance.ChangeScene(SceneName.Home, true);
	}
}
