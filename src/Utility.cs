using Daughters;

public static class Utility
{
	/// <summary>
	/// Leaves the screens of the current scene for the home scene.
	/// </summary>
	public static void MoveTopHome()
	{
		Game.Instance.ChangeScene(SceneName.Home, true);
	}
}
