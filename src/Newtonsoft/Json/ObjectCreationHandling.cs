/*
 * Whether deserialization reuses existing objects, replaces them, or chooses automatically.
 */
namespace Newtonsoft.Json
{
	public enum ObjectCreationHandling
	{
		Auto,
		Reuse,
		Replace
	}
}
