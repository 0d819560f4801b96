using System;
using System.Collections.Generic;
using System.Linq;

using Daughters;

using DataModel;

using UnityEngine;

/// <summary>
/// The pins on the map: a pin for each open category and open scenario, one for each rival and one
/// for the player's town center. A tap on a pin (OnPinClick) selects it.
/// </summary>
public class WorldMapPinCtrl : MonoBehaviour
{
	private readonly Dictionary<GameObject, object> pins = new Dictionary<GameObject, object>();

	private WorldMapCtrl mapCtrl;

	private GameObject marker;

	private Action onTapPin;

	private Action onResetPin;

	public GameObject CurrentPin { get; private set; }

	/// <summary>
	/// The scenario pins of a category that has just opened come out with its opening effect.
	/// </summary>
	public void Setup(WorldMapCtrl mapCtrl, WorldMapListCtrl listCtrl, UIEffectLoader efLoader, Action onTapPin, Action onResetPin)
	{
		this.mapCtrl = mapCtrl;
		this.onTapPin = onTapPin;
		this.onResetPin = onResetPin;
		ICampaignService campaign = Model.Instance.D.CampaignService;
		foreach (ICampaignCategory category in campaign.CampaignCategories.Where(category => category.IsOpen))
		{
			this.Add("Prefabs/WorldMap/WorldMapCategoryPin", category, category.CategorySubject, WorldMapCtrl.PositionOf(category.Scenarios[0]));
			foreach (ICampaignScenario scenario in category.Scenarios.Where(scenario => scenario.Easy.Status != CampaignLevelStatus.LOCKED))
			{
				this.Add("Prefabs/WorldMap/WorldMapScenarioPin", scenario, scenario.Subject, WorldMapCtrl.PositionOf(scenario)).SetActive(!campaign.IsShowOpenEffectCampaignCategory() || category != campaign.GetNewestCategory());
			}
		}
		this.Add("Prefabs/WorldMap/WorldMapTownCenter", Model.Instance.D.City, "", Vector3.zero);
		this.AddRivals();
		this.marker = efLoader.Spawn(WorldMapScreen.EfPaths[0], this.transform);
		this.marker.SetActive(false);
	}

	/// <summary>
	/// A scenario pin opens the scenario's detail; a category pin brings its category into view.
	/// </summary>
	public void OnPinClick(GameObject pin)
	{
		if (!this.mapCtrl.IsEventEnabled)
		{
			return;
		}
		this.Select(pin);
		if (this.pins[pin] is ICampaignScenario)
		{
			WorldMapScenarioDetailScreen.Show((ICampaignScenario)this.pins[pin]);
		}
		if (this.pins[pin] is ICampaignCategory)
		{
			this.mapCtrl.Move((ICampaignCategory)this.pins[pin], 0.5f);
		}
	}

	public void ResetCurrentPin()
	{
		this.CurrentPin = null;
		this.marker.SetActive(false);
		if (this.onResetPin != null)
		{
			this.onResetPin();
		}
	}

	public bool OnBackKey()
	{
		if (this.CurrentPin == null)
		{
			return false;
		}
		this.ResetCurrentPin();
		return true;
	}

	/// <summary>
	/// The scenario pins of the category left behind close; its category pin stays.
	/// </summary>
	public void CloseOnCategoryOpenEffect(ICampaignCategory category)
	{
		foreach (GameObject pin in this.PinsOf(category))
		{
			pin.SetActive(false);
		}
	}

	public void SelectPin(ICampaignCategory category)
	{
		foreach (GameObject pin in this.PinsOf(category))
		{
			pin.SetActive(true);
		}
		this.Select(this.pins.First(pin => pin.Value == category).Key);
	}

	public void MovePinForAsyncBattleTutorial()
	{
		GameObject pin = this.pins.First(pair => pair.Value is Rival && ((Rival)pair.Value).IsTutorial).Key;
		this.mapCtrl.MoveTo(pin.transform.localPosition, 0f);
		this.Select(pin);
	}

	/// <summary>
	/// Puts the pins of the rivals that the last world-map answer offered in place of the old ones.
	/// </summary>
	public void RefreshRevival(Action onComplete)
	{
		if (this.CurrentPin != null && this.pins[this.CurrentPin] is Rival)
		{
			this.ResetCurrentPin();
		}
		this.Remove(this.pins.Where(pin => pin.Value is Rival).Select(pin => pin.Key).ToArray());
		this.AddRivals();
		onComplete();
	}

	/// <summary>
	/// Drops every pin; a selected pin is reset first, so the screen fades its buttons back in.
	/// </summary>
	public void Remove()
	{
		if (this.CurrentPin != null)
		{
			this.ResetCurrentPin();
		}
		this.Remove(this.pins.Keys.ToArray());
	}

	private void Remove(GameObject[] removed)
	{
		foreach (GameObject pin in removed)
		{
			ResourceManager.Unspawn(pin);
			this.pins.Remove(pin);
		}
	}

	/// <summary>
	/// The rivals stand in a row below the town center.
	/// </summary>
	private void AddRivals()
	{
		IList<Rival> rivals = Model.Instance.D.BattleService.Rivals;
		for (int i = 0; i < rivals.Count; i++)
		{
			this.Add("Prefabs/WorldMap/WorldMapOpponent", rivals[i], rivals[i].Name, new Vector3(100 * i - 100, -120));
		}
	}

	private GameObject Add(string path, object value, string name, Vector3 position)
	{
		GameObject pin = ResourceManager.Spawn(path, this.transform, CategoryEnum.PreBattle);
		pin.transform.localPosition = position;
		pin.GetComponent<UILabel>().text = name;
		this.pins[pin] = value;
		return pin;
	}

	private IEnumerable<GameObject> PinsOf(ICampaignCategory category)
	{
		return this.pins.Where(pin => category.Scenarios.Contains(pin.Value as ICampaignScenario)).Select(pin => pin.Key).ToArray();
	}

	private void Select(GameObject pin)
	{
		this.CurrentPin = pin;
		this.marker.transform.localPosition = pin.transform.localPosition;
		this.marker.SetActive(true);
		if (this.onTapPin != null)
		{
			this.onTapPin();
		}
	}
}
