/*
 * Local notifications on iOS. TextBoxManager holds one; the Android side does the scheduling.
 */
using UnityEngine;

public class iOSLocalNotifications : MonoBehaviour
{
}
