/*
 * Callback for a request that failed or timed out; it receives the request, whose webRequest holds
 * the error.
 */
namespace DSPWeb
{
	public delegate void HttpRequestErrorDelegate(HttpRequest request);
}
