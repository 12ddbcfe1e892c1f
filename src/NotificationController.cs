/*
 * Each time the app is paused, schedules a local notification one day ahead with one of four
 * random messages and keeps the returned id in LastNotificationId. Resuming, when statusPause is
 * false, does nothing, and every pause adds another notification.
 */
using System;
using UnityEngine;

public class NotificationController : MonoBehaviour
{

    int LastNotificationId;
    // Use this for initialization
    void Awake()
    {

    }
    void OnEnable()
    {

    }

    void OnApplicationPause(bool statusPause)
    {
        if (statusPause)
        {
            NotificationLocal();
        }
    }
    private void NotificationLocal()
    {
        // Integer Range excludes 4, so rd is 0 to 3 and one message is always chosen.
        int rd = UnityEngine.Random.Range(0, 4);
        string str = string.Empty;
        switch (rd)
        {
            case 0:
                str = "We've missed you SO MUCH!";
                break;
            case 1:
                str = "Many beautiful things are waiting to your response!";
                break;
            case 2:
                str = "If you don't mind your money, no one will!";
                break;
            case 3:
                str = "Welcome back my friend";
                break;
            default:
                break;
        }
        LastNotificationId = LocalNotification.SendNotification(TimeSpan.FromDays(1), str);
    }

    void Update()
    {

    }
}
