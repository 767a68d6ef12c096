/*
 * A server message that reports its MessageTypes kind and fills itself from parsed data through
 * Parse.
 */
namespace BestHTTP.SignalR.Messages
{
	public interface IServerMessage
	{
		MessageTypes Type
		{
			get;
		}

		void Parse(object data);
	}
}
