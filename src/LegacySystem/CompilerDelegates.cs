/*
 * Thread entry-point delegates, one without arguments and one taking an object.
 */
namespace LegacySystem
{
	public delegate void ThreadStart();

	public delegate void ParameterizedThreadStart(object target);
}
