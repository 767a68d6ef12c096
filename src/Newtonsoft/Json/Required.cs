/*
 * How strictly a member must be present: Default, AllowNull or Always.
 */
namespace Newtonsoft.Json
{
	public enum Required
	{
		Default,
		AllowNull,
		Always
	}
}
