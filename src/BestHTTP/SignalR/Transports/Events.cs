/*
 * Callback signature for a transport's state change, given the old and the new state.
 */
namespace BestHTTP.SignalR.Transports
{
	public delegate void OnTransportStateChangedDelegate(TransportBase transport, TransportStates oldState, TransportStates newState);
}
