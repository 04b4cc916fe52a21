/// <summary>
/// Holds one global switch, true by default, shared by all callers.
/// </summary>
public static class NotificationsManager
{
    public static bool notificationsEnabled = true;
}
