/*
 * Fixes the pooling factory to controls that display IObject instances.
 */
namespace Galrilin.Phoenix.Core.UI
{
    public abstract class ObjectDisplayControlFactoryBase : DisplayControlFactoryBase<INewObjectDisplayControl, Galrilin.Phoenix.Core.Objects.IObject >, IObjectDisplayControlFactory
    {
    }
}
