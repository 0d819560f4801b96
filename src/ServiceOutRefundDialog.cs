/*
 * Refund dialog that lists a player's free and purchased virtual money and opens an external
 * refund page. Show adds the prefab and calls Setup, which hides the contents at alpha 0. Setup
 * then spawns one cell per item under each list root, or shows a placeholder when a list is empty.
 * OnShowing resets the scroll view and reveals the contents. Spawned cells are tracked so that
 * OnUnspawn can return them to the resource manager.
 */
using System.Collections.Generic;

using Daughters;

using DataModel;

using Sisters;

using UnityEngine;

public class ServiceOutRefundDialog : UISceneNode
{
	/// <summary>
	/// Filled with the entry URL, the escaped app name and the escaped token.
	/// </summary>
	private const string RefundUrlTemplate = "{0}?app={1}&token={2}";

	[SerializeField]
	private UIRect contentsRect;

	[SerializeField]
	private UIScrollView scrollView;

	[SerializeField]
	private UILabel playerIdNameLabel;

	[SerializeField]
	private Transform freeItemRoot;

	[SerializeField]
	private GameObject noFreeItem;

	[SerializeField]
	private Transform paidItemRoot;

	[SerializeField]
	private GameObject noPaidItem;

	private IRefundInfo refundInfo;

	private IList<GameObject> spawnGameObjects;

	public override string Name
	{
		get
		{
			return "ServiceOutRefundDialog";
		}
	}

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.StrongDialog;
		}
	}

	protected override void OnShowing()
	{
		base.OnShowing();
		scrollView.ResetPosition();
		contentsRect.alpha = 1f;
	}

	public override void OnUnspawn()
	{
		// Needs Setup to have run, because spawnGameObjects is null before Setup and after this
		// method.
		for (int i = 0; i < spawnGameObjects.Count; i++)
		{
			ResourceManager.Unspawn(spawnGameObjects[i]);
		}
		spawnGameObjects = null;
	}

	public static void Show(IRefundInfo refundInfo)
	{
		UISceneManager.Instance.AddScreen("Prefabs/ServiceOut/ServiceOutDialogRefund", new TransitionDialog(), Daughters.CategoryEnum.Opening, delegate(GameObject go)
		{
			go.GetComponent<ServiceOutRefundDialog>().Setup(refundInfo);
		});
	}

	/// <summary>
	/// With no purchased balance, it shows a notice and reopens this dialog on OK instead of
	/// opening the page.
	/// </summary>
	public void OnRefundClick()
	{
		if (refundInfo.PurchasedVirtualMoney.Count == 0)
		{
			UICommonDialog.Show(DMUtility.GetDicMappedString("S_OUT_DIALOG_NO_BALANCE"), UICommonDialog.ButtonStyle.Positive, DMUtility.GetDicMappedString("S_OUT_DIALOG_NO_BALANCE_OK"), delegate
			{
				Show(refundInfo);
			});
			return;
		}
		Application.OpenURL(GetRefundUrl());
	}

	private void Setup(IRefundInfo refundInfo)
	{
		this.refundInfo = refundInfo;
		spawnGameObjects = new List<GameObject>();
		contentsRect.alpha = 0f;
		playerIdNameLabel.text = string.Format(DMUtility.GetDicMappedString("S_OUT_NAME_ID_WORD"), refundInfo.Person.Name, refundInfo.Person.ID);
		SetupItems(refundInfo.FreeVirtualMoney, freeItemRoot, noFreeItem);
		SetupItems(refundInfo.PurchasedVirtualMoney, paidItemRoot, noPaidItem);
	}

	private void SetupItems(IList<IRefundVirtualMoney> items, Transform root, GameObject noItemObject)
	{
		if (items.Count == 0)
		{
			noItemObject.SetActive(true);
			return;
		}
		noItemObject.SetActive(false);
		string cellPath = "Prefabs/ServiceOut/ServiceOutItemCell";
		// The cell prefab is loaded synchronously when not already held, so Spawn can use it right
		// away.
		if (!ResourceManager.ReserveIfContains(cellPath))
		{
			ResourceManager.AddLoadRequest(cellPath, PriorityEnum.Synchronous, LifeTimeEnum.OnLevelChange);
		}
		for (int i = 0; i < items.Count; i++)
		{
			GameObject cell = ResourceManager.Spawn(cellPath, root, Category);
			cell.name = i.ToString();
			cell.GetComponent<ServiceOutItemCell>().Setup(items[i], root);
			spawnGameObjects.Add(cell);
		}
	}

	private string GetRefundUrl()
	{
		// Only the app name and token are escaped; the entry URL is inserted as given.
		string appName = WWW.EscapeURL(refundInfo.AppName);
		string token = WWW.EscapeURL(refundInfo.Token);
		return string.Format(RefundUrlTemplate, refundInfo.EntryUrl, appName, token);
	}
}
