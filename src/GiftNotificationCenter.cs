using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gift notifications center.
/// </summary>
public class GiftNotificationCenter
{
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static GiftNotificationCenter Instance
    {
        get
        {
            // Taking the lock before the null check means only one instance is ever created.
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new GiftNotificationCenter();
                }

                return _instance;
            }
        }
    }

	/// <summary>
	/// List of notifications.
	/// </summary>
    Dictionary<string, Dictionary<string, GiftReceiveNotificationHandler>> notifications = new Dictionary<string, Dictionary<string, GiftReceiveNotificationHandler>>();

	/// <summary>
	/// The notification unique keys.
	/// </summary>
	List<string> NotificationUniqueKeys = new List<string>();
	
	/// <summary>
	/// The lock.
	/// </summary>
	private static readonly object _lock = new object();
	
	/// <summary>
	/// The instance.
	/// </summary>
	private static GiftNotificationCenter _instance;
	
    /// <summary>
    /// Initializes a new instance of the <see cref="GiftNotificationCenter"/> class.
    /// </summary>
    public GiftNotificationCenter()
    {
    }

	/// <summary>
	/// Adds the notification.
	/// </summary>
	/// <param name="observer">Observer.</param>
	/// <param name="name">Name.</param>
	/// <param name="notificationHandler">Notification handler.</param>
	public void AddNotification(object observer, string name, GiftReceiveNotificationHandler notificationHandler)
    {
        // An empty name is rejected as well as a null one.
        if (observer == null || string.IsNullOrEmpty(name) || notificationHandler == null)
        {
            Debug.LogError("observer or name or notificationHandler must not be null!");
            return;
        }

		string UniqueKey = UniqueKeyFor (observer, name);
		// Because keys are per type, a second instance of the same type cannot subscribe to the
		// same event; it is logged and ignored.
		if (NotificationUniqueKeys.Contains(UniqueKey))
		{
			Debug.LogError ("You had added '" + name + "' notification for observer " + observer.GetType ());
			return;
		}

		NotificationUniqueKeys.Add (UniqueKey);

        Dictionary<string, GiftReceiveNotificationHandler> handlers;
        if (!notifications.TryGetValue(name, out handlers))
        {
            handlers = new Dictionary<string, GiftReceiveNotificationHandler>();
            notifications[name] = handlers;
        }
		handlers.Add(UniqueKey, notificationHandler);
    }

	/// <summary>
	/// Removes the notification.
	/// </summary>
	/// <param name="observer">Observer.</param>
	/// <param name="name">Name.</param>
	public void RemoveNotification(object observer, string name)
    {
        if (observer == null || string.IsNullOrEmpty(name))
        {
            Debug.LogError("observer or name or notificationHandler must not be null!");
            return;
        }

		// Any instance of the type removes that type's subscription, not just the instance that
		// added it.
		string UniqueKey = UniqueKeyFor (observer, name);
		if (NotificationUniqueKeys.Contains(UniqueKey))
		{
			NotificationUniqueKeys.Remove (UniqueKey);

			Dictionary<string, GiftReceiveNotificationHandler> handlers;
			if (notifications.TryGetValue (name, out handlers))
			{
				if (handlers.ContainsKey (UniqueKey))
				{
					handlers.Remove (UniqueKey);
				}
				else 
				{
					// Reached only if the key list and the handler table disagree.
					Debug.LogWarning("You should add a notification, before remove notification");
				}

				// Dropping the emptied table lets posts for this name find nothing.
				if (handlers.Count == 0)
				{
					notifications.Remove(name);
				}
			}
		}
    }

	/// <summary>
	/// Posts the notification.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="parameter">Parameter.</param>
	public void PostNotification(string name, Dictionary<string, object> parameter = null)
    {
        Dictionary<string, GiftReceiveNotificationHandler> handlers;
        // Posting a name with no subscribers does nothing.
        if (notifications.TryGetValue(name, out handlers))
        {
            // A copy is walked, so a handler may add or remove subscriptions for this name.
            foreach (KeyValuePair<string, GiftReceiveNotificationHandler> handler in new List<KeyValuePair<string, GiftReceiveNotificationHandler>>(handlers))
            {
				GiftReceiveNotificationHandler notificationHandler = handler.Value;
				if (notificationHandler != null)
				{
					// The parameter dictionary goes to each handler as given, and may be null.
					notificationHandler(name, parameter);
				}
				else
				{
					handlers.Remove(handler.Key);
				}
            }
        }
    }

	/// <summary>
	/// Uniques the key for.
	/// </summary>
	/// <returns>The key for.</returns>
	/// <param name="observer">Observer.</param>
	/// <param name="name">Name.</param>
	private string UniqueKeyFor(object observer, string name)
	{
		// The key is the observer's full type name plus the event name, so every instance of one
		// type shares a single key per event.
		return observer.GetType () + "_" + name;
	}
}
