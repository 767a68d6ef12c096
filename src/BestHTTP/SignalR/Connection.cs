/*
 * Shared SignalR definitions: transport kinds, server message kinds, request kinds, connection
 * states and connection callbacks. IConnection is the surface a transport calls back into: through
 * it the transport builds request URIs, prepares requests and parses responses, hands over
 * incoming messages, and reports start, reconnect, abort and errors. The JsonEncoder property can
 * be replaced, so message encoding is pluggable.
 */
using System;
using BestHTTP.Logger;
using BestHTTP.Extensions;
using BestHTTP.SignalR.JsonEncoders;
using BestHTTP.SignalR.Messages;
using BestHTTP.SignalR.Transports;

namespace BestHTTP.SignalR
{
	public enum TransportTypes
	{
		WebSocket,
		ServerSentEvents,
		LongPoll
	}

	public enum MessageTypes
	{
		KeepAlive,
		Data,
		Multiple,
		Result,
		Failure,
		MethodCall,
		Progress
	}

	public enum RequestTypes
	{
		Negotiate,
		Connect,
		Start,
		Poll,
		Send,
		Reconnect,
		Abort,
		Ping
	}

	/// <summary>
	/// Initial is 0, so an unset state reads as Initial.
	/// </summary>
	public enum ConnectionStates
	{
		Initial,
		Authenticating,
		Negotiating,
		Connecting,
		Connected,
		Reconnecting,
		Closed
	}

	public delegate void OnConnectedDelegate(Connection connection);

	public delegate void OnPrepareRequestDelegate(Connection connection, HTTPRequest req, RequestTypes type);

	public delegate void OnStateChanged(Connection connection, ConnectionStates oldState, ConnectionStates newState);

	public delegate void OnClosedDelegate(Connection connection);

	public delegate void OnErrorDelegate(Connection connection, string error);

	public delegate void OnNonHubMessageDelegate(Connection connection, object data);

	public interface IConnection
	{
		NegotiationData NegotiationResult
		{
			get;
		}

		IJsonEncoder JsonEncoder
		{
			get;
			set;
		}

		void OnMessage(IServerMessage msg);

		void TransportStarted();

		void TransportReconnected();

		void TransportAborted();

		void Error(string reason);

		/// <summary>
		/// Two overloads: one takes only the request type, the other also the transport to build
		/// the URI for.
		/// </summary>
		Uri BuildUri(RequestTypes type);

		Uri BuildUri(RequestTypes type, TransportBase transport);

		HTTPRequest PrepareRequest(HTTPRequest req, RequestTypes type);

		string ParseResponse(string responseStr);
	}
}
