// Stand-in for the rate-me prompt: logs the completed level and goes on (no store prompt).
using System;
using UnityEngine;

public class RatemeLevelHandler
{
    static RatemeLevelHandler instance;

    public static RatemeLevelHandler GetInstance() { return instance ?? (instance = new RatemeLevelHandler()); }

    public void CompleteLevel(string level, Action onDone)
    {
        Debug.Log("rateme level " + level);
        if (onDone != null) onDone();
    }
}
