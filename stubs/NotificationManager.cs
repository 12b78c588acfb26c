/*
 * Stand-in for the device's local notification plugin: each notification is kept as scheduled, with
 * its delay, and printed. There is no device here to show it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum NotificationIcon
{
	Message
}

public static class NotificationManager
{
	public static readonly List<NotificationParams> scheduled = new List<NotificationParams> ();

	public static void SendWithAppIcon (TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
	{
		scheduled.Add (new NotificationParams {
			Id = scheduled.Count + 1,
			Delay = delay,
			Title = title,
			Message = message,
			Ticker = message,
			SmallIcon = smallIcon,
			SmallIconColor = smallIconColor
		});
		Console.WriteLine ("[notification in " + delay + "] " + title + ": " + message);
	}

	public static void CancelAll ()
	{
		scheduled.Clear ();
		Console.WriteLine ("[notifications cancelled]");
	}
}
