// Stands in for the widget library's UIRect: a rectangle with an alpha and the anchors of its four
// edges; the stand-in lays nothing out.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>An edge's anchor: the target's point at relative (0 its left or bottom, 1 its right or
	/// top), moved by absolute pixels; no target leaves the edge free.</summary>
	public class AnchorPoint
	{
		public Transform target;

		public float relative;

		public int absolute;
	}

	public float alpha { get; set; } = 1f;

	public AnchorPoint leftAnchor { get; } = new AnchorPoint();

	public AnchorPoint rightAnchor { get; } = new AnchorPoint();

	public AnchorPoint bottomAnchor { get; } = new AnchorPoint();

	public AnchorPoint topAnchor { get; } = new AnchorPoint();

	public void ResetAnchors()
	{
		// Nothing is laid out from the anchors, so there is nothing to reset.
	}
}
