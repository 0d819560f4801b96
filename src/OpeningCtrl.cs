using System;

using Daughters;

using DataModel;

using UnityEngine;

/// <summary>
/// The ctrl of the Opening scene; it plays the opening movie once to a player who has not finished
/// the tutorial.
/// </summary>
public class OpeningCtrl : SceneCtrl
{
	private MoviePlayer movie;

	private bool isMoviePlayed;

	public bool IsNeedMoviePlay
	{
		get
		{
			return !isMoviePlayed && Model.Instance.TutorialModel.Progress != TutorialModel.ProgressEnum.End;
		}
	}

	/// <summary>
	/// True while the movie plays: the screens wait for it.
	/// </summary>
	public bool IsMovieCtrl
	{
		get
		{
			return movie != null && movie.isPlaying;
		}
	}

	/// <summary>
	/// Loads the movie; onReady runs when it can play.
	/// </summary>
	public void MovieReadyCheck(Action onReady)
	{
		movie = new GameObject("OpeningMovie").AddComponent<MoviePlayer>();
		onReady();
	}

	public void MoviePlay(GameObject parent)
	{
		movie.transform.parent = parent.transform;
		movie.Play();
		isMoviePlayed = true;
	}
}
