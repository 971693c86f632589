/*
 * Runs a chain of GET requests to the galaxy server. Each success callback destroys its own
 * request object and starts the next request, so login must succeed before the upload is sent, and
 * the upload before the download. The login key from the first reply is shared state, used in both
 * later queries. The download reply is parsed into new MilkyWayData and MilkyWayCache objects that
 * are handed to the milky way UI. Any failure stops the chain through OnRequestFail.
 */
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

    // The galaxy server's address is a setting (Configs/galaxyServer); its APIs are named after what they do.
    public static void LoadSettings()
    {
        // The address is read from the resource only once per run, but the API names are set again
        // on every call.
        if (galaxyServerAddress == null)
        {
            // Trim strips leading and trailing whitespace and newlines from the text asset, so
            // they never end up inside request URLs.
            galaxyServerAddress = UnityEngine.Resources.Load<UnityEngine.TextAsset>("Configs/galaxyServer").text.Trim();
        }
        loginHeaderApi = "login";
        uploadApi = "upload";
        downloadFeedbackApi = "download";
    }

    // The client logs in, then uploads the running game's cluster, then downloads the milky way's data.
    public void Start()
    {
        // Send reads galaxyServerAddress, so the settings must be loaded before the first request.
        LoadSettings();
        started = true;
        random = new System.Random();
        fixedRandom0 = random.NextDouble();
        commaSeperator = new string[] { "," };
        // Cleared so that data from an earlier run is not kept while the new download is pending.
        milkyWayfullData = null;
        loginRequest = Send(loginHeaderApi + "?user=" + AccountData.me.userId, OnLoginSuccess);
    }

    public HttpUrlGet Send(string apiAndQuery, HttpRequestSuccessDelegate onSuccess)
    {
        // A slash is added only when missing, so the setting gives the same request URL whether or
        // not it ends in one.
        string address = galaxyServerAddress.EndsWith("/") ? galaxyServerAddress : galaxyServerAddress + "/";
        // Each request lives on a new GameObject of its own, and every callback here destroys that
        // object first.
        HttpUrlGet request = new UnityEngine.GameObject("galaxy server request").AddComponent<HttpUrlGet>();
        request.webRequest = UnityEngine.Networking.UnityWebRequest.Get(address + apiAndQuery);
        request.RequestSuccessCallBack += onSuccess;
        request.RequestFailCallBack += OnRequestFail;
        request.Send();
        return request;
    }

    public void OnLoginSuccess(HttpRequest request)
    {
        UnityEngine.Object.Destroy(request.gameObject);
        // int.Parse throws if the reply body is not a plain integer; in that case the upload is
        // never sent.
        loginKey = int.Parse(request.webRequest.downloadHandler.text);
        loginErrorCount = 0;
        lastLoginTime = UnityEngine.Time.realtimeSinceStartup;
        UIMilkyWayLoadingSplash.LoadingProgressCallBack(0.33f);
        // The cluster line holds commas and the user's name, so it is URL-escaped before it goes
        // into the query.
        uploadRequest = Send(uploadApi + "?key=" + loginKey + "&data=" + UnityEngine.Networking.UnityWebRequest.EscapeURL(ClusterLine(GameMain.data)), OnUploadSuccess);
    }

    public void OnUploadSuccess(HttpRequest request)
    {
        UnityEngine.Object.Destroy(request.gameObject);
        lastUploadTime = UnityEngine.Time.realtimeSinceStartup;
        UIMilkyWayLoadingSplash.LoadingProgressCallBack(0.66f);
        fullDataRequest = Send(downloadFeedbackApi + "?key=" + loginKey, OnDownloadSuccess);
    }

    // The milky way's data: one line a cluster (seed key, generation capacity, user id, name); the milky way's UI
    // shows it.
    public void OnDownloadSuccess(HttpRequest request)
    {
        UnityEngine.Object.Destroy(request.gameObject);
        milkyWayfullData = request.webRequest.downloadHandler.data;
        // RemoveEmptyEntries drops blank lines, including the empty piece after a trailing
        // newline, so they take no pool slots.
        string[] lines = request.webRequest.downloadHandler.text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        MilkyWayData data = new MilkyWayData();
        MilkyWayCache cache = new MilkyWayCache();
        // The pools are sized by line count, but skipped lines leave cCursor and cpCursor below
        // capacity, so the cursors, not the capacities, count the filled entries.
        data.clusterContainer = new ClusterContainer { clusterPool = new ClusterData[lines.Length], cCapcity = lines.Length };
        cache.clusterPlayers = new ClusterPlayerData[lines.Length];
        cache.cpCapacity = lines.Length;
        foreach (string line in lines)
        {
            // With a limit of 4, any commas in the name stay inside parts[3].
            string[] parts = line.Split(commaSeperator, 4, StringSplitOptions.None);
            if (parts.Length < 4)
            {
                // A short line is skipped without moving the cursors or changing the totals.
                continue;
            }
            // A seed key or capacity that is not a number throws, which ends the whole parse
            // before the UI gets any data.
            long seedKey = long.Parse(parts[0]);
            long genCap = long.Parse(parts[1]);
            // Seeding with the seed key, truncated to int, places each cluster at the same
            // position on every download.
            System.Random place = new System.Random((int)seedKey);
            // x and z fall in [-6000, 6000) and y in [-1500, 1500); for example, NextDouble 0.5
            // gives 0 on every axis.
            data.clusterContainer.clusterPool[data.clusterContainer.cCursor++] = new ClusterData { seedKey = seedKey, caps = genCap, num = 1, pos = new UnityEngine.Vector3((float)(place.NextDouble() * 12000.0 - 6000.0), (float)(place.NextDouble() * 3000.0 - 1500.0), (float)(place.NextDouble() * 12000.0 - 6000.0)) };
            cache.clusterPlayers[cache.cpCursor++] = new ClusterPlayerData { seedKey = seedKey, genCap = genCap, userId = ulong.Parse(parts[2]), name = parts[3] };
            data.totalGenCap += genCap;
            data.totalPlayer++;
        }
        UIRoot.instance.uiMilkyWay.SetMilkyWayData(data, cache);
        UIRoot.instance.OnEndMilkyWayLoading();
    }

    // A request that failed: the loading splash tells it, and a failed login is counted.
    public void OnRequestFail(HttpRequest request)
    {
        UnityEngine.Object.Destroy(request.gameObject);
        // Only login failures are counted; a failed upload or download just stops the chain.
        if (request == loginRequest)
        {
            loginErrorCount++;
        }
        // This marks the client as stopped, and no retry is started here.
        started = false;
        string error = "Galaxy server: " + request.webRequest.error;
        UnityEngine.Debug.LogWarning(error);
        UIRoot.instance.milkyWayLoadingSplash.stateText.text = error;
    }

    // The cluster of a game as the galaxy server keeps it: its seed key (seed and star count), the generation
    // capacity of its spheres, the user and the user's name.
    public static string ClusterLine(GameData gameData)
    {
        // galaxySeed is cast to long before the multiply, so the product cannot overflow int; seed
        // 12345 with 64 stars gives 12345064.
        long seedKey = (long)gameData.gameDesc.galaxySeed * 1000 + gameData.gameDesc.starCount;
        long genCap = 0;
        // A null sphere array leaves the capacity at 0, and null entries are passed over.
        for (int i = 0; gameData.dysonSpheres != null && i < gameData.dysonSpheres.Length; i++)
        {
            if (gameData.dysonSpheres[i] != null)
            {
                genCap += gameData.dysonSpheres[i].energyGenCurrentTick;
            }
        }
        // The field order is the one OnDownloadSuccess parses: seed key, capacity, user id, name.
        return seedKey + "," + genCap + "," + AccountData.me.userId + "," + AccountData.me.userName;
    }
}
