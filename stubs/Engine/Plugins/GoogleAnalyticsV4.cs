// Stand-in for the Google Analytics V4 plugin (the calls the game makes): keeps the hits it is given and sends nothing.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public enum DebugMode
    {
        ERROR,
        WARNING,
        INFO,
        VERBOSE
    }

    public string androidTrackingCode;
    public string IOSTrackingCode;
    public string otherTrackingCode;
    public string productName;
    public string bundleIdentifier;
    public string bundleVersion;
    public int dispatchPeriod;
    public int sampleFrequency;
    public DebugMode logLevel;
    public bool anonymizeIP;
    public bool UncaughtExceptionReporting;
    public bool sendLaunchEvent;
    public bool dryRun;
    public int sessionTimeout;
    public bool enableAdId;

    /// <summary>The hits logged so far, one line each, as "kind: fields".</summary>
    public readonly List<string> hits = new List<string>();

    static GoogleAnalyticsV4 instance;

    /// <summary>The latest instance to wake up; a root one lives across scene loads.</summary>
    public static GoogleAnalyticsV4 getInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        if (transform.parent == null) DontDestroyOnLoad(gameObject);
    }

    public void LogScreen(string title)
    {
        Record("screen: " + title);
    }

    public void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel)
    {
        Record("timing: " + timingCategory + ", " + timingInterval + " ms, " + timingName + ", " + timingLabel);
    }

    public void LogException(string exceptionDescription, bool isFatal)
    {
        Record("exception: " + exceptionDescription + (isFatal ? " (fatal)" : string.Empty));
    }

    void Record(string hit)
    {
        hits.Add(hit);
        if (logLevel == DebugMode.VERBOSE) Debug.Log("GoogleAnalyticsV4 " + hit);
    }
}
