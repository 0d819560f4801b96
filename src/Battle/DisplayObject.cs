/*
 * Pairs a scene GameObject and its transform, fetched once at construction, with the ModelAdaptor
 * that places its model on the field.
 */
namespace Battle
{
	using UnityEngine;

	public class DisplayObject
	{
		public DisplayObject(GameObject gameObject, ModelAdaptor modelAdaptor)
		{
			this.CachedGameObject = gameObject;
			this.CachedTransform = gameObject.transform;
			this.ModelAdaptor = modelAdaptor;
		}

		public ModelAdaptor ModelAdaptor { get; private set; }

		public Transform CachedTransform { get; private set; }

		public GameObject CachedGameObject { get; private set; }
	}
}
