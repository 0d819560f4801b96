// Stands in for the widget library's TweenAlpha: tweens the alpha of the UIRect on its GameObject.
public class TweenAlpha : UITweener
{
	public float from = 1f;

	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		this.GetComponent<UIRect>().alpha = this.from + (this.to - this.from) * factor;
	}
}
