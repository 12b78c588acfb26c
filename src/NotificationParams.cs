/*
 * Holds one notification's settings as plain data; sound, vibration and light default to on, and
 * every other field defaults to zero or null.
 */
using UnityEngine;

public class NotificationParams
{
    public int Id;
    public System.TimeSpan Delay;
    public string Title;
    public string Message;
    public string Ticker;
    public bool Sound = true;
    public bool Vibrate = true;
    public bool Light = true;
    public NotificationIcon SmallIcon;
    public Color SmallIconColor;
    public string LargeIcon;
}
