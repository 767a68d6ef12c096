/*
 * Shared HTTP-layer contracts: a pollable protocol interface, the protocol kinds, and the callback
 * delegates a request uses for redirects, progress and completion.
 */
using System;
using System.Runtime.CompilerServices;
using BestHTTP;
using BestHTTP.Logger;
using BestHTTP.Extensions;
using BestHTTP.Authentication;
using BestHTTP.Statistics;
using BestHTTP.Forms;
using BestHTTP.Decompression.Zlib;
using BestHTTP.WebSocket;
using BestHTTP.WebSocket.Frames;
using BestHTTP.ServerSentEvents;
using BestHTTP.SocketIO.Events;
using UnityEngine;

namespace BestHTTP
{
	public interface IProtocol
	{
		bool IsClosed { get; }

		void HandleEvents();
	}

	public enum SupportedProtocols
	{
		Unknown,
		HTTP,
		WebSocket,
		ServerSentEvents
	}

	/// <summary>
	/// The only delegate here that returns a value, a bool decided from the response and the
	/// redirect target.
	/// </summary>
	public delegate bool OnBeforeRedirectionDelegate(HTTPRequest originalRequest, HTTPResponse response, Uri redirectUri);

	/// <summary>
	/// Download progress is counted in int, while upload progress below uses long.
	/// </summary>
	public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, int downloaded, int downloadLength);

	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

	public delegate void OnUploadProgressDelegate(HTTPRequest originalRequest, long uploaded, long uploadLength);
}
