/// <summary>
/// How a screen comes in: it becomes active once duration seconds have passed; a layered one
/// (a dialog or an overlay) leaves the screen below it shown.
/// </summary>
public abstract class UISceneTransition
{
	internal readonly float duration;

	internal readonly bool layered;

	protected UISceneTransition(float duration, bool layered)
	{
		this.duration = duration;
		this.layered = layered;
	}
}

public class TransitionFade : UISceneTransition
{
	public TransitionFade() : base(0.3f, false)
	{
	}
}

public class TransitionDialog : UISceneTransition
{
	public TransitionDialog() : base(0.2f, true)
	{
	}
}

public class TransitionOverlayFade : UISceneTransition
{
	public TransitionOverlayFade() : base(0.3f, true)
	{
	}
}

public class TransitionOverlay : UISceneTransition
{
	public TransitionOverlay() : base(0f, true)
	{
	}
}

public class TransitionBottom : UISceneTransition
{
	public TransitionBottom() : base(0.25f, false)
	{
	}
}
