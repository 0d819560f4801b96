/*
 * Reads wood, food, gold and stone from the model's city player and writes them into the labels,
 * once at Start and again whenever RefreshLabels is called.
 */
using DataModel;

using UnityEngine;

/// <summary>
/// The header's counts of the player's resources.
/// </summary>
public class ResourcesUI : MonoBehaviour
{
	[SerializeField]
	private UILabel woodLabel;

	[SerializeField]
	private UILabel foodLabel;

	[SerializeField]
	private UILabel goldLabel;

	[SerializeField]
	private UILabel stoneLabel;

	public void RefreshLabels()
	{
		IPlayerService player = Model.Instance.D.City.Player;
		woodLabel.text = player.Wood.ToString();
		foodLabel.text = player.Food.ToString();
		goldLabel.text = player.Gold.ToString();
		stoneLabel.text = player.Stone.ToString();
	}

	private void Start()
	{
		RefreshLabels();
	}
}
