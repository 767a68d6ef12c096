/*
 * A frame to send: its frame type, and Get, which returns its bytes.
 */
namespace BestHTTP.WebSocket.Frames
{
	public interface IWebSocketFrameWriter
	{
		WebSocketFrameTypes Type
		{
			get;
		}

		byte[] Get();
	}
}
