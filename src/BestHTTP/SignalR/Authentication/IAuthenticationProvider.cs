/*
 * Contract for a SignalR authenticator: after StartAuthentication it reports the outcome through
 * its success or failure event, and PrepareRequest lets it adjust each outgoing request by request
 * type.
 */
namespace BestHTTP.SignalR.Authentication
{
	public delegate void OnAuthenticationSuccededDelegate(IAuthenticationProvider provider);

	public delegate void OnAuthenticationFailedDelegate(IAuthenticationProvider provider, string reason);

	public interface IAuthenticationProvider
	{
		bool IsPreAuthRequired
		{
			get;
		}

		event OnAuthenticationSuccededDelegate OnAuthenticationSucceded;

		event OnAuthenticationFailedDelegate OnAuthenticationFailed;

		void StartAuthentication();

		void PrepareRequest(HTTPRequest request, RequestTypes type);
	}
}
