// Stands in for the game engine's Transform: the hierarchy (parent, children, FindChild) and the
// position and rotation, local and world (scale is not kept).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		private Transform parentTransform;

		public Transform parent
		{
			get
			{
				return this.parentTransform;
			}
			set
			{
				this.parentTransform?.children.Remove(this);
				this.parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount
		{
			get
			{
				return this.children.Count;
			}
		}

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 position
		{
			get
			{
				return this.parent == null ? this.localPosition : this.parent.position + this.parent.rotation * this.localPosition;
			}
			set
			{
				this.localPosition = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * (value - this.parent.position);
			}
		}

		public Quaternion rotation
		{
			get
			{
				return this.parent == null ? this.localRotation : this.parent.rotation * this.localRotation;
			}
			set
			{
				this.localRotation = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * value;
			}
		}

		public Transform GetChild(int index)
		{
			return this.children[index];
		}

		/// <summary>Finds a child by name, or a descendant by a path of names joined by '/'.</summary>
		public Transform FindChild(string name)
		{
			Transform found = this;
			foreach (string part in name.Split('/'))
			{
				found = found?.children.Find(c => c.name == part);
			}
			return found;
		}
	}
}
