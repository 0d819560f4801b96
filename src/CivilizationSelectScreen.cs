/*
 * Opens the civilization selection prefab with the transition and category the caller passes. The
 * creation callback hands the trigger to Setup, which stores it. The screen requests no scene
 * attributes.
 */
using Daughters;

using UnityEngine;

public class CivilizationSelectScreen : UISceneNode
{
	public CivilizationUIHelper.Trigger Trigger { get; private set; }

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.None;
		}
	}

	public static void Show(CivilizationUIHelper.Trigger trigger, UISceneTransition transition, CategoryEnum category)
	{
		UISceneManager.Instance.AddScreen("Prefabs/Startup/CivilizationSelectScreen", transition, category, delegate(GameObject go)
		{
			go.GetComponent<CivilizationSelectScreen>().Setup(trigger);
		});
	}

	public void Setup(CivilizationUIHelper.Trigger trigger)
	{
		Trigger = trigger;
	}
}
