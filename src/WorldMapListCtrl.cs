using System.Collections.Generic;
using System.Linq;

using Daughters;

using DataModel;

using UnityEngine;

/// <summary>
/// The list of the open scenarios, the newest first; while it is open the screen's async-battle
/// buttons are faded out. A tap on a cell (OnCellClick) opens the scenario's detail.
/// </summary>
public class WorldMapListCtrl : MonoBehaviour
{
	[SerializeField]
	private GameObject listPanel;

	private readonly Dictionary<GameObject, ICampaignScenario> cells = new Dictionary<GameObject, ICampaignScenario>();

	private WorldMapScreen screen;

	public void Setup(WorldMapScreen screen, WorldMapCtrl mapCtrl, WorldMapPinCtrl pinCtrl)
	{
		this.screen = screen;
		this.listPanel.SetActive(false);
		foreach (ICampaignScenario scenario in Model.Instance.D.CampaignService.CampaignCategories.SelectMany(category => category.Scenarios).Where(scenario => scenario.Easy.Status != CampaignLevelStatus.LOCKED).Reverse())
		{
			GameObject cell = ResourceManager.Spawn("Prefabs/WorldMap/WorldMapListCell", this.listPanel.transform, CategoryEnum.PreBattle);
			cell.GetComponent<UILabel>().text = scenario.Subject;
			this.cells[cell] = scenario;
		}
	}

	public void OnListButtonClick()
	{
		this.listPanel.SetActive(true);
		this.screen.ChangeAsyncBattleButtons(WorldMapScreen.FadeStatus.FadeOut);
	}

	public void OnCellClick(GameObject cell)
	{
		WorldMapScenarioDetailScreen.Show(this.cells[cell]);
	}

	public void Close()
	{
		if (this.listPanel.activeSelf)
		{
			this.listPanel.SetActive(false);
			this.screen.ChangeAsyncBattleButtons(WorldMapScreen.FadeStatus.FadeIn);
		}
	}

	public bool OnBackKey()
	{
		bool isOpen = this.listPanel.activeSelf;
		this.Close();
		return isOpen;
	}

	/// <summary>
	/// Puts the list back as it starts, closed and with the screen's buttons faded in, as the screen leaves.
	/// </summary>
	public void ResetWorldMapList()
	{
		this.Close();
	}

	public void Remove()
	{
		foreach (GameObject cell in this.cells.Keys)
		{
			ResourceManager.Unspawn(cell);
		}
		this.cells.Clear();
	}
}
