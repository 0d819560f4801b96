using System.Collections.Generic;

using Daughters;

using DataModel;

using UnityEngine;

/// <summary>
/// The map: a layer for each campaign category, under its fog until the category opens; moving it
/// brings a place to the middle of the screen.
/// </summary>
public class WorldMapCtrl : MonoBehaviour
{
	private readonly Dictionary<ICampaignCategory, UITexture> fogs = new Dictionary<ICampaignCategory, UITexture>();

	private readonly List<GameObject> layers = new List<GameObject>();

	/// <summary>
	/// Whether the map takes taps: only while its screen is active.
	/// </summary>
	public bool IsEventEnabled { get; private set; }

	public static Vector3 PositionOf(ICampaignScenario scenario)
	{
		return new Vector3(scenario.WorldMapInfo.X, scenario.WorldMapInfo.Y);
	}

	/// <summary>
	/// The newest category keeps its fog while its opening is still to be shown; the map starts at
	/// the focused scenario.
	/// </summary>
	public void Setup(WorldMapListCtrl listCtrl, WorldMapPinCtrl pinCtrl)
	{
		ICampaignService campaign = Model.Instance.D.CampaignService;
		foreach (ICampaignCategory category in campaign.CampaignCategories)
		{
			GameObject layer = ResourceManager.Spawn("Prefabs/WorldMap/WorldMapLayer", this.transform, CategoryEnum.PreBattle);
			layer.transform.localPosition = PositionOf(category.Scenarios[0]);
			UITexture fog = layer.transform.FindChild("fog").GetComponent<UITexture>();
			fog.mainTexture = ResourceManager.Get<Texture2D>(category.FogAssetBundle + ".unity3d" + Constants.separatorAssetBundle + category.FogAssetBundle);
			fog.alpha = 1f;
			fog.gameObject.SetActive(!category.IsOpen || (campaign.IsShowOpenEffectCampaignCategory() && category == campaign.GetNewestCategory()));
			this.fogs[category] = fog;
			this.layers.Add(layer);
		}
		if (campaign.FocusCampaignScenario != null)
		{
			this.MoveTo(PositionOf(campaign.FocusCampaignScenario), 0f);
		}
	}

	public void Move(ICampaignCategory category, float duration)
	{
		this.MoveTo(PositionOf(category.Scenarios[0]), duration);
	}

	public void MoveTo(Vector3 position, float duration)
	{
		Vector3 from = this.transform.localPosition;
		Vector3 diff = Vector3.zero - position - from;
		if (duration <= 0f)
		{
			this.transform.localPosition = from + diff;
			return;
		}
		var ease = GoTweenUtils.easeFunctionForType(GoEaseType.QuintOut);
		Go.to(this.transform, duration, new GoTweenConfig().onUpdate(tween => this.transform.localPosition = GoTweenUtils.unclampedVector3Lerp(from, diff, ease(tween.totalElapsedTime, 0f, 1f, duration))));
	}

	public void CategoryOpenEffect(ICampaignCategory category)
	{
		UIAnimationUtil.FadeOut(this.fogs[category], 1f, 0f);
	}

	public void SetUpEvent(bool enable)
	{
		this.IsEventEnabled = enable;
	}

	public void Remove()
	{
		foreach (GameObject layer in this.layers)
		{
			ResourceManager.Unspawn(layer);
		}
		this.layers.Clear();
		this.fogs.Clear();
	}
}
