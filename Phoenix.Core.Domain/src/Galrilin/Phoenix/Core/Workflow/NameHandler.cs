/*
 * Delegate that turns an IResult into a name string.
 */
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Workflow
{
  public delegate string NameHandler(IResult item);
}
