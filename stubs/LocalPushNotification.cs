// Stand-in for the device's local notifications: a scheduled notification is kept in a list and logged.
using System.Collections.Generic;
using UnityEngine;

public static class LocalPushNotification
{
	public static readonly List<string> Scheduled = new List<string>();

	public static void SendLocalPushNotification(long timeInMilliSeconds, string title, string message, string data)
	{
		string notification = timeInMilliSeconds + " ms: " + title + " - " + message;
		Scheduled.Add(notification);
		Debug.Log(notification);
	}

	public static void CancelAllLocalNotifications()
	{
		Scheduled.Clear();
		Debug.Log("Cancelled all local notifications");
	}
}
