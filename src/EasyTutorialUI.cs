/*
 * Preload methods start an asynchronous texture load ahead of the matching Show. Show then reads
 * the texture through LoadTextureHelper.Get, which loads it on the spot if it is not there yet.
 * Images are named as bundle|asset strings taken from constants or built from an event id.
 */
using System;

using Daughters;

using DataModel;

using UnityEngine;

/// <summary>
/// A one-page tutorial over the screen, its image loaded beforehand; each is shown to the player once,
/// and a tap closes it.
/// </summary>
public class EasyTutorialUI : UISceneNode
{
	private const string BattleImage = "ui-tutorial-battle.unity3d|ui-tutorial-battle";

	private const string WorldMapImage = "ui-tutorial-worldmap.unity3d|ui-tutorial-worldmap";

	[SerializeField]
	private UITexture image;

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.Overlay;
		}
	}

	public static void PreloadBattle(Action onLoaded)
	{
		LoadTextureHelper.Load(BattleImage, onLoaded);
	}

	public static void PreloadEvent(int easyTutorialId, Action onLoaded)
	{
		LoadTextureHelper.Load(EventImage(easyTutorialId), onLoaded);
	}

	public static void PreloadWorldMap(Action onLoaded)
	{
		LoadTextureHelper.Load(WorldMapImage, onLoaded);
	}

	public static void ShowEventTutorial(int easyTutorialId)
	{
		Show(EventImage(easyTutorialId));
	}

	public static void ShowWorldMap()
	{
		Show(WorldMapImage);
	}

	public void OnClick()
	{
		UISceneManager.Instance.RemoveScreen(false);
	}

	private static void Show(string imagePath)
	{
		// When Add returns false because the path is already recorded, no screen is pushed, so the
		// image path is the once-only key.
		if (Model.Instance.TutorialModel.ShownEasyTutorials.Add(imagePath))
		{
			UISceneManager.Instance.AddScreen("Prefabs/Tutorial/EasyTutorialUI", new TransitionOverlayFade(), CategoryEnum.PreBattle, delegate(GameObject go)
			{
				go.GetComponent<EasyTutorialUI>().image.mainTexture = LoadTextureHelper.Get(imagePath, CategoryEnum.PreBattle);
			});
		}
	}

	private static string EventImage(int easyTutorialId)
	{
		// The id is zero-padded to three digits in both parts: id 7 gives
		// ui-tutorial-event007.unity3d|ui-tutorial-event007.
		return string.Format("ui-tutorial-event{0:000}.unity3d|ui-tutorial-event{0:000}", easyTutorialId);
	}
}
