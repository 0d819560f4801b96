using UnityEngine;

/// <summary>
/// The project's label settings: the font (downloaded or built in), and the size and colour it
/// gives the label on its object.
/// </summary>
public class UILabelAOE : MonoBehaviour
{
	public enum FontSizeType
	{
		BattleLarge = 48
	}

	public enum FontColorType
	{
		Warning,
		Brown
	}

	public bool useDLFont;

	private FontSizeType fontSize;

	private FontColorType fontColor;

	public FontSizeType FontSize
	{
		get
		{
			return fontSize;
		}
		set
		{
			fontSize = value;
			GetComponent<UILabel>().fontSize = (int)value;
		}
	}

	public FontColorType FontColor
	{
		get
		{
			return fontColor;
		}
		set
		{
			fontColor = value;
			GetComponent<UILabel>().color = value == FontColorType.Warning ? new Color(0.9f, 0.15f, 0.1f) : new Color(0.4f, 0.25f, 0.1f);
		}
	}
}
