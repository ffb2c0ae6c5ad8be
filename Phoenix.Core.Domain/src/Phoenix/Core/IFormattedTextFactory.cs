/*
 * Registers text formatters under type strings and builds formatted text for a given type.
 */
namespace Phoenix.Core
{
    public interface IFormattedTextFactory
    {
        void RegisterFormatter(ITextFormatter formatter, string type);

        IFormattedText FormatText(string type, string format, object value, params object[] formatParams);
    }
}
