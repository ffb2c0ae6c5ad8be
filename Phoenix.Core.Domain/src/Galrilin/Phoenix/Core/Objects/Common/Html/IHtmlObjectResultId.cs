/*
 * Declares an identifier that resolves back to its HTML-object result.
 */
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.Html;

public interface IHtmlObjectResultId : IResultId
{
	IHtmlObjectResult GetHtmlObjectResult();
}
