/*
 * Whether null values are included or ignored; Include is the default 0.
 */
namespace Newtonsoft.Json
{
	public enum NullValueHandling
	{
		Include,
		Ignore
	}
}
