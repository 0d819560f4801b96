// Stands in for the widget library's UIRect: a rectangle with an alpha; the stand-in lays nothing out.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public float alpha { get; set; } = 1f;

	public void ResetAnchors()
	{
		// No anchors are kept: the stand-in does no layout.
	}
}
