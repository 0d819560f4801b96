// Stands in for the game engine's UnityEngine.Object: a named engine object that can be copied and
// destroyed, and that compares equal to null once destroyed.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			return xNull || yNull ? xNull == yNull : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>Copies a GameObject (or the GameObject of a component) with its children, filling the
		/// empty [SerializeField] fields of a prefab's copy (see Prefab), then wakes it active.</summary>
		public static T Instantiate<T>(T original, Transform parent = null) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = Prefab.Copy(source, parent);
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (GameObject g in go.Tree())
				{
					foreach (Component c in g.components.ToArray())
					{
						Destroy(c);
					}
					g.destroyed = true;
					Player.objects.Remove(g);
				}
				go.transform.parent = null;
			}
			else if (obj is Component c && !c.destroyed)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else if (obj != null)
			{
				obj.destroyed = true;
			}
		}
	}
}
