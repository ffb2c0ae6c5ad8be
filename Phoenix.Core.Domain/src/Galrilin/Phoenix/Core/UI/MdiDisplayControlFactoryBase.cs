/*
 * Fixes the pooling factory to MDI display controls over plain objects.
 */
namespace Galrilin.Phoenix.Core.UI
{
    public abstract class MdiDisplayControlFactoryBase : DisplayControlFactoryBase<IMdiObjectDisplayControl, object>, IMdiDisplayControlFactory
    {
    }
}
