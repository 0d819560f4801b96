using System;

/// <summary>
/// Runs the async-battle tutorial's sequence: after a pause the map goes to the tutorial rival's pin
/// and selects it; the callback runs when the pin has been shown a while.
/// </summary>
public class WorldMapTutorialEffector
{
	private readonly WorldMapPinCtrl pinCtrl;

	public WorldMapTutorialEffector(WorldMapCtrl mapCtrl, WorldMapListCtrl listCtrl, WorldMapPinCtrl pinCtrl)
	{
		this.pinCtrl = pinCtrl;
	}

	public void Start(Action onComplete)
	{
		GoTweenChain tween = new GoTweenChain();
		tween.appendDelay(1f);
		tween.append(new GoTween(this, 1.5f, new GoTweenConfig().onBegin(tw => this.pinCtrl.MovePinForAsyncBattleTutorial()).onComplete(tw => onComplete())));
		tween.play();
	}
}
