/*
 * Selects how form data is encoded: automatic choice, URL-encoded, multipart, or the Unity option.
 */
namespace BestHTTP.Forms
{
	public enum HTTPFormUsage
	{
		Automatic,
		UrlEncoded,
		Multipart,
		Unity
	}
}
