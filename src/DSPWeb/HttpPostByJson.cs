/*
 * Derives from HttpRequest with only an empty constructor, carrying the base request state
 * unchanged.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Networking;

namespace DSPWeb
{
	public class HttpPostByJson : HttpRequest
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HttpPostByJson()
		{
		}
	}
}
