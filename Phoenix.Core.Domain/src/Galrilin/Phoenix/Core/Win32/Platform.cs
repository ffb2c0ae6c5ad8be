/*
 * Processor architecture values; X86 is zero and so the default, and Unknown is 2.
 */
namespace Galrilin.Phoenix.Core.Win32
{
	public enum Platform
	{
		X86 = 0,
    X64 = 1,
		Unknown = 2
	}
}
