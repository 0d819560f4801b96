using UnityEngine;

/// <summary>
/// The project's button: isEnabled lets it take taps, bright shows it lit or dimmed.
/// </summary>
public class UIButtonAOE : MonoBehaviour
{
	public UIButtonEventAOE buttonEvent;

	public bool isEnabled { get; set; } = true;

	public bool bright { get; set; } = true;

	public void EnsureInit()
	{
		if (buttonEvent == null)
		{
			buttonEvent = new UIButtonEventAOE();
		}
	}

	public void SetBrightnessImmediate(bool bright)
	{
		this.bright = bright;
	}
}

/// <summary>
/// What a tap of the button does besides its handler.
/// </summary>
public class UIButtonEventAOE
{
	public bool isEnabledSound = true;
}
