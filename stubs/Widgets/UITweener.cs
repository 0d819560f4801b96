// Stands in for the widget library's UITweener: while enabled it plays over delay + duration with the
// frame step, then disables itself and calls onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	public float delay;

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private float elapsed;

	public void ResetToBeginning()
	{
		this.elapsed = 0f;
		this.OnUpdate(0f);
	}

	public void PlayForward()
	{
		this.ResetToBeginning();
		this.enabled = true;
	}

	// Applies the tween at factor (0 at the start, 1 at the end).
	protected abstract void OnUpdate(float factor);

	private void Update()
	{
		this.elapsed += Time.deltaTime;
		this.OnUpdate(Mathf.Clamp01((this.elapsed - this.delay) / this.duration));
		if (this.elapsed >= this.delay + this.duration)
		{
			this.enabled = false;
			EventDelegate.Execute(this.onFinished);
		}
	}
}
