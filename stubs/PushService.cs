/*
 * Stand-in for the push service that OneSignalNotificationServiceManager asks to send a message to
 * this device after a delay. There is no server and no network: each message is kept as scheduled,
 * with the time it is due, and printed.
 */
using System;
using System.Collections.Generic;

public static class PushService
{
	public static readonly List<KeyValuePair<DateTime, string>> scheduled = new List<KeyValuePair<DateTime, string>> ();

	public static void Send (TimeSpan delay, string message)
	{
		scheduled.Add (new KeyValuePair<DateTime, string> (DateTime.Now + delay, message));
		Console.WriteLine ("[push in " + delay + "] " + message);
	}
}
