// Stand-in for the analytics service: an event is written to the log instead of being sent.
using UnityEngine;

public class GoogleAnalytics
{
	public static GoogleAnalytics Instance = new GoogleAnalytics();

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("Analytics: " + eventCategory + " " + eventAction + " " + eventLabel + " " + value);
	}
}
