/*
 * Declares an identifier that resolves back to its HTML-object parameter.
 */
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.Html;

public interface IHtmlObjectParameterId : IParameterId
{
	IHtmlObjectParameter GetHtmlObjectParameter();
}
