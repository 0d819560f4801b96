/*
 * Shows a full-screen overlay for a world-map milestone: conquest unlocked, campaign all cleared,
 * or campaign all completed. Each static Show method preloads its background and the title effect
 * prefab through the loading indicator, then adds the screen. The spawn callback calls the
 * matching Setup variant, which stores the text keys and end callback and then builds the view in
 * Setup. OnActive wraps the spawned title object in an effect that Update and LateUpdate drive
 * each frame. A tap or the back key removes the screen and runs the callback once.
 */
using System;
using UnityEngine;
using DataModel;
using Daughters;

public class WorldMapEffectUI : UISceneNode
{
	#region Attributes

	public override UISceneAttributes Attributes { get { return UISceneAttributes.Overlay; } }

	#endregion

	#region Serialized members

	[SerializeField]
	private UIButtonAOE tapButton;

	[SerializeField]
	private UILabel tapButtonLabel;

	[SerializeField]
	private UITexture backgroundTexture;

	[SerializeField]
	private UILabel textAreaLabel;

	[SerializeField]
	private Transform windowTitleParent;

	/// <summary>
	/// Localization keys set by the Setup variant and read by Setup; titleKey goes onto every label
	/// inside the title effect.
	/// </summary>
	private string titleKey;
	private string descriptionKey;
	private string tapKey;
	private string backgroundPath;
	/// <summary>
	/// Spawned in Setup and handed back to ResourceManager in OnUnspawn; titleEffect wraps it once
	/// the screen becomes active.
	/// </summary>
	private GameObject titleEffectGO;
	private EffectBase titleEffect;

	/// <summary>
	/// Runs at most once per display, because OnScreenTapped clears it after invoking it.
	/// </summary>
	private System.Action endCallback;

	#endregion

	// for MonoBehaviour

	private void Update()
	{
		// titleEffect exists only between OnActive and OnUnspawn, so frames outside that span do
		// nothing.
		if (titleEffect == null)
		{
			return;
		}

		titleEffect.Update();
	}

	private void LateUpdate()
	{
		if (titleEffect == null)
		{
			return;
		}

		titleEffect.LateUpdate();
	}

	#region Events

	public static void ShowAsyncUnlocked(System.Action endCallback)
	{
		// The same path goes to the preload command and to the setup lambda, so Setup fetches
		// exactly the texture the command loaded.
		string backgroundPath = "ui-bg-conquest-unlock.unity3d|ui-bg-conquest-unlock";
		var command = new PreloadCommand(backgroundPath);

		AddScreen(command, (script) =>
		{
			script.SetupAsyncUnlocked(backgroundPath, endCallback);
		});
	}

	public static void ShowCampaignAllCleared(System.Action endCallback)
	{
		string backgroundPath = "ui-bg-campaign-clear.unity3d|ui-bg-campaign-clear";
		var command = new PreloadCommand(backgroundPath);

		AddScreen(command, (script) =>
		{
			script.SetupCampaignAllCleared(backgroundPath, endCallback);
		});
	}

	public static void ShowCampaignAllCompleted(System.Action endCallback)
	{
		string backgroundPath = "ui-bg-campaign-clear-complete.unity3d|ui-bg-campaign-clear-complete";
		var command = new PreloadCommand(backgroundPath);

		AddScreen(command, (script) =>
		{
			script.SetupCampaignAllCompleted(backgroundPath, endCallback);
		});
	}

	public void OnScreenTapped()
	{
		// The screen is removed before the callback runs, so anything the callback opens appears
		// after this overlay is gone.
		UISceneManager.Instance.RemoveScreen(false);
		if (this.endCallback != null)
		{
			this.endCallback();
			// Cleared so that a second tap or a back key press does not run the callback again.
			this.endCallback = null;
		}
	}

	public override void OnBackKey()
	{
		OnScreenTapped();
	}

	public override void OnUnspawn()
	{
		// Clearing both references also stops Update and LateUpdate from driving the effect.
		ResourceManager.Unspawn(titleEffectGO);
		titleEffectGO = null;
		titleEffect = null;
		base.OnUnspawn();
	}

	protected override void OnActive()
	{
		base.OnActive();
		// Depends on Setup having already spawned titleEffectGO.
		this.titleEffect = new AlreadyExistEffect(titleEffectGO);
		this.titleEffect.Play("bt009_anim");
	}

	#endregion

	#region Implementation

	private static void AddScreen(ILoadingIndicatorCommand command, Action<WorldMapEffectUI> callback)
	{
		Action completed = () =>
		{
			// Runs only after the preload command reports done; the spawned object's component is
			// passed to the caller's setup lambda.
			UISceneManager.Instance.AddScreen("Prefabs/WorldMap/WorldMapEffectUI", new TransitionOverlayFade(), CategoryEnum.PreBattle, go => callback(go.GetComponent<WorldMapEffectUI>()), false, false);
		};

		UISceneManager.Instance.ProcessLoadingIndicatorCommand(command, completed, true);
	}

