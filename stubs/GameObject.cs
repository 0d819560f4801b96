// Stands in for the game engine's GameObject: a node of the scene with components, active state and
// a Transform that holds the hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		internal Dictionary<string, int> listCounts = new Dictionary<string, int>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			this.transform = (Transform)this.Attach(new Transform());
			Player.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy
		{
			get
			{
				return this.activeSelf && !this.destroyed && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);
			}
		}

		/// <summary>Activating wakes (Awake) the components that were added while inactive.</summary>
		public void SetActive(bool value)
		{
			// Only Awake is ever sent here; Unity also sends OnEnable when an object becomes
			// active and OnDisable when it stops, which this stub never does.
			this.activeSelf = value;
			foreach (GameObject g in this.Tree().Where(g => g.activeInHierarchy))
			{
				foreach (Component c in g.components.ToArray())
				{
					Wake(c);
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = this.Attach((Component)Activator.CreateInstance(type, true));
			if (this.activeInHierarchy)
			{
				Wake(component);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return this.components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public T GetComponentInChildren<T>()
		{
			return this.GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return this.Tree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		internal List<GameObject> Tree()
		{
			List<GameObject> list = new List<GameObject> { this };
			foreach (Transform child in this.transform.children.ToArray())
			{
				list.AddRange(child.gameObject.Tree());
			}
			return list;
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		private static void Wake(Component component)
		{
			if (!component.awoken && !component.destroyed)
			{
				component.awoken = true;
				Player.Send(component, "Awake");
			}
		}
	}
}
