/*
 * Stand-in for the Google Analytics plug-in's GoogleAnalyticsV4: there is no analytics service
 * here, so each call writes one line with what it was given.
 */
using System;

public class GoogleAnalyticsV4
{
    static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public static GoogleAnalyticsV4 getInstance()
    {
        return instance;
    }

    public void StartSession()
    {
        Console.WriteLine("Analytics: session started");
    }

    public void LogScreen(string title)
    {
        Console.WriteLine("Analytics: screen " + title);
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        Console.WriteLine("Analytics: event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }

    public void LogException(string exceptionDescription, bool isFatal)
    {
        Console.WriteLine("Analytics: exception " + exceptionDescription + (isFatal ? " (fatal)" : ""));
    }
}
