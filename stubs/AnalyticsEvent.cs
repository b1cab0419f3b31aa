// Stand-in for the analytics service: logs each event.
using UnityEngine;

public static class AnalyticsEvent
{
    public static void LogEvent(string category, string action, string label, int value)
    {
        Debug.Log("analytics " + category + " " + action + " " + label + " " + value);
    }
}
