// Stand-in for Google Analytics for Unity (an analytics service, not rebuilt): LogEvent prints
// the event and keeps it.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public static GoogleAnalyticsV3 instance;
    public List<string> events = new List<string>();

    void Awake()
    {
        instance = this;
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        string e = eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value;
        events.Add(e);
        Debug.Log("Analytics event: " + e);
    }
}
