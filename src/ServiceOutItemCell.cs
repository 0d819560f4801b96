/*
 * Fills one refund list row with the item name and an amount. The amount uses the money wording
 * for the money category and the goblet wording for any other category. The row is then anchored
 * with no target for its top and bottom edges and with the given root for its left and right
 * edges.
 */
using System.Collections.Generic;

using Sisters;

using UnityEngine;

public class ServiceOutItemCell : MonoBehaviour
{
	[SerializeField]
	private UIRect rect;

	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UILabel amountLabel;

	public void Setup(DataModel.IRefundVirtualMoney refund, Transform root)
	{
		nameLabel.text = refund.Name;
		string dicKey = ((refund.Category == VirtualMoneyCategory.money) ? "S_OUT_COMPENSATIO_BALANCE" : "S_OUT_COMPENSATIO_BALANCE_GOBLET");
		amountLabel.text = string.Format(DMUtility.GetDicMappedString(dicKey), refund.Amount);
		List<NGUIToolsAOE.AnchorSetting> anchorSettings = new List<NGUIToolsAOE.AnchorSetting>
		{
			new NGUIToolsAOE.AnchorSetting(null, NGUIToolsAOE.AnchorSlot.Top, NGUIToolsAOE.AnchorValue.Top),
			new NGUIToolsAOE.AnchorSetting(null, NGUIToolsAOE.AnchorSlot.Bottom, NGUIToolsAOE.AnchorValue.Bottom),
			new NGUIToolsAOE.AnchorSetting(root, NGUIToolsAOE.AnchorSlot.Left, NGUIToolsAOE.AnchorValue.Left),
			new NGUIToolsAOE.AnchorSetting(root, NGUIToolsAOE.AnchorSlot.Right, NGUIToolsAOE.AnchorValue.Right)
		};
		NGUIToolsAOE.SetAnchors(rect, anchorSettings);
	}
}
