/*
 * Callback for a request that finished with an answer; it receives the finished request.
 */
namespace DSPWeb
{
	public delegate void HttpRequestSuccessDelegate(HttpRequest request);
}
