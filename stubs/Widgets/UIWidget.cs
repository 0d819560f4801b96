// Stands in for the widget library's UIWidget: depth, size and color as state.
using UnityEngine;

public class UIWidget : UIRect
{
	public int depth { get; set; }

	public int width { get; set; } = 100;

	public int height { get; set; } = 100;

	public Color color { get; set; } = Color.white;
}
