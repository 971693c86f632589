using System;
using DSPWeb;

public class MilkyWayWebClient
{
    public int loginKey;
    public long fullDataUrl;
    public byte[] milkyWayfullData;
    public bool started;
    public double lastLoginTime;
    public int loginErrorCount;
    public double lastUploadTime;
    public double lastReportTime;
    public static string galaxyServerAddress;
    public static string loginHeaderApi;
    public static string uploadApi;
    public static string downloadFeedbackApi;
    public static string uxReportApi;
    public static string getStatisticApi;
    public static string getHighlightPlayerApi;
    public static string getClusterUserPageApi;
    public static string deleteAllUserData;
    public System.Random random;
    public double fixedRandom0;
    public HttpUrlGet loginRequest;
    public HttpUrlGet fullDataRequest;
    public HttpUrlGet uploadRequest;
    public string[] commaSeperator;
}
