/*
 * Event callbacks a WebSocket raises: open, text and binary messages, close with a code and a
 * message, errors given as an exception or as a text reason, and incomplete frames.
 */
using BestHTTP.WebSocket.Frames;
using System;

namespace BestHTTP.WebSocket
{
	public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);

	public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);

	public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);

	/// <summary>
	/// code is a ushort, a 16-bit close status.
	/// </summary>
	public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, ushort code, string message);

	public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);

	public delegate void OnWebSocketErrorDescriptionDelegate(WebSocket webSocket, string reason);

	public delegate void OnWebSocketIncompleteFrameDelegate(WebSocket webSocket, WebSocketFrameReader frame);
}
