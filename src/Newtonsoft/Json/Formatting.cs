/*
 * JSON output layout: None for compact text, Indented for indented text.
 */
namespace Newtonsoft.Json
{
	public enum Formatting
	{
		None,
		Indented
	}
}
