/*
 * Show asks the scene manager to add the preparation prefab with a fade under the PreBattle
 * category. Once the manager has created the prefab's GameObject, the callback passes the level,
 * map, subject and event flag to Setup. Setup stores them and writes the subject into the label,
 * so the screen's values are only valid after that callback has run.
 */
using DataModel;

using Daughters;

using UnityEngine;

/// <summary>
/// Prepares a campaign battle: the level, its map, its subject and whether event mode is on.
/// </summary>
public class BattlePreparationScreen : UISceneNode
{
	[SerializeField]
	private UILabel subjectLabel;

	public override UISceneAttributes Attributes
	{
		get
		{
			return UISceneAttributes.ButtonClose | UISceneAttributes.WeakHeader;
		}
	}

	public ICampaignLevel Level { get; private set; }

	public string Map { get; private set; }

	public bool IsEventMode { get; private set; }

	public static void Show(ICampaignLevel level, string map, string subject, bool isEventMode)
	{
		UISceneManager.Instance.AddScreen("Prefabs/Battle/BattlePreparationScreen", new TransitionFade(), CategoryEnum.PreBattle, delegate(GameObject go)
		{
			go.GetComponent<BattlePreparationScreen>().Setup(level, map, subject, isEventMode);
		});
	}

	public void Setup(ICampaignLevel level, string map, string subject, bool isEventMode)
	{
		Level = level;
		Map = map;
		// subjectLabel is a serialized field, so it must be wired in the prefab; while it is
		// unassigned this line throws.
		subjectLabel.text = subject;
		IsEventMode = isEventMode;
	}
}
