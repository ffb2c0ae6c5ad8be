/*
 * Formats a value with a format string and extra parameters into IFormattedText.
 */
namespace Phoenix.Core
{
  public interface ITextFormatter
  {
    IFormattedText FormatText(string format, object value, params object[] formatParams);
  }
}
