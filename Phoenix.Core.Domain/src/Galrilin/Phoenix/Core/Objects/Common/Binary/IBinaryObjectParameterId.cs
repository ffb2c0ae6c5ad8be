/*
 * Declares an identifier that resolves back to its binary-object parameter.
 */
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.Binary;

public interface IBinaryObjectParameterId : IParameterId
{
	IBinaryObjectParameter GetBinaryObjectParameter();
}
