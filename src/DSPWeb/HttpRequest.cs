/*
 * Wraps one UnityWebRequest in a MonoBehaviour. Lifecycle flags track whether it was sent,
 * finished or aborted, alongside request and response times, a frame count, a downloaded byte mark
 * and two timeouts. Events report success, failure and download progress. The properties are plain
 * wrappers over private fields, and isReady combines them to say whether the request may still be
 * sent.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Runtime.CompilerServices;

namespace DSPWeb
{
	public class HttpRequest : MonoBehaviour
	{
		public event HttpRequestSuccessDelegate RequestSuccessCallBack;

		public event HttpRequestErrorDelegate RequestFailCallBack;

		public event HttpProgressNotifyDelegate DownloadProgressCallBack;

		public bool isSend
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._isSend;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._isSend = value;
			}
		}

		public bool isFinish
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._isFinish;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._isFinish = value;
			}
		}

		public bool isValid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Requires webRequest to be assigned; a null or zero-length url counts as invalid.
				return this.webRequest.url != null && this.webRequest.url.Length > 0;
			}
		}

		public bool isReady
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// True only with a url set and neither isSend nor isFinish set. It stays false
				// once either flag is set, until both are cleared.
				return this.isValid && !this.isSend && !this.isFinish;
			}
		}

		public bool isAbort
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._isAbort;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._isAbort = value;
			}
		}

		public double reqTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._reqTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._reqTime = value;
			}
		}

		public double respTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._respTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._respTime = value;
			}
		}

		public int frame
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._frame;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._frame = value;
			}
		}

		public UnityWebRequest webRequest;

		// The request goes out; Update reports how it ended.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Send()
		{
			this.reqTime = (double)Time.realtimeSinceStartup;
			this.frame = Time.frameCount;
			this.isSend = true;
			this.webRequest.SendWebRequest();
		}

		// A request sent and done finishes: its success, or its failure (the error is in webRequest).
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update()
		{
			if (!this.isSend || this.isFinish || !this.webRequest.isDone)
			{
				return;
			}
			this.isFinish = true;
			this.respTime = (double)Time.realtimeSinceStartup;
			if (this.webRequest.result == UnityWebRequest.Result.Success)
			{
				if (this.RequestSuccessCallBack != null)
				{
					this.RequestSuccessCallBack(this);
				}
			}
			else if (this.RequestFailCallBack != null)
			{
				this.RequestFailCallBack(this);
			}
		}

		private bool _isSend;

		private bool _isFinish;

		private bool _isAbort;

		/// <summary>
		/// Byte count held alongside the request, available for comparing download progress between
		/// checks.
		/// </summary>
		public ulong preDownloadByte;

		private double _reqTime;

		private double _respTime;

		private int _frame;

		public double responseTimeoutTime;

		public double maxTimeoutTime;
	}
}
