/*
 * Hub-level SignalR contracts: delegates for incoming server method calls and for the result,
 * failure or progress of a call the client sent. IHub lets a connection send calls, route server
 * messages to the hub and close it.
 */
using BestHTTP.SignalR;
using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
	public delegate void OnMethodCallDelegate(Hub hub, string method, params object[] args);

	public delegate void OnMethodResultDelegate(Hub hub, ClientMessage originalMessage, ResultMessage result);

	public delegate void OnMethodFailedDelegate(Hub hub, ClientMessage originalMessage, FailureMessage error);

	public delegate void OnMethodProgressDelegate(Hub hub, ClientMessage originialMessage, ProgressMessage progress);

	public delegate void OnMethodCallCallbackDelegate(Hub hub, MethodCallMessage methodCall);

	public interface IHub
	{
		Connection Connection
		{
			get;
			set;
		}

		void Call(ClientMessage msg);

		/// <summary>
		/// Lets the caller check whether an invocation id belongs to a message this hub sent.
		/// </summary>
		bool HasSentMessageId(ulong id);

		void Close();

		void OnMethod(MethodCallMessage msg);

		void OnMessage(IServerMessage msg);
	}
}
