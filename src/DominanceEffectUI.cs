using System;

using Daughters;

using DataModel;

using UnityEngine;

/// <summary>
/// The dominance event's start effect over the screen; a tap or back closes it and runs onEnd.
/// </summary>
public class DominanceEffectUI : UISceneNode
{
	private const string BackgroundPath = "ui-bg-dominance-start.unity3d|ui-bg-dominance-start";

	[SerializeField]
	private UITexture background;

	private Action onEnd;

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.Overlay;
		}
	}

	public static void Preload(IDominance dominance, Action onLoaded)
	{
		LoadTextureHelper.Load(BackgroundPath, onLoaded);
	}

	/// <summary>
	/// The start effect is shown once: the client marks the event's start as shown, as the server
	/// does when it has sent it.
	/// </summary>
	public static void Show(Action onEnd)
	{
		((Dominance)Model.Instance.D.DominanceService.Dominance).StartEffect = false;
		UISceneManager.Instance.AddScreen("Prefabs/Dominance/DominanceEffectUI", new TransitionOverlayFade(), CategoryEnum.PreBattle, delegate(GameObject go)
		{
			DominanceEffectUI screen = go.GetComponent<DominanceEffectUI>();
			screen.background.mainTexture = LoadTextureHelper.Get(BackgroundPath, CategoryEnum.PreBattle);
			screen.onEnd = onEnd;
		});
	}

	public void OnClick()
	{
		UISceneManager.Instance.RemoveScreen(false);
		Action end = this.onEnd;
		this.onEnd = null;
		if (end != null)
		{
			end();
		}
	}

	public override void OnBackKey()
	{
		this.OnClick();
	}
}
