/*
 * Opens the service-out notice as a strong dialog, with a dialog transition, in the Opening
 * category.
 */
using Daughters;

using DataModel;

using UnityEngine;

public class ServiceOutDialog : UISceneNode
{
	public override string Name
	{
		get
		{
			return "ServiceOutDialog";
		}
	}

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.StrongDialog;
		}
	}

	public static void Show()
	{
		UISceneManager.Instance.AddScreen("Prefabs/ServiceOut/ServiceOutDialog", new TransitionDialog(), Daughters.CategoryEnum.Opening);
	}
}
