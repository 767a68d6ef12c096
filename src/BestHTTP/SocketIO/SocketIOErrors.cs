/*
 * Error kinds a Socket.IO client can report, from an unknown transport to a user error.
 */
namespace BestHTTP.SocketIO
{
	public enum SocketIOErrors
	{
		UnknownTransport,
		UnknownSid,
		BadHandshakeMethod,
		BadRequest,
		Internal,
		User
	}
}
