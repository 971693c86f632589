// Stand-in for the galaxy server that the milky way's web client (MilkyWayWebClient) talks to: a small HTTP server on
// this machine. "login?user=ID" answers a login key; "upload?key=K&data=LINE" keeps the user's cluster line (one per
// user, the last upload wins); "download?key=K" answers the lines kept, one a line. A request with a key that no login
// gave is refused (403). What is kept lives as long as the server.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

public static class GalaxyServer
{
	static HttpListener listener;
	static readonly Dictionary<int, string> users = new Dictionary<int, string>();
	static readonly Dictionary<string, string> clusters = new Dictionary<string, string>();
	static int nextKey = 1000;

	public static bool running => listener != null;

	// Listens at the address (e.g. "http://127.0.0.1:48398/"); false when it can't (the port is taken).
	public static bool Start(string address)
	{
		if (listener != null)
		{
			return true;
		}
		HttpListener l = new HttpListener();
		l.Prefixes.Add(address.EndsWith("/") ? address : address + "/");
		try
		{
			l.Start();
		}
		catch (HttpListenerException)
		{
			return false;
		}
		listener = l;
		new Thread(() => Serve(l)) { IsBackground = true, Name = "galaxy server" }.Start();
		return true;
	}

	public static void Stop()
	{
		HttpListener l = listener;
		listener = null;
		l?.Close();
	}

	static void Serve(HttpListener l)
	{
		while (l.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = l.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			int status = 200;
			string answer;
			lock (users)
			{
				answer = Answer(context.Request, ref status);
			}
			byte[] bytes = Encoding.UTF8.GetBytes(answer);
			context.Response.StatusCode = status;
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	static string Answer(HttpListenerRequest request, ref int status)
	{
		string api = request.Url.AbsolutePath.Trim('/');
		if (api == "login")
		{
			int key = nextKey++;
			users[key] = request.QueryString["user"] ?? string.Empty;
			return key.ToString();
		}
		if (!int.TryParse(request.QueryString["key"], out int userKey) || !users.TryGetValue(userKey, out string user))
		{
			status = 403;
			return "not logged in";
		}
		if (api == "upload")
		{
			clusters[user] = request.QueryString["data"] ?? string.Empty;
			return "ok";
		}
		if (api == "download")
		{
			return string.Join("\n", clusters.Values);
		}
		status = 404;
		return "no such api";
	}
}
