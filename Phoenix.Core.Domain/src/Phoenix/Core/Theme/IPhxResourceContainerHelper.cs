/*
 * Contract with one method that fills a given resource container.
 */
namespace Phoenix.Core.Theme
{
    public interface IPhxResourceContainerHelper
    {
        void FillResourceContainer(IPhxResourceContainer container);
    }
}
