/*
 * Two identically shaped callbacks, for Socket.IO events and for acknowledgements, with variadic
 * arguments.
 */
namespace BestHTTP.SocketIO.Events
{
	public delegate void SocketIOCallback(Socket socket, Packet packet, params object[] args);

	public delegate void SocketIOAckCallback(Socket socket, Packet packet, params object[] args);
}
