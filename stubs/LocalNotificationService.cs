/*
 * Plain stand-in for the device's local notifications: a scheduled notification is kept under its
 * id, where a run can read it, and logged; nothing is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalNotificationService
{
    //Attributes
    public static LocalNotificationService Instance = new LocalNotificationService();
    /// <summary>
    /// The scheduled notifications by id; a new one under the same id replaces the old.
    /// </summary>
    public Dictionary<int, (string Title, string Text, int DelaySeconds)> Scheduled = new Dictionary<int, (string Title, string Text, int DelaySeconds)>();

    //Methods
    public void ScheculeLocalNotification(int id, string title, string text, int delaySeconds)
    {
        Scheduled[id] = (title, text, delaySeconds);
        Debug.Log("Notification " + id + " in " + delaySeconds + "s: " + title + " - " + text);
    }
}
