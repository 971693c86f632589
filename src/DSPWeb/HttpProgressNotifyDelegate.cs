/*
 * Callback for download progress of a request, with the share downloaded so far (0 to 1).
 */
namespace DSPWeb
{
	public delegate void HttpProgressNotifyDelegate(HttpRequest request, float progress);
}
