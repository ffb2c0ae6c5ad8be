/*
 * Analytics dispatcher that can also be set up with event signatures from a JSON config token.
 */
using Newtonsoft.Json.Linq;

namespace Phoenix.Core
{
    public interface IEventSignatureDispatcher : IPhxAnalyticsDispatcher
    {
        void SetupEventSignatures(JToken config);
    }
}
