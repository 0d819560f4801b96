// Stands in for the widget library's EventDelegate: a callback kept in a widget's list.
using System.Collections.Generic;

public class EventDelegate
{
	private readonly Callback callback;

	public delegate void Callback();

	public EventDelegate(Callback callback)
	{
		this.callback = callback;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate eventDelegate = new EventDelegate(callback);
		list.Add(eventDelegate);
		return eventDelegate;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate eventDelegate in list.ToArray())
		{
			eventDelegate.callback();
		}
	}
}
