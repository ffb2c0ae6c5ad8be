/*
 * Applies JSON configuration and looks up activity providers by identifier and catalog IO by
 * catalog type.
 */
using Newtonsoft.Json.Linq;

namespace Phoenix.Core
{
    public interface IPhxUserActivityService
    {
        void V1ConfigurationChange(JToken configuration);

        IPhxUserActivityProvider ProviderForIdentifier(string identifier);
        IPhxUserActivityCatalogIO CatalogIOForType(UserActivityCatalogType type);
    }
}
