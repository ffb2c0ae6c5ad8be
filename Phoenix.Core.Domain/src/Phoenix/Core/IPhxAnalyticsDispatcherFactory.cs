/*
 * Creates an analytics dispatcher from one JSON configuration token.
 */
using Newtonsoft.Json.Linq;

namespace Phoenix.Core
{
    public interface IPhxAnalyticsDispatcherFactory
    {
        IPhxAnalyticsDispatcher CreateDispatcherForConfig(JToken dispatcherConfig);
    }
}
