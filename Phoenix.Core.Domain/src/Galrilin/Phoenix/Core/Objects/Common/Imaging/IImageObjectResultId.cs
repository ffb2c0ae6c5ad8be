/*
 * Declares an identifier whose GetTextObjectResult method resolves to an image-object result.
 */
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.Imaging;

public interface IImageObjectResultId : IResultId
{
	IImageObjectResult GetTextObjectResult();
}
