/*
 * Has the push service send a message to this device after a delay: the line after a wait, when
 * the wait box shows, and a reminder that the story is waiting when the player quits.
 */
using UnityEngine;
using System;
using System.Collections;

public class OneSignalNotificationServiceManager : MonoBehaviour
{
	public int notificationDelaySecs;
	public string notificationMessage;
	public int reminderDelaySecs;

	public void NotificaionOnWaitBox ()
	{
		PushService.Send (TimeSpan.FromSeconds (notificationDelaySecs), notificationMessage);
	}

	public IEnumerator PostDelayedNotifications ()
	{
		PushService.Send (TimeSpan.FromSeconds (reminderDelaySecs), Lang.Get.PushNotificationMessage);
		yield break;
	}
}
