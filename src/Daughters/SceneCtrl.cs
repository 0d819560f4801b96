using UnityEngine;

namespace Daughters
{
	public enum SceneName
	{
		Opening,
		Home
	}

	/// <summary>
	/// The ctrl of the scene that Game has entered.
	/// </summary>
	public class SceneCtrl : MonoBehaviour
	{
	}
}
