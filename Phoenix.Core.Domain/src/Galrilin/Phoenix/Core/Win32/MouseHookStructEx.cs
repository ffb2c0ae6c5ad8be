/*
 * Mirrors MOUSEHOOKSTRUCTEX by embedding MouseHookStruct first and then adding MouseData.
 */
namespace Galrilin.Phoenix.Core.Win32
{
	public struct MouseHookStructEx
	{
		public MouseHookStruct MouseHookStruct;
		public int MouseData;
	}
}
