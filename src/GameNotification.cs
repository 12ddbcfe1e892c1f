/*
 * Lights the notification icon when any achievement's progress reaches the threshold for its
 * current level, rechecked on every achievement change.
 */
using UnityEngine;

public class GameNotification : MonoBehaviour
{
    public GameObject IconNotification;

    void OnEnable()
    {
        EventManager.onAchievmentChanged += OnAchievmentChanged;
    }

    void OnDisable()
    {
        EventManager.onAchievmentChanged -= OnAchievmentChanged;

    }

    void OnAchievmentChanged()
    {
        for (int i = 0; i < GameStatic.AchievmentProcess.Length; i++)
        {
            // Stops at the first reached goal with the icon on; if none is reached, the last check
            // leaves it off.
            if (GameStatic.AchievmentProcess[i] >= GameStatic.achievementInfo[i].Num[GameStatic.AchievmentLevel[i]])
            {
                IconNotification.SetActive(true);
                break;
            }
            else
            {
                IconNotification.SetActive(false);
            }
        }
    }
}
