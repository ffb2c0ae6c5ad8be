/*
 * Declares an executable result whose content is an HTML object, returned on request.
 */
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects.Common.Html;

public interface IHtmlObjectResult : IResult
{
	HtmlObject GetResultHtmlObject();
}
