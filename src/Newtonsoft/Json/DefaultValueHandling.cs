/*
 * Flags for default-valued members; IgnoreAndPopulate is 3, the Ignore and Populate bits combined.
 */
using System;

namespace Newtonsoft.Json
{
	[Flags]
	public enum DefaultValueHandling
	{
		Include,
		Ignore,
		Populate,
		IgnoreAndPopulate
	}
}
