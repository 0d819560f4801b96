/*
 * Opens the tier dialog as a layered screen, so the screen under it stays shown.
 */
using Daughters;

public class WorldMapTierDialog : UISceneNode
{
	public static void Show()
	{
		UISceneManager.Instance.AddScreen("Prefabs/WorldMap/WorldMapTierDialog", new TransitionDialog(), CategoryEnum.PreBattle);
	}
}
