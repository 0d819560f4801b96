/*
 * Pushes the dominance information screen as a fading PreBattle screen and gives the new instance
 * the dominance and its data, which it only stores.
 */
using Daughters;

using DataModel;

using UnityEngine;

public class DominanceInformationScreen : UISceneNode
{
	public IDominance Dominance { get; private set; }

	public IBaseDominanceData DominanceData { get; private set; }

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.ButtonClose;
		}
	}

	public static void Show(IDominance dominance, IBaseDominanceData dominanceData)
	{
		UISceneManager.Instance.AddScreen("Prefabs/Dominance/DominanceInformationScreen", new TransitionFade(), CategoryEnum.PreBattle, delegate(GameObject go)
		{
			// Runs once the prefab instance exists; the delegate holds both arguments until then.
			go.GetComponent<DominanceInformationScreen>().Setup(dominance, dominanceData);
		});
	}

	public void Setup(IDominance dominance, IBaseDominanceData dominanceData)
	{
		Dominance = dominance;
		DominanceData = dominanceData;
	}
}
