using UnityEngine;

public static class NotificationsManager
{
    // Set by a settings toggle; notifications stay on until the key exists.
    const string NotificationsOffKey = "NOTIFICATIONS_OFF";

    public static bool notificationsEnabled
    {
        get { return !PlayerPrefs.HasKey(NotificationsOffKey); }
    }
}
