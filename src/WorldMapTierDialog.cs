using Daughters;

public class WorldMapTierDialog : UISceneNode
{
	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.StrongDialog;
		}
	}

	public static void Show()
	{
		UISceneManager.Instance.AddScreen("Prefabs/WorldMap/WorldMapTierDialog", new TransitionDialog(), CategoryEnum.PreBattle);
	}
}
