// Stand-in for the BestHTTP plugin: the types that its fragments in src/BestHTTP name. Nothing in
// the game calls the plugin, so these are empty declarations.
namespace BestHTTP
{
	public class HTTPRequest { }
	public class HTTPResponse { }
}

namespace BestHTTP.Cookies
{
	public class Cookie { }
}

namespace BestHTTP.ServerSentEvents
{
	public class EventSource { }
	public class Message { }
}

namespace BestHTTP.SignalR
{
	public class Connection { }
	public class NegotiationData { }
}

namespace BestHTTP.SignalR.Hubs
{
	public class Hub { }
}

namespace BestHTTP.SignalR.Messages
{
	public class ClientMessage { }
	public class ResultMessage { }
	public class FailureMessage { }
	public class ProgressMessage { }
	public class MethodCallMessage { }
}

namespace BestHTTP.SignalR.Transports
{
	public class TransportBase { }
	public enum TransportStates { }
}

namespace BestHTTP.SocketIO
{
	public class Socket { }
	public class Packet { }
}

namespace BestHTTP.WebSocket
{
	public class WebSocket { }
}

namespace BestHTTP.WebSocket.Frames
{
	public class WebSocketFrameReader { }
	public enum WebSocketFrameTypes { }
}
