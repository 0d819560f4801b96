/*
 * Pushes a strong dialog that writes a ResourceSet's food, wood, stone and gold, a title and a
 * message into labels. The close button and the back key take the same path: they pop the dialog
 * and then run onClosed.
 */
using System;

using DataModel;

using Daughters;

using UnityEngine;

/// <summary>
/// Offers to buy resources: shows the amounts asked for; closing it runs the callback.
/// </summary>
public class SimpleBuyingDialog : UISceneNode
{
	[SerializeField]
	private UILabel titleLabel;

	[SerializeField]
	private UILabel messageLabel;

	[SerializeField]
	private UILabel foodLabel;

	[SerializeField]
	private UILabel woodLabel;

	[SerializeField]
	private UILabel stoneLabel;

	[SerializeField]
	private UILabel goldLabel;

	private Action onClosed;

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.StrongDialog;
		}
	}

	public static void ShowResource(ResourceSet resource, Action onClosed, string title, string message, bool isShortage)
	{
		UISceneManager.Instance.AddScreen("Prefabs/Common/SimpleBuyingDialog", new TransitionDialog(), CategoryEnum.Default, delegate(GameObject go)
		{
			// Runs once the prefab instance exists; the delegate holds the arguments until then.
			go.GetComponent<SimpleBuyingDialog>().Setup(resource, onClosed, title, message);
		});
	}

	public void Setup(ResourceSet resource, Action onClosed, string title, string message)
	{
		foodLabel.text = resource.Food.ToString();
		woodLabel.text = resource.Wood.ToString();
		stoneLabel.text = resource.Stone.ToString();
		goldLabel.text = resource.Gold.ToString();
		titleLabel.text = title;
		messageLabel.text = message;
		this.onClosed = onClosed;
	}

	public void OnCloseButtonClick()
	{
		// Pops this dialog first, so onClosed runs with the screen below it on top.
		UISceneManager.Instance.RemoveScreen(false);
		if (onClosed != null)
		{
			onClosed();
		}
	}

	public override void OnBackKey()
	{
		OnCloseButtonClick();
	}
}
