/*
 * Pushes the Joga prefab as a fading Opening screen with no attributes.
 */
using Daughters;

public class Joga : UISceneNode
{
	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.None;
		}
	}

	public static void Show()
	{
		UISceneManager.Instance.AddScreen("Prefabs/Startup/Joga", new TransitionFade(), CategoryEnum.Opening);
	}
}
