/*
 * Declares an executable result that returns, on request, the text object it carries.
 */
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects.Common.Text;

public interface ITextObjectResult : IResult
{
	TextObject GetResultTextObject();
}
