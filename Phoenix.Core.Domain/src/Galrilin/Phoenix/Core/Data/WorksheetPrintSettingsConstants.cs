/*
 * Tokens that header and footer text may contain, each an ampersand plus one letter.
 * WorksheetPrintSettings' default texts use them.
 */
namespace Galrilin.Phoenix.Core.Data
{
	public static class WorksheetPrintSettingsConstants
	{
		public static readonly string CurrentPageNumber = "&P";			// CurrentPageNumber
		public static readonly string NumberOfPages = "&N";				// TotalNumberOfPages
		public static readonly string Date = "&D";						// Date
		public static readonly string Time = "&T";						// Time
		public static readonly string ObjectName = "&O";				// ObjectName
	}
}
