/*
 * Parses a string into the given enum Type, returned boxed as object, and exposes a Parsing event.
 */
using System;

namespace Galrilin.Phoenix.Core.Utils
{
  public interface IEnumParser
  {
    event EventHandler<EnumParserEventArgs> Parsing;
    object Parse(Type enumerationType, string value);
  }
}
