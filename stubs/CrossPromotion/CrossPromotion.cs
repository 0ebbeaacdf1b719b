// Stand-in for the cross-promotion plugin (namespace CrossPromotionCenter.Android): its settings
// asset (Resources/Cross_Promotion_Maps_Settings) and the notification center. Nothing reaches the
// device's notification tray: the center keeps what is scheduled, and Open runs a notification's
// callback as the device does when the player taps it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CrossPromotionCenter.Android
{
    public static class CrossPromotionMapsInterfaceUtils
    {
        public static void Log(string message) => Debug.Log("[CrossPromotion] " + message);
    }

    [Serializable]
    public class CrossPromotionIcon
    {
        public string Name;
        public string Extension;
    }

    [Serializable]
    public class CrossPromotionNotificationItem
    {
        public int Id;
        public string Title;
        public string Body;
        public int Delay;
        public string actionButtonText1;
        public string actionButtonText2;
        public string actionButtonText3;
    }

    [Serializable]
    public class CrossPromotionNotificationSetup
    {
        public CrossPromotionNotificationItem[] items;
    }

    [Serializable]
    public class CrossPromotionNotificationSettings
    {
        /// <summary>Seconds an opened notification waits for the map to show up.</summary>
        public int WINDOW_SIZE;
        public string SCENE_TO_LOAD_NAME;
        public CrossPromotionNotificationSetup notifcationSetup;
    }

    [Serializable]
    public class CrossPromotionMap
    {
        public string name;
        public CrossPromotionIcon SmallIcon;
        public CrossPromotionIcon BigIcon;
        public CrossPromotionNotificationSettings notificationSetup;
    }

    public class CrossPromotionMapsSettings : ScriptableObject
    {
        public CrossPromotionMap MapSelected;
        public CrossPromotionNotificationSettings NotificationSettings;
    }

    public class CrossPromoCenter
    {
        public class ScheduledNotification
        {
            public int Id;
            public string Title;
            public string Body;
            public string SmallIcon;
            public string LargeIcon;
            public int Delay;
            public string[] ActionButtons;
            public Action OnOpen;
        }

        private static CrossPromoCenter instance;

        public static CrossPromoCenter Instance => instance ?? (instance = new CrossPromoCenter());

        public readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();

        public bool hidden;

        public CrossPromotionMap MapSelected => Resources.Load<CrossPromotionMapsSettings>("Cross_Promotion_Maps_Settings")?.MapSelected;

        public void DispatchAndriodNotification(int id, string title, string body, string smallIcon, string largeIcon, int delay, Action onOpen) =>
            DispatchAndriodExpandableNotification(id, title, body, smallIcon, largeIcon, delay, null, onOpen);

        public void DispatchAndriodExpandableNotification(int id, string title, string body, string smallIcon, string largeIcon, int delay, string[] actionButtons, Action onOpen)
        {
            CancelAndroidNotification(id);
            Scheduled.Add(new ScheduledNotification { Id = id, Title = title, Body = body, SmallIcon = smallIcon, LargeIcon = largeIcon, Delay = delay, ActionButtons = actionButtons, OnOpen = onOpen });
        }

        public void CancelAndroidNotification(int id) => Scheduled.RemoveAll(n => n.Id == id);

        public void CancelAllAndroidNotifications() => Scheduled.Clear();

        public void HideNotifications() => hidden = true;

        /// <summary>The player taps notification id: the app comes up and its callback runs.</summary>
        public void Open(int id) => Scheduled.Find(n => n.Id == id)?.OnOpen?.Invoke();
    }
}
