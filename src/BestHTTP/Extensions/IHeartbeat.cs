/*
 * Callback contract for objects that take periodic updates with the elapsed time, dif.
 */
using System;

namespace BestHTTP.Extensions
{
	public interface IHeartbeat
	{
		void OnHeartbeatUpdate(TimeSpan dif);
	}
}
