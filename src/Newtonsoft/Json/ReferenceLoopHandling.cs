/*
 * Response to a self-referencing loop while serializing: raise an error, skip it, or serialize
 * anyway.
 */
namespace Newtonsoft.Json
{
	public enum ReferenceLoopHandling
	{
		Error,
		Ignore,
		Serialize
	}
}
