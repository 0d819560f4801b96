// Stands in for the tween library's (GoKit) GoTweenChain: tweens and delays played one after another.
using System;
using System.Collections.Generic;

public class GoTweenChain : AbstractGoTween
{
	private readonly List<AbstractGoTween> items = new List<AbstractGoTween>();

	public GoTweenChain appendDelay(float delay)
	{
		return this.append(new GoTween(null, delay, new GoTweenConfig()));
	}

	public GoTweenChain append(AbstractGoTween tween)
	{
		this.items.Add(tween);
		this.duration += tween.duration;
		return this;
	}

	internal override void goTo(float time)
	{
		float start = 0f;
		foreach (AbstractGoTween item in this.items)
		{
			if (time >= start)
			{
				item.goTo(Math.Min(time - start, item.duration));
			}
			start += item.duration;
		}
		this.totalElapsedTime = time;
	}
}
