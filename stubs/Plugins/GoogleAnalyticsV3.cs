// Stand-in for the Google Analytics v3 plug-in: no analytics server is reached; each event
// prints one line.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) =>
        Console.WriteLine("ga event: " + eventCategory + " " + eventAction + " " + eventLabel + " " + value);
}
