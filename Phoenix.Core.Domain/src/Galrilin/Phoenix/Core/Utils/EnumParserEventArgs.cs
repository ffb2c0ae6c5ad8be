using System;

namespace Galrilin.Phoenix.Core.Utils
{
  /// <summary>
  /// Raised before a text is parsed to a value of an enumeration.
  /// </summary>
  public class EnumParserEventArgs : EventArgs
  {
    public EnumParserEventArgs(Type enumerationType, string value)
    {
      EnumerationType = enumerationType;
      Value = value;
    }

    public Type EnumerationType { get; }

    public string Value { get; }
  }
}
