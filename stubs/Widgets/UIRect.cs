// Stands in for the widget library's UIRect: a rectangle with an alpha and its four anchors, kept as
// state; the stand-in lays nothing out.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public AnchorPoint leftAnchor;

	public AnchorPoint rightAnchor;

	public AnchorPoint bottomAnchor;

	public AnchorPoint topAnchor;

	public float alpha { get; set; } = 1f;

	public void ResetAnchors()
	{
		// No anchors are laid out: the stand-in does no layout.
	}

	/// <summary>An edge tied to a point of the target: relative 0 is its left or bottom, 1 its right or
	/// top, plus absolute units.</summary>
	public struct AnchorPoint
	{
		public Transform target;

		public float relative;

		public int absolute;
	}
}
