/*
 * Flags for reference tracking; All is 3, Objects and Arrays combined.
 */
using System;

namespace Newtonsoft.Json
{
	[Flags]
	public enum PreserveReferencesHandling
	{
		None,
		Objects,
		Arrays,
		All
	}
}
