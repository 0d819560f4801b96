/*
 * Creates one SoundManager object the first time Instance is read and forwards each sound event to
 * SoundEngine, keeping the last BGM name for IsPlayBGM.
 */
using UnityEngine;

namespace Daughters
{
	/// <summary>
	/// Posts sound events to the sound engine and knows the BGM playing.
	/// </summary>
	public class SoundManager : MonoBehaviour
	{
		private static SoundManager instance;

		private string playingBGM;

		public static SoundManager Instance
		{
			get
			{
				return instance != null ? instance : (instance = new GameObject("SoundManager").AddComponent<SoundManager>());
			}
		}

		public static void UnloadAllBank()
		{
			SoundEngine.UnloadAllBanks();
		}

		public void PlaySE(string eventName, GameObject emitter = null)
		{
			SoundEngine.PostEvent(eventName);
		}

		public bool IsPlayBGM(string eventName)
		{
			// Compares with the last name given to PlayBGM, not with what the engine still plays.
			return playingBGM == eventName;
		}

		public void PlayBGM(string eventName)
		{
			playingBGM = eventName;
			SoundEngine.PostEvent(eventName);
		}
	}
}
