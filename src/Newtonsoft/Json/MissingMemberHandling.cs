/*
 * What deserialization does with JSON members the type lacks: ignore them or raise an error.
 */
namespace Newtonsoft.Json
{
	public enum MissingMemberHandling
	{
		Ignore,
		Error
	}
}
