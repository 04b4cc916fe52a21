// Stand-ins for the game's plug-ins, not the real ones: Unity Ads (UnityEngine.Advertisements), the Android
// native plug-in (SA.*: singletons, permissions, share, local notifications, AndroidDialog), UnbiasedTime and
// the Google2u table interfaces. The "device" prints what it would show and answers as a user would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    // Always ready; a shown video is watched to its end.
    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("[Ad] " + placementId);
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace SA.Common.Pattern
{
    // Instance: the scene's T, or a new GameObject with T on first use (again after Engine.Reset).
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T instance;
        public static T Instance
        {
            get
            {
                if (instance == null) instance = Engine.Find<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
                return instance;
            }
        }
    }
}

namespace SA.Common.Models
{
    public class UM_NotificationController : SA.Common.Pattern.Singleton<UM_NotificationController>
    {
        public int Scheduled; // how many are pending

        public int ScheduleLocalNotification(string title, string message, int seconds)
        {
            Console.WriteLine("[Notification] in " + seconds + " s: " + title + ": " + message);
            return ++Scheduled;
        }

        public void CancelAllLocalNotifications() => Scheduled = 0;
    }

    public class AndroidNotificationManager : SA.Common.Pattern.Singleton<AndroidNotificationManager>
    {
        public void HideAllNotifications() { } // nothing is shown on the stand-in device's tray
    }
}

namespace SA.Unity.Plugins
{
    public enum AN_Permission { READ_EXTERNAL_STORAGE, WRITE_EXTERNAL_STORAGE }
    public enum AN_PermissionState { PERMISSION_GRANTED, PERMISSION_DENIED }

    public class AN_GrantPermissionsResult
    {
        public Dictionary<AN_Permission, AN_PermissionState> RequestedPermissionsState { get; } = new Dictionary<AN_Permission, AN_PermissionState>();
    }

    // The stand-in device's user grants whatever is asked; grants last until Engine.Reset.
    public class PermissionsManager : SA.Common.Pattern.Singleton<PermissionsManager>
    {
        static readonly HashSet<AN_Permission> granted = new HashSet<AN_Permission>();
        public static event Action<AN_GrantPermissionsResult> ActionPermissionsRequestCompleted;

        public static bool IsPermissionGranted(AN_Permission permission) => granted.Contains(permission);

        public void RequestPermissions(params AN_Permission[] permissions)
        {
            var result = new AN_GrantPermissionsResult();
            foreach (var p in permissions)
            {
                granted.Add(p);
                result.RequestedPermissionsState[p] = AN_PermissionState.PERMISSION_GRANTED;
            }
            Console.WriteLine("[Permission] granted: " + string.Join(", ", permissions));
            ActionPermissionsRequestCompleted?.Invoke(result);
        }

        internal static void ResetDevice() { granted.Clear(); ActionPermissionsRequestCompleted = null; }
    }

    public static class UM_ShareUtility
    {
        public static void ShareMedia(string caption, string message, Texture2D texture) =>
            Console.WriteLine("[Share] " + caption + ": " + message + (texture != null ? " (" + texture.width + "x" + texture.height + " picture)" : ""));
    }
}

namespace Google2u
{
    public interface IGoogle2uRow { }
    public interface IGoogle2uDB { }
}

public enum AndroidDialogResult { YES, NO }

// A native yes/no dialog: printed, kept as Open until the host answers it.
public class AndroidDialog
{
    public static AndroidDialog Open { get; internal set; }
    public string title, message;
    public event Action<AndroidDialogResult> ActionComplete;

    public static AndroidDialog Create(string title, string message)
    {
        Console.WriteLine("[Dialog] " + title + ": " + message);
        return Open = new AndroidDialog { title = title, message = message };
    }

    public void Answer(AndroidDialogResult result)
    {
        if (Open == this) Open = null;
        ActionComplete?.Invoke(result);
    }
}

// Reads the stand-in engine's device clock: launch time plus all time stepped or slept.
public class UnbiasedTime
{
    public static UnbiasedTime Instance { get; } = new UnbiasedTime();
    public DateTime Now() => Engine.Now;
}
