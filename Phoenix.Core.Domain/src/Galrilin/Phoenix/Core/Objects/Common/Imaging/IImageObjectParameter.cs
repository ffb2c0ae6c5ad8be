/*
 * Declares an image-object parameter that resolves its mapped image object and its image result.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects.Common.Imaging;

public interface IImageObjectParameter : IParameter 
{
	IImageObject GetMappedImageObject();

	IImageObjectResult GetMappedImageResult();
}
