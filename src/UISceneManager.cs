using System;
using System.Collections;
using System.Collections.Generic;

using Daughters;

using UnityEngine;

/// <summary>
/// The stack of screens (top last), the loading indicator and the commands that run behind it.
/// </summary>
public class UISceneManager : MonoBehaviour
{
	public readonly List<UISceneNode> Screens = new List<UISceneNode>();

	private readonly Dictionary<UISceneNode, float> activations = new Dictionary<UISceneNode, float>();

	private readonly List<KeyValuePair<ILoadingIndicatorCommand, Action>> commands = new List<KeyValuePair<ILoadingIndicatorCommand, Action>>();

	private int indicatorRequests;

	public static UISceneManager Instance { get; private set; }

	public UISceneNode Root { get; set; }

	public ResourcesUI ResourcesUI { get; private set; }

	public bool IsIndicatorShown { get; private set; }

	public UISceneNode Top
	{
		get
		{
			return Screens.Count > 0 ? Screens[Screens.Count - 1] : null;
		}
	}

	public static void StartIndicator(bool showIndicator)
	{
		Instance.indicatorRequests++;
		Instance.IsIndicatorShown |= showIndicator;
	}

	public static void StopIndicator()
	{
		if (--Instance.indicatorRequests == 0)
		{
			Instance.IsIndicatorShown = false;
		}
	}

	public void AddScreen(string prefabPath, CategoryEnum category, Action<GameObject> onCreated)
	{
		AddScreen(prefabPath, new TransitionFade(), category, onCreated);
	}

	/// <summary>
	/// Every caller passes false for the last two flags, which mean nothing here.
	/// </summary>
	public void AddScreen(string prefabPath, UISceneTransition transition, CategoryEnum category, Action<GameObject> onCreated = null, bool flag4 = false, bool flag5 = false)
	{
		GameObject go = ResourceManager.Spawn(prefabPath, transform, category);
		UISceneNode node = go.GetComponent<UISceneNode>();
		node.Category = category;
		node.transition = transition;
		if (onCreated != null)
		{
			onCreated(go);
		}
		UISceneNode below = Top;
		// A strong dialog gives way to the screen that opens over it.
		if (below != null && (below.Attributes & UISceneAttributes.StrongDialog) != 0)
		{
			Unspawn(below);
			below = Top;
		}
		Screens.Add(node);
		if (below != null && !node.IsLayered)
		{
			below.Hide();
		}
		node.Show();
		activations[node] = Time.time + transition.duration;
	}

	/// <summary>
	/// Removes the top screen at once; with withTransition the screen below becomes active again when
	/// the removed screen's transition has played out, otherwise in the next frame.
	/// </summary>
	public void RemoveScreen(bool withTransition)
	{
		float duration = Top.transition.duration;
		Unspawn(Top);
		Reveal(withTransition ? duration : 0f);
	}

	/// <summary>
	/// Removes every screen above the root; the second flag (false at every call) means nothing here.
	/// </summary>
	public void RemoveUntilRoot(bool withTransition, bool flag2)
	{
		float duration = 0f;
		while (Top != null && Top != Root)
		{
			duration = Math.Max(duration, Top.transition.duration);
			Unspawn(Top);
		}
		Reveal(withTransition ? duration : 0f);
	}

	/// <summary>
	/// Removes every screen, the root too, for a change of scene.
	/// </summary>
	public void RemoveAll()
	{
		while (Top != null)
		{
			Unspawn(Top);
		}
		Root = null;
	}

	/// <summary>
	/// The device's back key: the top screen handles it.
	/// </summary>
	public void BackKey()
	{
		Top.OnBackKey();
	}

	/// <summary>
	/// The header's close button: the top screen's override, or else its removal.
	/// </summary>
	public void CloseButton()
	{
		Top.Close();
	}

	/// <summary>
	/// Shows the indicator, starts the command, and runs onComplete (then hides the indicator) in the
	/// first frame in which the command is done.
	/// </summary>
	public void ProcessLoadingIndicatorCommand(ILoadingIndicatorCommand command, Action onComplete, bool showIndicator)
	{
		StartIndicator(showIndicator);
		command.Process();
		commands.Add(new KeyValuePair<ILoadingIndicatorCommand, Action>(command, onComplete));
	}

	/// <summary>
	/// Drops the pending commands and closes the indicator; onClosed runs in the next frame.
	/// </summary>
	public IEnumerator ForceCloseLoadingIndicatorScreen(Action onClosed)
	{
		commands.Clear();
		indicatorRequests = 0;
		IsIndicatorShown = false;
		yield return null;
		onClosed();
	}

	private void Awake()
	{
		Instance = this;
		ResourcesUI = ResourceManager.Spawn("Prefabs/Common/ResourcesUI", transform, CategoryEnum.Default).GetComponent<ResourcesUI>();
	}

	private void Update()
	{
		foreach (KeyValuePair<ILoadingIndicatorCommand, Action> command in commands.ToArray())
		{
			if (command.Key.isDone && commands.Remove(command))
			{
				command.Value();
				StopIndicator();
			}
		}
		foreach (KeyValuePair<UISceneNode, float> activation in new List<KeyValuePair<UISceneNode, float>>(activations))
		{
			if (activation.Value <= Time.time && activations.Remove(activation.Key))
			{
				activation.Key.Activate();
			}
		}
	}

	private void Unspawn(UISceneNode node)
	{
		Screens.Remove(node);
		activations.Remove(node);
		node.Hide();
		node.OnUnspawn();
		ResourceManager.Unspawn(node.gameObject);
	}

	/// <summary>
	/// The new top screen, when a screen had covered it, is shown again and becomes active after
	/// delay; one that a dialog or overlay lay over stayed active.
	/// </summary>
	private void Reveal(float delay)
	{
		if (Top != null && Top.hidden)
		{
			Top.Show();
			activations[Top] = Time.time + delay;
		}
	}
}
