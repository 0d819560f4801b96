/*
 * Makes itself the UI scene root on Awake. On Start, if the battle tutorial has just ended, it
 * moves tutorial progress to player info input and opens name registration; otherwise it calls
 * Joga.Show.
 */
using Daughters;

using DataModel;

using UnityEngine;

public class OpeningTop : UISceneNode 
{
	public override string Name
	{
		get 
		{
			return "OpeningTop";
		}
	}

	public override UISceneAttributes Attributes
	{
		get 
		{
			return UISceneAttributes.None;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		UISceneManager.Instance.Root = this;
	}

	private void Start()
	{
		if (Model.Instance.TutorialModel.Progress == TutorialModel.ProgressEnum.BattleTutorialEnd)
		{
			Model.Instance.TutorialModel.Progress = TutorialModel.ProgressEnum.InputPlayerInfo;
			RegisterUI.Show();
		}
		else
		{
			Joga.Show();
		}
	}
}
