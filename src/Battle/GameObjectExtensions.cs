/*
 * Returns the GameObject's component of type T, adding one when it has none.
 */
namespace Battle
{
	using UnityEngine;

	public static class GameObjectExtensions
	{
		public static T GetSpecifiedComponent<T>(this GameObject go) where T : Component
		{
			return go.GetComponent<T>() ?? go.AddComponent<T>();
		}
	}
}
