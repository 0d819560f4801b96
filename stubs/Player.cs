// Stands in for the game engine's player loop: a host or a test calls Step for each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Stand-in only: runs one frame of deltaSeconds: advances Time, runs Start (once, before the
		/// first Update) and Update on every active, enabled MonoBehaviour (widget tweeners play there),
		/// resumes coroutines, advances the GoKit tweens, then runs LateUpdate.</summary>
		public static void Step(float deltaSeconds)
		{
			Time.deltaTime = deltaSeconds;
			Time.time += deltaSeconds;
			Time.frameCount++;
			Coroutine[] running = coroutines.ToArray();
			MonoBehaviour[] behaviours = Behaviours();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				if (Live(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(Live))
			{
				Send(behaviour, "Update");
			}
			foreach (Coroutine coroutine in running)
			{
				if (!coroutine.Resume())
				{
					coroutines.Remove(coroutine);
				}
			}
			Go.Update(deltaSeconds);
			foreach (MonoBehaviour behaviour in Behaviours().Where(Live))
			{
				Send(behaviour, "LateUpdate");
			}
		}

		/// <summary>Stand-in only: destroys every object, stops every coroutine and tween, clears the sound
		/// engine's record and zeroes Time, so that a test or a reboot starts clean.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				Object.Destroy(go);
			}
			coroutines.Clear();
			Prefab.templates.Clear();
			Go.Clear();
			SoundEngine.Clear();
			Time.time = Time.deltaTime = 0f;
			Time.frameCount = 0;
		}

		// Calls a message method (Awake, Start, Update...) by name, private or not, as the engine does.
		internal static void Send(Component component, string message)
		{
			Type type = component.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != null; t = t.BaseType)
				{
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages[(type, message)] = method;
			}
			method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		private static MonoBehaviour[] Behaviours()
		{
			return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		private static bool Live(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}
	}
}
