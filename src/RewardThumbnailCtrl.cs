/*
 * Spawns the reward thumbnail prefab from a ResourceManager pool and sets its sprite, size, depth
 * and balloon arrow; Unspawn puts it back in the pool.
 */
using DataModel;

using Daughters;

using UnityEngine;

/// <summary>
/// A reward's thumbnail: its icon (the building's, or its element type's) and its balloon.
/// </summary>
public class RewardThumbnailCtrl : MonoBehaviour
{
	[SerializeField]
	private UISprite icon;

	[SerializeField]
	private CommonBalloonBase balloon;

	public static GameObject CreateRewardThumbnail(ICampaignReward reward, Transform parent, CategoryEnum category, Vector2 size, int depth, CommonBalloonBase.ArrowDirection arrowDirection)
	{
		GameObject go = ResourceManager.Spawn("Prefabs/Common/RewardThumbnail", parent, category);
		RewardThumbnailCtrl ctrl = go.GetComponent<RewardThumbnailCtrl>();
		// A building reward uses its master id, so id 12 gives sprite building-12; any other type
		// uses its enum name.
		ctrl.icon.spriteName = reward.ElementType == GameElementType.building ? "building-" + reward.Building.building_m_id : reward.ElementType.ToString();
		ctrl.icon.width = (int)size.x;
		ctrl.icon.height = (int)size.y;
		ctrl.icon.depth = depth;
		ctrl.balloon.arrowDirection = arrowDirection;
		return go;
	}
}