	private void Initialize(string backgroundPath, System.Action endCallback)
	{
		this.backgroundPath = backgroundPath;
		this.endCallback = endCallback;
	}

	private void SetupAsyncUnlocked(string backgroundPath, System.Action endCallback)
	{
		Initialize(backgroundPath, endCallback);
		this.titleKey       = "CONQUEST_UNLOCK_TITLE";
		this.descriptionKey = "CONQUEST_UNLOCK_TEXT";
		this.tapKey         = "LEAGUE_DIRECTION_TOUCH_TEXT";

		Setup();
	}

	private void SetupCampaignAllCleared(string backgroundPath, System.Action endCallback)
	{
		Initialize(backgroundPath, endCallback);
		this.titleKey       = "CAMPAIGN_ALL_CLEAR_TITLE";
		this.descriptionKey = "CAMPAIGN_ALL_CLEAR_WORD";
		this.tapKey         = "CAMPAIGN_ALL_CLEAR_TOUCH_SCREEN";

		Setup();
	}

	private void SetupCampaignAllCompleted(string backgroundPath, System.Action endCallback)
	{
		Initialize(backgroundPath, endCallback);
		this.titleKey       = "CAMPAIGN_ALL_CLEAR_COMPLETE_TITLE";
		this.descriptionKey = "CAMPAIGN_ALL_CLEAR_COMPLETE_WORD";
		this.tapKey         = "CAMPAIGN_ALL_CLEAR_TOUCH_SCREEN";

		Setup();
	}

	private void Setup()
	{
		titleEffectGO = ResourceManager.Spawn("Movies/NGUI_eff/BattleText/bt009/bt009_prefab", windowTitleParent, CategoryEnum.PreBattle);

		// Passing true also reaches inactive labels. Each label reuses an existing font or
		// localize component or gets a new one, and is set to the large battle font and the title
		// key.
		var labels = titleEffectGO.GetComponentsInChildren<UILabel>(true);
		foreach (var label in labels)
		{
			var labelAOE = label.GetComponent<UILabelAOE>() ?? label.gameObject.AddComponent<UILabelAOE>();
			labelAOE.useDLFont = true;
			labelAOE.FontSize = UILabelAOE.FontSizeType.BattleLarge;

            var localizeAOE = label.GetComponent<UILocalizeAOE>() ?? label.gameObject.AddComponent<UILocalizeAOE>();
	        localizeAOE.Key = titleKey;

		}

		var sprites = titleEffectGO.GetComponentsInChildren<UISprite>(true);
		foreach (var sprite in sprites)
		{
			sprite.ResetAnchors();
		}

		// Left inactive and centred on windowTitleParent until OnActive starts its animation.
		titleEffectGO.SetActive(false);
		titleEffectGO.transform.localPosition = Vector3.zero;

		textAreaLabel.text =  DMUtility.GetDicMappedString(this.descriptionKey);
		tapButtonLabel.text = DMUtility.GetDicMappedString(this.tapKey);

		tapButton.isEnabled = true;
		tapButton.enabled = true;

		// Works because PreloadCommand loaded or reserved this path before the screen was added.
		var texture = ResourceManager.Get<Texture2D>(this.backgroundPath, CategoryEnum.PreBattle);
		this.backgroundTexture.mainTexture = texture;

		SoundManager.Instance.PlaySE("Play_UI_OPEN_ASYNCHRONOUS", null);

	}

	#endregion

	#region Nested types

	private class PreloadCommand : ILoadingIndicatorCommand
	{
		private readonly string backgroundPath;

		private int required;
		private int done;

		public PreloadCommand(string backgroundPath)
		{
			this.backgroundPath = backgroundPath;
		}

		public bool isDone
		{
			// Each queued load raises required, and its completion raises done. If both assets are
			// already present, nothing is queued and the command is done at once.
			get { return required == done; }
		}

		public void Process()
		{

			if (!ResourceManager.ReserveIfContains(this.backgroundPath))
			{
				required++;
				ResourceManager.AddLoadRequest<Texture2D>(this.backgroundPath, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, (type, name) => done++);
			}

			if (!ResourceManager.ReserveIfContains("Movies/NGUI_eff/BattleText/bt009/bt009_prefab"))
			{
				required++;
				ResourceManager.AddLoadRequest("Movies/NGUI_eff/BattleText/bt009/bt009_prefab", PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, (type, name) => done++);
			}
		}
	}

	#endregion
}
