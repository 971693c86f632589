/*
 * Derives from HttpRequest with only an empty constructor, adding no behaviour of its own.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Networking;

namespace DSPWeb
{
	public class HttpUrlGet : HttpRequest
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HttpUrlGet()
		{
		}
	}
}
