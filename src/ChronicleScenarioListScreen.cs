/*
 * Opens the scenario list of a chronicle. Show asks the scene manager for the prefab with a fade
 * under PreBattle, and once the prefab exists it passes the chronicle to Setup, which only stores
 * it.
 */
using Daughters;

using DataModel;

using UnityEngine;

public class ChronicleScenarioListScreen : UISceneNode
{
	public IChronicle Chronicle { get; private set; }

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.ButtonClose;
		}
	}

	public static void Show(IChronicle chronicle)
	{
		UISceneManager.Instance.AddScreen("Prefabs/Chronicle/ChronicleScenarioListScreen", new TransitionFade(), CategoryEnum.PreBattle, delegate(GameObject go)
		{
			go.GetComponent<ChronicleScenarioListScreen>().Setup(chronicle);
		});
	}

	public void Setup(IChronicle chronicle)
	{
		Chronicle = chronicle;
	}
}
