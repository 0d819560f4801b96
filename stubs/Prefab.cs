// Stands in for the game engine's prefab assets and their instantiation: builds a prefab from its line
// in Resources/prefabs.txt (the format is described at the top of that file) and copies it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Prefab
	{
		private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();

		private static Dictionary<string, string> lines;

		/// <summary>The inactive template of the prefab at path, or null when prefabs.txt has no line for it.</summary>
		internal static GameObject Load(string path)
		{
			lines = lines ?? File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "prefabs.txt")).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).ToDictionary(l => l.Split(';')[0].Trim());
			if (templates.TryGetValue(path, out GameObject template))
			{
				return template;
			}
			if (!lines.TryGetValue(path, out string line))
			{
				return null;
			}
			string[] parts = line.Split(';').Select(p => p.Trim()).ToArray();
			template = new GameObject(path.Split('/', '|').Last());
			template.SetActive(false);
			AddTypes(template, parts.Length > 1 ? parts[1] : "");
			foreach (string part in parts.Skip(2))
			{
				if (part.Contains('='))
				{
					string[] link = part.Split('=').Select(p => p.Trim()).ToArray();
					GameObject child = template.transform.FindChild(link[1]).gameObject;
					foreach (Component component in template.components)
					{
						foreach (FieldInfo field in FieldsOf(component.GetType()).Where(f => f.Name == link[0]))
						{
							field.SetValue(component, Part(child, field.FieldType, template.listCounts));
						}
					}
					continue;
				}
				string[] pair = part.Split(':', '*');
				if (part.Contains('*'))
				{
					template.listCounts[pair[0].Trim()] = int.Parse(pair[1]);
					continue;
				}
				GameObject node = template;
				foreach (string name in pair[0].Trim().Split('/'))
				{
					node = node.transform.FindChild(name)?.gameObject ?? Child(node, name);
				}
				AddTypes(node, pair[1]);
			}
			return templates[path] = template;
		}

		internal static GameObject Copy(GameObject source, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, map);
			copy.activeSelf = false;
			copy.transform.parent = parent;
			foreach (Component component in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToArray())
			{
				foreach (FieldInfo field in FieldsOf(component.GetType()))
				{
					field.SetValue(component, Remap(field.GetValue(component), map));
				}
			}
			// The engine leaves empty serialized fields empty. Here each [SerializeField]
			// engine-object field that is empty gets a child named after the field. A List<> field
			// gets as many such children as prefabs.txt counts for it.
			foreach (GameObject g in copy.Tree())
			{
				Fill(g, source.listCounts);
			}
			// The engine keeps the source's active state, so an inactive prefab gives an inactive
			// copy. This copy is always activated, even though every template is inactive.
			copy.SetActive(true);
			return copy;
		}

		private static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { listCounts = source.listCounts, activeSelf = source.activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				Component clone = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
				map[component] = clone;
				foreach (FieldInfo field in FieldsOf(component.GetType()))
				{
					field.SetValue(clone, field.GetValue(component));
				}
			}
			foreach (Transform child in source.transform.children)
			{
				Clone(child.gameObject, map).transform.parent = copy.transform;
			}
			return copy;
		}

		// The fields that the engine copies: public or [SerializeField].
		private static IEnumerable<FieldInfo> FieldsOf(Type type)
		{
			for (; type != typeof(Component) && type != null; type = type.BaseType)
			{
				// Public fields of any type are copied here. The engine copies only serializable
				// types, so a public Dictionary, for example, is shared by reference here but
				// keeps its default in the engine's copy.
				foreach (FieldInfo field in type.GetFields(Fields).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
				{
					yield return field;
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
			{
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			}
			// Only List<> values get a new list. An array or another non-engine object keeps the
			// source's reference, while the engine's copy gets its own.
			if (value is IList list && ElementType(value.GetType()) != null)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			return value;
		}

		// Gives each empty [SerializeField] field of an engine type a child named after the field.
		private static void Fill(GameObject go, Dictionary<string, int> listCounts)
		{
			foreach (Component component in go.components.ToArray())
			{
				foreach (FieldInfo field in FieldsOf(component.GetType()).Where(f => f.IsDefined(typeof(SerializeField))))
				{
					object value = field.GetValue(component);
					Type element = ElementType(field.FieldType);
					if (element != null && typeof(Object).IsAssignableFrom(element) && (value == null || ((IList)value).Count == 0))
					{
						listCounts.TryGetValue(field.Name, out int count);
						IList list = (IList)Activator.CreateInstance(field.FieldType);
						for (int i = 0; i < count; i++)
						{
							list.Add(Part(Child(go, field.Name), element, listCounts));
						}
						field.SetValue(component, list);
					}
					else if (typeof(Object).IsAssignableFrom(field.FieldType) && (Object)value == null)
					{
						GameObject child = go.transform.FindChild(field.Name)?.gameObject ?? Child(go, field.Name);
						field.SetValue(component, Part(child, field.FieldType, listCounts));
					}
				}
			}
		}

		private static Object Part(GameObject child, Type type, Dictionary<string, int> listCounts)
		{
			if (type == typeof(GameObject))
			{
				return child;
			}
			Component part = child.GetComponent(type);
			if (part == null && !type.IsAbstract)
			{
				part = child.AddComponent(type);
				Fill(child, listCounts);
			}
			return part;
		}

		private static Type ElementType(Type type)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
		}

		private static GameObject Child(GameObject parent, string name)
		{
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			return child;
		}

		private static void AddTypes(GameObject go, string typeNames)
		{
			foreach (string typeName in typeNames.Split(',').Select(t => t.Trim()).Where(t => t.Length > 0))
			{
				Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
				go.AddComponent(type ?? throw new TypeLoadException("prefabs.txt names an unknown type " + typeName));
			}
		}
	}
}
