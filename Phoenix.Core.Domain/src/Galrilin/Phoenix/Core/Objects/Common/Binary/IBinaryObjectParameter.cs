/*
 * Declares a binary-object parameter that returns its mapped object and mapped result, writes
 * itself into a given folder and exposes a file name.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.UI;

namespace Galrilin.Phoenix.Core.Objects.Common.Binary;

public interface IBinaryObjectParameter : IParameter 
{
	IObject GetMappedObject();

	IResult GetMappedResult();

	void StreamToFile(string folder);

    string Filename { get; }
}
