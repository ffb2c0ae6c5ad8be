/*
 * Creates an analytics event adapter from one JSON configuration token.
 */
using Newtonsoft.Json.Linq;

namespace Phoenix.Core
{
    public interface IPhxAnalyticsEventAdapterFactory
    {
        IPhxAnalyticsEventAdapter CreateEventAdapterForConfig(JToken adapterConfig);
    }
}
