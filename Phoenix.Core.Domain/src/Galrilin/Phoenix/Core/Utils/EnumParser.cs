/*
 * Announces each parse through Parsing, then parses the text case-insensitively.
 */
using System;

namespace Galrilin.Phoenix.Core.Utils
{
  /// <summary>
  /// Parses enumeration names, ignoring case.
  /// </summary>
  public class EnumParser : IEnumParser
  {
    public event EventHandler<EnumParserEventArgs> Parsing;

    public object Parse(Type enumerationType, string value)
    {
      // Raised first, so handlers see input even when Enum.Parse throws.
      Parsing?.Invoke(this, new EnumParserEventArgs(enumerationType, value));
      return Enum.Parse(enumerationType, value, true);
    }
  }
}
