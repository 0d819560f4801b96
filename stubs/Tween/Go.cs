// Stands in for the tween library's (GoKit) Go: the running tweens, advanced by UnityEngine.Player.Step.
using System.Collections.Generic;

public static class Go
{
	private static readonly List<AbstractGoTween> tweens = new List<AbstractGoTween>();

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		GoTween tween = new GoTween(target, duration, config);
		tween.play();
		return tween;
	}

	internal static void Add(AbstractGoTween tween)
	{
		if (!tweens.Contains(tween))
		{
			tweens.Add(tween);
		}
	}

	internal static void Remove(AbstractGoTween tween)
	{
		tweens.Remove(tween);
	}

	/// <summary>
	/// Every tween advances here at the same point of the frame. GoKit runs each tween in the
	/// update phase that its config names.
	/// </summary>
	internal static void Update(float deltaTime)
	{
		foreach (AbstractGoTween tween in tweens.ToArray())
		{
			if (tweens.Contains(tween) && !tween.update(deltaTime))
			{
				tweens.Remove(tween);
			}
		}
	}

	internal static void Clear()
	{
		tweens.Clear();
	}
}
