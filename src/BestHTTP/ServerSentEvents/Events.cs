/*
 * Callback signatures for a server-sent events source: general notices, messages, named events,
 * errors and state changes, plus a retry callback.
 */
using BestHTTP.ServerSentEvents;

namespace BestHTTP.ServerSentEvents
{
	public delegate void OnGeneralEventDelegate(EventSource eventSource);

	public delegate void OnMessageDelegate(EventSource eventSource, Message message);

	public delegate void OnEventDelegate(EventSource eventSource, Message message);

	public delegate void OnErrorDelegate(EventSource eventSource, string error);

	public delegate void OnStateChangedDelegate(EventSource eventSource, States oldState, States newState);

	/// <summary>
	/// The only delegate here that returns a value, a bool.
	/// </summary>
	public delegate bool OnRetryDelegate(EventSource eventSource);
}
