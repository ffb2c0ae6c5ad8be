/*
 * Declares an executable result that returns the image object it holds.
 */
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects.Common.Imaging;

public interface IImageObjectResult : IResult
{
	IImageObject GetResultImageObject();
}
