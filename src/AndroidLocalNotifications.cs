/*
 * Schedules one notification with a fixed title, the configured message and a delay of
 * _notificationDelayTimeSec seconds, so 3600 gives one hour.
 */
using UnityEngine;
using System;

public class AndroidLocalNotifications : MonoBehaviour
{
	public string _notificationMessage;
	public int _notificationDelayTimeSec;

	public void SimpleNotification ()
	{
		NotificationManager.SendWithAppIcon (TimeSpan.FromSeconds (_notificationDelayTimeSec),
			"Uncle",
			_notificationMessage, new Color (0, .6f, 1), NotificationIcon.Message);
	}
}
