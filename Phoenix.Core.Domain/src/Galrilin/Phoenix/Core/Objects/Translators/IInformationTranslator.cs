/*
 * Turns a value into a localizable ResourceString; AllowableType gives the type of value it
 * accepts.
 */
using Galrilin.Phoenix.Core.Types;
using System;

namespace Galrilin.Phoenix.Core.Objects.Translators
{
  public interface IInformationTranslator
  {
    Type AllowableType { get; }

    ResourceString Translate(object value);
  }
}
