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

	/// <summary>
	/// Anchors each edge (slot) of rect to an edge (value) of its target, moved by absolute pixels; a
	/// null target leaves that edge free.
	/// </summary>
	public static void SetAnchors(UIRect rect, List<AnchorSetting> settings)
	{
		foreach (AnchorSetting setting in settings)
		{
			UIRect.AnchorPoint point = new[] { rect.topAnchor, rect.bottomAnchor, rect.leftAnchor, rect.rightAnchor }[(int)setting.slot];
			point.target = setting.target;
			point.relative = (setting.value == AnchorValue.Top || setting.value == AnchorValue.Right) ? 1f : 0f;
			point.absolute = setting.absolute;
		}
	}

	/// <summary>
	/// Anchors every edge of rect to the same edge of target with no offset, so that rect covers it.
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
