// Stands in for the tween library's (GoKit) GoTween: a timed tween of a target, calling its config's
// onBegin when it starts, onUpdate each step and onComplete at its end.
public class GoTween : AbstractGoTween
{
	private readonly GoTweenConfig config;

	private bool begun;

	private bool completed;

	public GoTween(object target, float duration, GoTweenConfig config)
	{
		this.duration = duration;
		this.config = config;
	}

	internal override void goTo(float time)
	{
		if (this.completed)
		{
			return;
		}
		if (!this.begun)
		{
			this.begun = true;
			this.config.begin?.Invoke(this);
		}
		this.totalElapsedTime = time;
		this.config.update?.Invoke(this);
		if (time >= this.duration)
		{
			this.completed = true;
			this.config.complete?.Invoke(this);
		}
	}
}
