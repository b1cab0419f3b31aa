using UnityEngine;

/// <summary>
/// Game time scale: 0 while a menu is up, 1 in play.
/// </summary>
public static class TimeManager
{
    public static float scale
    {
        get { return Time.timeScale; }
        set { Time.timeScale = value; }
    }
}
