// Stands in for the tween library's (GoKit) AbstractGoTween: a timeline that Go advances with the frame step.
using System;

public abstract class AbstractGoTween
{
	public float duration { get; protected set; }

	public float totalElapsedTime { get; protected set; }

	public void play()
	{
		Go.Add(this);
	}

	public void complete()
	{
		this.goTo(this.duration);
		Go.Remove(this);
	}

	public void destroy()
	{
		Go.Remove(this);
	}

	// Moves the timeline to time (within 0..duration), running the callbacks passed on the way.
	internal abstract void goTo(float time);

	// False once the tween has reached its end.
	internal bool update(float deltaTime)
	{
		this.goTo(Math.Min(this.totalElapsedTime + deltaTime, this.duration));
		return this.totalElapsedTime < this.duration;
	}
}
