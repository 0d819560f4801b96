/*
 * Confirmation dialog that shows a cost from BattleService next to the player's wood, food, gold
 * and stone, colouring each resource that falls short. If any resource is short, OK opens a
 * purchase dialog for the shortfall and reopens this dialog afterwards with the same callback.
 * Otherwise OK closes the dialog and runs the callback. Cancel and the back key close it without
 * running the callback.
 */
using DataModel;
using System;
using UnityEngine;

public class WorldMapRevivalChangeComfirm : UISceneNode
{
	[SerializeField]
	private UILabel costLabel;

	[SerializeField]
	private UILabel currentWoodCost;
	
	[SerializeField]
	private UILabel currentFoodCost;

	[SerializeField]
	private UILabel currentGoldCost;

	[SerializeField]
	private UILabel currentStoneCost;

	[SerializeField]
	private UILabelAOE currentWoodCostColor;

	[SerializeField]
	private UILabelAOE currentFoodCostColor;

	[SerializeField]
	private UILabelAOE currentGoldCostColor;

	[SerializeField]
	private UILabelAOE currentStoneCostColor;

	[SerializeField]
	private UIButtonAOE okButton;

	[SerializeField]
	private UISmartGrid costGrid;

	[SerializeField]
	private UISmartGrid currentPointGrid;

	private System.Action callback;

	/// <summary>
	/// Set in SetUp; this one value is compared against all four resources.
	/// </summary>
	private int cost;
	private bool hasEnoughResources;

	public override UISceneAttributes Attributes { get { return UISceneAttributes.StrongDialog; } }

	#region Event

	public static void Show(System.Action callback)
	{
		UISceneManager.Instance.AddScreen("Prefabs/WorldMap/WorldMapRevivalChangeComfirm", new TransitionDialog(), Daughters.CategoryEnum.PreBattle, go =>
		{
			go.GetComponent<WorldMapRevivalChangeComfirm>().SetUp(callback);
		}, false, false);
	}

	public override void OnBackKey()
	{
		CancelButtonClick();
	}

	public void OkButtonClick()
	{
		// hasEnoughResources is computed only in SetUp, so resources gained while the dialog is
		// open are seen only after it is shown again.
		if (!hasEnoughResources)
		{
			// 足りない資源を補填する.
			var resource = new ResourceSet(
				(PurchaseCalculation(ResourceType.FOOD)),
				(PurchaseCalculation(ResourceType.WOOD)),
				(PurchaseCalculation(ResourceType.STONE)),
				(PurchaseCalculation(ResourceType.GOLD)));

			// After the purchase the dialog is shown anew, so SetUp rereads the cost and the
			// player's resources.
			SimpleBuyingDialog.ShowResource(resource, () =>
			{
				WorldMapRevivalChangeComfirm.Show(callback);
			}, null, null, true);
			return;
		}

		UISceneManager.Instance.RemoveScreen(false);

		if (null == callback)
		{
			return;
		}

		callback();
	}

	public void CancelButtonClick() 
	{ 
		UISceneManager.Instance.RemoveScreen(false); 
	}

	#endregion

	private void SetUp(System.Action callback)
	{
		this.callback = callback;
		
		cost = Model.Instance.D.BattleService.Cost;
		costLabel.text = cost.ToString();

		hasEnoughResources = ValidateCost(cost);

		costGrid.Reposition();
		currentPointGrid.Reposition();
	}

	/// <summary>
	/// Checks each resource separately against the same cost. For example, a cost of 500 with wood
	/// at 300 and the others above 500 marks only wood as Warning and returns false.
	/// </summary>
	private bool ValidateCost(int cost)
	{
		var playerService = Model.Instance.D.City.Player;

		var currentWood = playerService.Wood;
		var currentFood = playerService.Food;
		var currentGold = playerService.Gold;
		var currentStone = playerService.Stone;

		currentWoodCost.text = currentWood.ToString();
		currentFoodCost.text = currentFood.ToString();
		currentGoldCost.text = currentGold.ToString();
		currentStoneCost.text = currentStone.ToString();

		bool hasEnough = true;
		if (cost > currentWood)
		{
			currentWoodCostColor.FontColor = UILabelAOE.FontColorType.Warning;
			hasEnough = false;
		}
		else
		{
			currentWoodCostColor.FontColor = UILabelAOE.FontColorType.Brown;
		}

		if (cost > currentFood)
		{
			currentFoodCostColor.FontColor = UILabelAOE.FontColorType.Warning;
			hasEnough = false;
		}
		else
		{
			currentFoodCostColor.FontColor = UILabelAOE.FontColorType.Brown;
		}

		if (cost > currentGold)
		{
			currentGoldCostColor.FontColor = UILabelAOE.FontColorType.Warning;
			hasEnough = false;
		}
		else
		{
			currentGoldCostColor.FontColor = UILabelAOE.FontColorType.Brown;
		}

		if (cost > currentStone)
		{
			currentStoneCostColor.FontColor = UILabelAOE.FontColorType.Warning;
			hasEnough = false;
		}
		else
		{
			currentStoneCostColor.FontColor = UILabelAOE.FontColorType.Brown;
		}

		return hasEnough;
	}

	private int PurchaseCalculation(ResourceType type)
	{
		var playerService = Model.Instance.D.City.Player;

		int current = 0;
		if (type == ResourceType.FOOD)
		{
			current = playerService.Food;
		}
		else if (type == ResourceType.GOLD)
		{
			current = playerService.Gold;
		}
		else if (type == ResourceType.STONE)
		{
			current = playerService.Stone;
		}
		else if (type == ResourceType.WOOD)
		{
			current = playerService.Wood;
		}

		// Gives the shortfall, never negative. With a cost of 500, wood at 300 gives 200, and food
		// at 800 gives -300, which is clamped to 0. A type other than the four leaves current at 0
		// and returns the full cost.
		return Mathf.Clamp(cost - current, 0, Int32.MaxValue);
	}
}
