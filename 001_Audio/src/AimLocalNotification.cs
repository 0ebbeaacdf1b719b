using System;
using CrossPromotionCenter.Android;
using UnityEngine;
using UnityEngine.SceneManagement;

#if UNITY_IOS
using Unity.Notifications.iOS;
#endif

public static class AimLocalNotification
{
    public static void Init()
    {
        CrossPromotionMapsInterfaceUtils.Log("Initializing local notifications...");

        var settings = Resources.Load<CrossPromotionMapsSettings>("Cross_Promotion_Maps_Settings");
        if (settings.MapSelected == null)
        {
            Debug.LogError(
                "A CP Map must be selected before initializing the notifications. You can select a Map in the Cross Promotion Maps Settings (Resources/Cross_Promotion_Maps_Settings).");
            return;
        }

        var smallIcon = settings.MapSelected.SmallIcon.Name + settings.MapSelected.SmallIcon.Extension;
        var largeIcon = settings.MapSelected.BigIcon.Name + settings.MapSelected.BigIcon.Extension;

        foreach (var item in settings.NotificationSettings.notifcationSetup.items)
        {
#if UNITY_ANDROID
            if (item.actionButtonText1 != null || item.actionButtonText2 != null || item.actionButtonText3 != null)
            {
                SetupExpandableNotification(item.Id, item.Title, item.Body, smallIcon, largeIcon, item.Delay);
            }
            else
#endif
            {
                SetupNotification(item.Id, item.Title, item.Body, smallIcon, largeIcon, item.Delay);
            }
        }
    }


    public static void SetupNotification(int id, string title, string body, string smallIcon, string largeIcon,
        int delay)
    {
#if UNITY_ANDROID
        CrossPromoCenter.Instance.DispatchAndriodNotification(id, title, body, smallIcon, largeIcon, delay, () =>
        {
            var timeAtStart = DateTime.Now;
            var timeToWait = new TimeSpan(0, 0, CrossPromoCenter.Instance.MapSelected.notificationSetup.WINDOW_SIZE);
            var previousSceneCount = 0;
            var detectedSetup = false;

            var timeLeft = timeAtStart.Add(timeToWait);

            Debug.Log("Start loop");
            int check = 500;
               int waitMinutes = 20;

            while (DateTime.Now < timeLeft)
            {
                Debug.Log($"[{id}] Entered loop: {DateTime.Now} timeAtStart: {timeAtStart} waitTime: {waitMinutes} minutes");
                check = 0;
                waitMinutes = 20;
                var currentSceneCount = 0;
                
                try
                {
                    currentSceneCount = SceneManager.sceneCount;
                }
                catch (Exception ex)
                {
                    AIM_IngameLog.NewLog?.Invoke(ex.Message, LogType.Exception);
                    Debug.LogError($"[{id}] Exception on SceneManager.sceneCount: {ex}");
                }

                if (currentSceneCount != previousSceneCount)
                {
                    Debug.Log("--Enter the loop---First check--->>> Detected a new scene load or unload");
                    var sceneToLoad = CrossPromoCenter.Instance
                        .MapSelected
                        .notificationSetup
                        .SCENE_TO_LOAD_NAME;

                    for (int e = 0;
                        SceneManager.GetSceneByName(sceneToLoad).isLoaded && e < SceneManager.GetSceneByName(sceneToLoad).GetRootGameObjects().Length;
                        e++)
                    {
                        var rootGo = SceneManager.GetSceneByName(sceneToLoad).GetRootGameObjects()[e];

                        if (rootGo.name.Contains(CrossPromoCenter.Instance.MapSelected.name))
                        {
                            Debug.Log($"[{id}]On Foun Aim Cross Promotion  Check:{check} {sceneToLoad} config: {CrossPromoCenter.Instance.MapSelected.notificationSetup.WINDOW_SIZE}");
                            detectedSetup = true;

                            break;
                        }
                    }
                }
                else
                {
                    Debug.Log(
                        $"[{id}]On else else else  Check{check} Now: {DateTime.Now} timeAtStart: {timeAtStart} timeLeft: {timeLeft}");

               

                    for (int e = 0;
                        e < SceneManager.GetActiveScene().GetRootGameObjects().Length;
                        e++)
                    {
                        var rootGo = SceneManager.GetActiveScene().GetRootGameObjects()[e];

                        if (rootGo.name.Contains(CrossPromoCenter.Instance.MapSelected.name))
                        {
                            Debug.Log(
                                $"[{id}]On else else else  Check:{check} {SceneManager.GetActiveScene().name} ({CrossPromoCenter.Instance.MapSelected.notificationSetup.WINDOW_SIZE}) config: {CrossPromoCenter.Instance.MapSelected.notificationSetup.WINDOW_SIZE}");
                            detectedSetup = true;

                            break;
                        }
                    }
                }

                if (detectedSetup)
                {
                    break;
                }

                Debug.Log("bucle---->>>  7ADSJASKDJASDASAASbucle---->  7ADSJASKDJASDASAASbucle---->  7ADSJASKDJASD");
                previousSceneCount = currentSceneCount;
            }
            check++;
            Debug.Log($"[{id}] end loop: {DateTime.Now} timeToWait: {timeToWait} time range: {DateTime.Now.Subtract(timeAtStart)}" );
 }); 
#endif
    }


