/*
 * Loading-indicator command that counts one completion for each civilization background texture
 * request, plus one for the opening movie when it must play. isDone becomes true once the
 * completion count equals the number of requests.
 */
using System.Collections.Generic;

using Daughters;

using DataModel;

using UnityEngine;

internal class DownloadBackgroundTextureCommand : ILoadingIndicatorCommand
{
	private int count;

	private int required;

	public bool isDone
	{
		get
		{
			return required == count;
		}
	}

	public void Process()
	{
		required = 0;
		IList<string> list = new List<string>();
		foreach (ICivilization civilization in Model.Instance.PreDataModel.GetInitCivilizationList(true))
		{
			list.Add(LoadingStoryScreen.AssetBundlePrefix + DMUtility.CivilizationToBackgroundName(civilization));
		}
		required += list.Count;
		ResourceManager.AddLoadRequest<Texture2D>(list, PriorityEnum.Asynchronous, LifeTimeEnum.OnLevelChange, delegate
		{
			count++;
		});
		OpeningCtrl openingCtrl = Game.ActiveCtrl as OpeningCtrl;
		// The movie only counts when the active controller is an OpeningCtrl that reports a movie
		// is needed.
		if (openingCtrl != null && openingCtrl.IsNeedMoviePlay)
		{
			required++;
			openingCtrl.MovieReadyCheck(delegate
			{
				count++;
			});
		}
	}
}
