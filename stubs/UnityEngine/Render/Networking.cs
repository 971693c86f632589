// Part of the stand-in for the Unity engine: UnityEngine.Networking (UnityWebRequest builds requests; sending completes at once: a request to this machine
// (127.0.0.1, localhost) is really sent, as to the stand-in servers; any other ends with a connection error, as there is no network).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        protected byte[] received = new byte[0];
        public bool isDone { get; internal set; }
        public byte[] data => received;
        public string text => Encoding.UTF8.GetString(received);
        public string error { get; internal set; }
        internal void SetData(byte[] data) { received = data ?? new byte[0]; }
        public void Dispose() { received = new byte[0]; }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) => www.downloadHandler?.text ?? "";
    }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public float progress => 0f;
        public void Dispose() { data = null; }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public sealed class UnityWebRequestAsyncOperation : YieldInstruction
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
        public UnityWebRequest webRequest { get; }
        /// <summary>
        /// Every operation here counts as done from the moment it exists, whereas in Unity isDone
        /// stays false until the request finishes.
        /// </summary>
        public bool isDone => true;
        public float progress => 1f;
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<UnityWebRequestAsyncOperation> completed
        {
            add { value?.Invoke(this); }
            remove { }
        }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbHEAD = "HEAD";
        public const string kHttpVerbPOST = "POST";
        public const string kHttpVerbPUT = "PUT";
        public const string kHttpVerbCREATE = "CREATE";
        public const string kHttpVerbDELETE = "DELETE";

        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        bool sent, aborted;

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(Uri uri) { url = uri?.ToString(); }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public Uri uri { get => string.IsNullOrEmpty(url) ? null : new Uri(url); set => url = value?.ToString(); }
        public string method { get; set; } = kHttpVerbGET;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public int timeout { get; set; }
        public int redirectLimit { get; set; } = 32;
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public bool isDone => sent;
        public bool isModifiable => !sent;
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        public long responseCode { get; private set; }
        public float downloadProgress => sent ? 1f : -1f;
        public float uploadProgress => sent ? 1f : -1f;
        /// <summary>
        /// Both byte counts are fixed at 0 in this stub even after a response body has arrived,
        /// unlike Unity, which reports the bytes actually downloaded and uploaded.
        /// </summary>
        public ulong downloadedBytes => 0;
        public ulong uploadedBytes => 0;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD);
        public static UnityWebRequest Delete(string uri) => new UnityWebRequest(uri, kHttpVerbDELETE);

        public static UnityWebRequest Post(string uri, string postData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")));
            r.uploadHandler.contentType = "application/x-www-form-urlencoded";
            r.SetRequestHeader("Content-Type", r.uploadHandler.contentType);
            return r;
        }

        public static UnityWebRequest Post(string uri, string postData, string contentType)
        {
            var r = Post(uri, postData);
            r.uploadHandler.contentType = contentType;
            r.SetRequestHeader("Content-Type", contentType);
            return r;
        }

        public static UnityWebRequest Put(string uri, byte[] bodyData) => new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        public static UnityWebRequest Put(string uri, string bodyData) => Put(uri, Encoding.UTF8.GetBytes(bodyData ?? ""));

        public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "");
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s ?? "");

        public void SetRequestHeader(string name, string value)
        {
            if (sent) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot modify headers");
            requestHeaders[name] = value;
        }

        public string GetRequestHeader(string name) => requestHeaders.TryGetValue(name, out var v) ? v : null;
        /// <summary>
        /// Response headers are never kept here, so both lookups give null, whereas Unity returns
        /// the headers of the received response.
        /// </summary>
        public string GetResponseHeader(string name) => null;
        public Dictionary<string, string> GetResponseHeaders() => null;

        // The request ends at once: sent when it goes to this machine, else a connection error (no network).
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (sent) throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin a new request");
            sent = true;
            result = Result.ConnectionError;
            error = aborted ? "Request aborted" : "not available";
            // Only loopback addresses are really sent, and they are sent synchronously inside this
            // call. Every other URL ends at once with a connection error and the message "not
            // available", while Unity sends it over the network asynchronously.
            if (!aborted && uri != null && uri.IsLoopback) SendToThisMachine();
            if (downloadHandler != null) { downloadHandler.isDone = true; downloadHandler.error = error; }
            return new UnityWebRequestAsyncOperation(this);
        }

        void SendToThisMachine()
        {
            try
            {
                using var client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(timeout > 0 ? timeout : 5) };
                using var message = new System.Net.Http.HttpRequestMessage(new System.Net.Http.HttpMethod(method), uri);
                if (uploadHandler?.data != null) message.Content = new System.Net.Http.ByteArrayContent(uploadHandler.data);
                using var response = client.Send(message);
                responseCode = (long)response.StatusCode;
                byte[] body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                downloadHandler?.SetData(body);
                result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
                error = response.IsSuccessStatusCode ? null : "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public UnityWebRequestAsyncOperation Send() => SendWebRequest();

        public void Abort()
        {
            aborted = true;
            if (sent) return;
            sent = true;
            result = Result.ConnectionError;
            error = "Request aborted";
        }

        public void Dispose()
        {
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }
    }
}