    public static void SetupExpandableNotification(int id, string title, string body, string smallIcon, string largeIcon,
        int delay)
    {
#if UNITY_ANDROID
        var actionButtonNames = new string[]
        {
            CrossPromoCenter.Instance.MapSelected.notificationSetup
                .notifcationSetup.items[id - 1].actionButtonText1,
            CrossPromoCenter.Instance.MapSelected.notificationSetup
                .notifcationSetup.items[id - 1].actionButtonText2,
            CrossPromoCenter.Instance.MapSelected.notificationSetup
                .notifcationSetup.items[id - 1].actionButtonText3
        };
        CrossPromoCenter.Instance.DispatchAndriodExpandableNotification(id, title, body, smallIcon, largeIcon, delay,
            actionButtonNames, () =>
            {
                var timeAtStart = DateTime.Now;
                var timeToWait = new TimeSpan(0, 0, CrossPromoCenter.Instance.MapSelected.notificationSetup.WINDOW_SIZE);
                var timeLeft = timeAtStart.Add(timeToWait);

                var previousSceneCount = 0;
                var detectedSetup = false;

                Debug.Log("Start loop");
                while (DateTime.Now < timeLeft)
                {
                    Debug.Log("Entered loop:" + DateTime.Now + " timeAtStart:" + timeAtStart);

                    var currentSceneCount = 0;

                    try
                    {
                        currentSceneCount = SceneManager.sceneCount;
                    }
                    catch (Exception ex)
                    {
                        Debug.Log($" on Andriod {id} Exception in SceneManager.sceneCount: {ex}");
                    }

                    if (currentSceneCount != previousSceneCount)
                    {
                        Debug.Log($"[{id}] currentSceneCount != previousSceneCount {currentSceneCount}");

                        var sceneToLoad = CrossPromoCenter.Instance.MapSelected.notificationSetup
                            .SCENE_TO_LOAD_NAME;

                        for (int i = 0;
                             SceneManager.GetSceneByName(sceneToLoad).isLoaded && i < SceneManager.GetSceneByName(sceneToLoad).GetRootGameObjects().Length;
                             i++)
                        {
                            var rootGo = SceneManager.GetSceneByName(sceneToLoad).GetRootGameObjects()[i];
                            if (rootGo.name.Contains(CrossPromoCenter.Instance.MapSelected.name))
                            {
                                Debug.Log("Complete");

                                detectedSetup = true;
                            }
                        }
                    }
                    else
                    {
                        Debug.Log($"[{id}] Waiting. DeltaTime: {DateTime.Now.Subtract(timeAtStart)}");

                        for (int i = 0; i < SceneManager.GetActiveScene().GetRootGameObjects().Length; i++)
                        {
                            var rootGo = SceneManager.GetActiveScene().GetRootGameObjects()[i];
                            if (rootGo.name.Contains(CrossPromoCenter.Instance.MapSelected.name))
                            {
                                Debug.Log("CompleteX");

                                detectedSetup = true;
                                break;
                            }
                        }
                    }

                    if (detectedSetup)
                    {
                        break;
                    }

                    previousSceneCount = currentSceneCount;
                }
            });
#endif
    }

    public static void CancelNotification(int id)
    {
#if UNITY_ANDROID
        CrossPromoCenter.Instance.CancelAndroidNotification(id);
#elif UNITY_IOS
        iOSNotificationCenter.RemoveScheduledNotification(id.ToString());
#endif
    }

    public static void CancelAllNotifications()
    {
        Debug.Log("Local notifications cancel all called.");
#if UNITY_IOS
        UnityEngine.iOS.NotificationServices.CancelAllLocalNotifications();
#elif UNITY_ANDROID
        CrossPromoCenter.Instance.CancelAllAndroidNotifications();
#endif
    }

    public static void HideAllNotifications()
    {
        Debug.Log("Local notifications hide all called.");
#if UNITY_ANDROID
        CrossPromoCenter.Instance.HideNotifications();
#endif
    }
}
