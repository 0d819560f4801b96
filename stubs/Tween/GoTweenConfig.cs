// Stands in for the tween library's (GoKit) GoTweenConfig: the callbacks of a tween.
using System;

public class GoTweenConfig
{
	internal Action<AbstractGoTween> begin;

	internal Action<AbstractGoTween> update;

	internal Action<AbstractGoTween> complete;

	public GoTweenConfig onBegin(Action<AbstractGoTween> onBegin)
	{
		this.begin = onBegin;
		return this;
	}

	public GoTweenConfig onUpdate(Action<AbstractGoTween> onUpdate)
	{
		this.update = onUpdate;
		return this;
	}

	public GoTweenConfig onComplete(Action<AbstractGoTween> onComplete)
	{
		this.complete = onComplete;
		return this;
	}
}
