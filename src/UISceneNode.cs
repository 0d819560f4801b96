using System;

using Daughters;

using UnityEngine;

/// <summary>
/// A screen of the UISceneManager stack; the manager calls OnShowing when it is shown, OnActive when
/// its transition has ended, OnHidden when a screen covers it or it is removed, then OnUnspawn.
/// </summary>
public class UISceneNode : MonoBehaviour
{
	protected Action buttonCloseOverride;

	internal UISceneTransition transition;

	internal bool hidden;

	public virtual string Name
	{
		get
		{
			return GetType().Name;
		}
	}

	public virtual UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.None;
		}
	}

	public CategoryEnum Category { get; internal set; }

	internal bool IsLayered
	{
		get
		{
			return transition.layered || (Attributes & (UISceneAttributes.StrongDialog | UISceneAttributes.Overlay)) != 0;
		}
	}

	public virtual void OnUnspawn()
	{
	}

	/// <summary>
	/// Does what the header's close button does; a strong dialog stays until its own buttons close it,
	/// and the scene's root screen stays.
	/// </summary>
	public virtual void OnBackKey()
	{
		if ((Attributes & UISceneAttributes.StrongDialog) == 0 && this != UISceneManager.Instance.Root)
		{
			Close();
		}
	}

	internal void Close()
	{
		if (buttonCloseOverride != null)
		{
			buttonCloseOverride();
		}
		else
		{
			UISceneManager.Instance.RemoveScreen(true);
		}
	}

	internal void Show()
	{
		hidden = false;
		gameObject.SetActive(true);
		OnShowing();
	}

	internal void Activate()
	{
		OnActive();
	}

	internal void Hide()
	{
		if (!hidden)
		{
			hidden = true;
			OnHidden();
			gameObject.SetActive(false);
		}
	}

	protected virtual void Awake()
	{
	}

	protected virtual void OnShowing()
	{
	}

	protected virtual void OnActive()
	{
	}

	protected virtual void OnHidden()
	{
	}
}
