namespace Galrilin.Phoenix.Core.Objects.Executable
{
    public abstract partial class ExecutableBase : ObjectBase, IExecutable
    {
    }
}
