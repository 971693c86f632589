/*
 * Bundles one request's settings: url, method, body bytes, download handler, two timeouts and the
 * success, error and progress callbacks.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Networking;

namespace DSPWeb
{
	public class HttpConnectParam
	{
		/// <summary>
		/// Defaults give an empty body instead of null, a response timeout of 5 and a maximum
		/// timeout of 60.
		/// </summary>
		public HttpConnectParam()
		{
			this.bodyRawData = new byte[0];
			this.responseTimeoutTime = 5;
			this.maxTimeoutTime = 60;
		}

		public string url;

		public string method;

		public byte[] bodyRawData;

		public DownloadHandler downloadHandler;

		public int responseTimeoutTime;

		public int maxTimeoutTime;

		public HttpRequestSuccessDelegate successDelegate;

		public HttpRequestErrorDelegate errorDelegate;

		public HttpProgressNotifyDelegate progressDelegate;
	}
}
