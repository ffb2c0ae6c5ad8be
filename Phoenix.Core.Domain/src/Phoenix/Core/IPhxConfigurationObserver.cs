/*
 * Receives each configuration change for the keys it observes.
 */
namespace Phoenix.Core
{
    public interface IPhxConfigurationObserver
    {
        void ConfigurationChange(IPhxConfigurationChange change);
    }
}
