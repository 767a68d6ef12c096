/*
 * Lifecycle states of an event source, from Initial through Retrying and Closing to Closed.
 */
namespace BestHTTP.ServerSentEvents
{
	public enum States
	{
		Initial,
		Connecting,
		Open,
		Retrying,
		Closing,
		Closed
	}
}
