// Stand-in for OneSignal, the push-notification service: Init keeps the handler; no notification
// arrives here.
using System.Collections.Generic;

public static class OneSignal
{
	public delegate void NotificationReceived (string message, Dictionary<string, object> additionalData, bool isActive);

	static NotificationReceived handler;

	public static void Init (string appId, string googleProjectNumber, NotificationReceived notificationReceived)
	{
		handler = notificationReceived;
	}
}
