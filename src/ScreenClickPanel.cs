using System;

using Daughters;

using UnityEngine;

/// <summary>
/// A full-screen panel over the screens below: a tap (or back) while its button is on calls
/// OnScreenClick; OnScreenActive is called when it has come in.
/// </summary>
public class ScreenClickPanel : UISceneNode
{
	private bool buttonEnable;

	public Action OnScreenClick { get; set; }

	public Action OnScreenActive { get; set; }

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.Overlay;
		}
	}

	public static void Show(UISceneTransition transition, CategoryEnum category, Action<ScreenClickPanel> onCreated)
	{
		UISceneManager.Instance.AddScreen("Prefabs/Common/ScreenClickPanel", transition, category, delegate(GameObject go)
		{
			onCreated(go.GetComponent<ScreenClickPanel>());
		});
	}

	public void SetButtonEnable(bool enable)
	{
		buttonEnable = enable;
	}

	public void OnClick()
	{
		if (buttonEnable && OnScreenClick != null)
		{
			OnScreenClick();
		}
	}

	public override void OnBackKey()
	{
		OnClick();
	}

	/// <summary>
	/// Removes the panel, when the stack has not already removed it.
	/// </summary>
	public void Close()
	{
		if (UISceneManager.Instance.Top == this)
		{
			UISceneManager.Instance.RemoveScreen(false);
		}
	}

	protected override void OnActive()
	{
		base.OnActive();
		if (OnScreenActive != null)
		{
			OnScreenActive();
		}
	}
}
