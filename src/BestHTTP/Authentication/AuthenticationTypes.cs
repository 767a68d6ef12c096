/*
 * Lists HTTP authentication schemes, with Unknown first as the default value.
 */
namespace BestHTTP.Authentication
{
	public enum AuthenticationTypes
	{
		Unknown,
		Basic,
		Digest
	}
}
