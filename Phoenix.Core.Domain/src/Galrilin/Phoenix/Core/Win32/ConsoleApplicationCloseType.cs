/*
 * Win32 console control event codes; the values match the platform's, which skip 3 and 4.
 */
namespace Galrilin.Phoenix.Core.Win32
{
	public enum ConsoleApplicationCloseType
	{
		CtrlC = 0,
		CtrlBreak = 1,
		Close = 2,
		LogOff = 5,
		Shutdown = 6
	}
}
