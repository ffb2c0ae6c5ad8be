/*
 * Declares an HTML-object parameter that resolves its mapped HTML object and its mapped HTML
 * result.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects.Common.Html;

public interface IHtmlObjectParameter : IParameter
{
	HtmlObject GetMappedHtmlObject();
	IHtmlObjectResult GetMappedHtmlResult();
}
