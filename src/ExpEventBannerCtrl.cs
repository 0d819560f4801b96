using System;

using DataModel;

using DataModelImplements;

using UnityEngine;

/// <summary>
/// The banner of an event running now, with the time left until it ends.
/// </summary>
public class ExpEventBannerCtrl : MonoBehaviour
{
	[SerializeField]
	private UILabel timeLabel;

	private TimedEvent timedEvent;

	public void Setup(TimedEvent timedEvent)
	{
		this.timedEvent = timedEvent;
		this.UpdateEventTime();
	}

	/// <summary>
	/// The screen calls this whether or not the banner has an event to show.
	/// </summary>
	public void UpdateEventTime()
	{
		if (this.timedEvent != null)
		{
			TimeSpan left = TimeSpan.FromSeconds(Math.Max(0L, this.timedEvent.EndTime - G.Clock.Now));
			this.timeLabel.text = string.Format(DMUtility.GetDicMappedString("WORLDMAP_EVENT_TIME_LEFT"), left.Days, left.Hours, left.Minutes, left.Seconds);
		}
	}
}
