/*
 * Translator that adds a settable Format string to IInformationTranslator.
 */
namespace Galrilin.Phoenix.Core.Objects.Translators
{
  public interface IFormattableInformationTranslator : IInformationTranslator
  {
    string Format { get; set; }
  }
}
