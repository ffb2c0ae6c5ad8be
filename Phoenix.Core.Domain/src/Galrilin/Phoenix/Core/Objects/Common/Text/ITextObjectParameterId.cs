/*
 * Declares an identifier that resolves back to its text-object parameter.
 */
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.Text;

public interface ITextObjectParameterId : IParameterId
{
	ITextObjectParameter GetTextObjectParameter();
}
