using System;

using DataModel;

using UnityEngine;

/// <summary>
/// The dominance event's panel on the world map: its status, and the player's rank and points once
/// the server has sent them.
/// </summary>
public class WorldMapDominance : MonoBehaviour
{
	[SerializeField]
	private UILabel statusLabel;

	[SerializeField]
	private UILabel rankLabel;

	private Action onClick;

	public UIRect GetFadeTarget()
	{
		return this.GetComponent<UIRect>();
	}

	public void Setup(IDominance dominance, IBaseDominanceData dominanceData, Action onClick)
	{
		this.statusLabel.text = DMUtility.GetDicMappedString("DOMINANCE_STATUS_" + dominance.EventStatus);
		this.rankLabel.text = dominanceData == null ? "" : string.Format(DMUtility.GetDicMappedString("DOMINANCE_RANK_POINT"), dominanceData.Rank, dominanceData.Point);
		this.onClick = onClick;
	}

	public void OnClick()
	{
		this.onClick();
	}
}
