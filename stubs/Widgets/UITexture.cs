// Stands in for the widget library's UITexture: the texture shown.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture { get; set; }
}
