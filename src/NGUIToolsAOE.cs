using System.Collections.Generic;

using UnityEngine;

public static class NGUIToolsAOE
{
	public enum AnchorSlot
	{
		Top,
		Bottom,
		Left,
		Right
	}

	public enum AnchorValue
	{
		Top,
		Bottom,
		Left,
		Right
	}

	/// <summary>
	/// Ties the rect's slot edge to the value edge of the target, offset by absolute.
	/// </summary>
	public class AnchorSetting
	{
		public readonly Transform target;

		public readonly AnchorSlot slot;

		public readonly AnchorValue value;

		public readonly int absolute;

		public AnchorSetting(Transform target, AnchorSlot slot, AnchorValue value, int absolute = 0)
		{
			this.target = target;
			this.slot = slot;
			this.value = value;
			this.absolute = absolute;
		}
	}

	public static void SetAnchors(UIRect rect, List<AnchorSetting> settings)
	{
		foreach (AnchorSetting setting in settings)
		{
			UIRect.AnchorPoint point = new UIRect.AnchorPoint { target = setting.target, relative = setting.value == AnchorValue.Right || setting.value == AnchorValue.Top ? 1f : 0f, absolute = setting.absolute };
			switch (setting.slot)
			{
			case AnchorSlot.Top:
				rect.topAnchor = point;
				break;
			case AnchorSlot.Bottom:
				rect.bottomAnchor = point;
				break;
			case AnchorSlot.Left:
				rect.leftAnchor = point;
				break;
			case AnchorSlot.Right:
				rect.rightAnchor = point;
				break;
			}
		}
		rect.ResetAnchors();
	}

	/// <summary>
	/// Makes the rect fill the target: every edge on the target's same edge, no offset.
	/// </summary>
	public static void SetUnifiedAnchorsToZero(UIRect rect, Transform target)
	{
		SetAnchors(rect, new List<AnchorSetting>
		{
			new AnchorSetting(target, AnchorSlot.Top, AnchorValue.Top),
			new AnchorSetting(target, AnchorSlot.Bottom, AnchorValue.Bottom),
			new AnchorSetting(target, AnchorSlot.Left, AnchorValue.Left),
			new AnchorSetting(target, AnchorSlot.Right, AnchorValue.Right)
		});
	}
}
