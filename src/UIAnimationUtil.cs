using UnityEngine;

public static class UIAnimationUtil
{
	public static GoTween FadeIn(UIRect rect, float duration, float delay)
	{
		return Fade(rect, 0f, 1f, duration, delay);
	}

	public static GoTween FadeOut(UIRect rect, float duration, float delay)
	{
		return Fade(rect, 1f, 0f, duration, delay);
	}

	/// <summary>
	/// The alpha stays at from through the delay, then moves to to over duration.
	/// </summary>
	private static GoTween Fade(UIRect rect, float from, float to, float duration, float delay)
	{
		rect.alpha = from;
		return Go.to(rect, delay + duration, new GoTweenConfig().onUpdate(tween => rect.alpha = Mathf.Lerp(from, to, (tween.totalElapsedTime - delay) / duration)));
	}
}
