/*
 * Declares a text-object parameter that resolves its mapped text object and its mapped text
 * result.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects.Common.Text;

public interface ITextObjectParameter : IParameter 
{
	TextObject GetMappedTextObject();

	ITextObjectResult GetMappedTextResult();
}
